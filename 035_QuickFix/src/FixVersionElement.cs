/*
 * Keeps a FIX version's major and minor numbers in two cached strings and mirrors them into the
 * "major" and "minor" attributes of a "fix" XML element. An instance either wraps an existing
 * element, whose attributes are read into the cache by the Node setter, or creates a new element
 * and appends it directly to the given document. Each setter writes the cache first and then
 * creates or updates the attribute. BeginString joins the cached parts into a version label.
 */
#region Using Directives

using System.Xml;

#endregion


namespace QuickFix
{
    public class FixVersionElement
    {
        #region Member Variables

        string aVerMajor;
        string aVerMinor;
        /// <summary>
        /// The wrapped element. Every setter writes its attribute here, so it must be set before
        /// Major or Minor is assigned.
        /// </summary>
        XmlNode aVerNode;
        XmlDocument ownerXmlDoc;

        #endregion


        public FixVersionElement(XmlNode node)
        {
            this.ownerXmlDoc = node.OwnerDocument;
            this.Node = node;
        }

        public FixVersionElement(XmlDocument aXmlDoc, string major, string minor)
        {
            this.ownerXmlDoc = aXmlDoc;
            this.aVerNode = this.ownerXmlDoc.CreateElement("fix");
            // The element is appended to the document itself, so aXmlDoc must not already have a
            // root element, because an XmlDocument holds only one. This step is not inside a try,
            // so that error reaches the caller.
            aXmlDoc.AppendChild(aVerNode);
            this.Major = major;
            this.Minor = minor;
        }

        public string Major
        {
            get { return aVerMajor; }
            set
            {
                try
                {
                    aVerMajor = value;
                    XmlNode attributenode = aVerNode.Attributes.GetNamedItem("major");
                    if (attributenode == null)
                    {
                        attributenode = ownerXmlDoc.CreateAttribute("major");
                    }
                    attributenode.Value = aVerMajor;
                    aVerNode.Attributes.SetNamedItem(attributenode);
                }
                catch
                {
                }
            }
        }

        public string Minor
        {
            get { return aVerMinor; }
            set
            {
                try
                {
                    aVerMinor = value;
                    XmlNode attributenode = aVerNode.Attributes.GetNamedItem("minor");
                    if (attributenode == null)
                    {
                        attributenode = ownerXmlDoc.CreateAttribute("minor");
                    }
                    attributenode.Value = aVerMinor;
                    aVerNode.Attributes.SetNamedItem(attributenode);
                }
                catch
                {
                }
            }
        }

        public string BeginString
        {
            get
            {
                // For Major "4" and Minor "2" this gives "FIX.4.2". A null part concatenates as
                // empty.
                string beginString = "FIX." + this.Major + "." + this.Minor;
                return beginString;

            }
        }

        public XmlNode Node
        {
            get { return aVerNode;  }
            set
            {
                try
                {
                    aVerNode = value;
                    ownerXmlDoc = this.Node.OwnerDocument;
                    // Attributes missing here leave the earlier cached values in place instead of
                    // clearing them.
                    XmlNode verMajorStringNode = value.Attributes.GetNamedItem("major");
                    if (verMajorStringNode != null)
                    {
                        aVerMajor = verMajorStringNode.Value;
                    }
                    XmlNode verMinorStringNode = value.Attributes.GetNamedItem("minor");
                    if (verMinorStringNode != null)
                    {
                        aVerMinor = verMinorStringNode.Value;
                    }
                }
                catch
                {
                }

            }
        }

    }


}
