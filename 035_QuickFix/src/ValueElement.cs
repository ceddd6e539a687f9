/*
 * Wraps a "value" XML element whose "enum" and "description" attributes are mirrored in two cached
 * strings. The Node setter adopts an existing element together with its parent. The other
 * constructor creates a detached element in the parent's document and sets enum, then description.
 * The insert methods attach the element beside a sibling, ReplaceNode swaps in another element and
 * re-reads its attributes, and RemoveNode detaches it, all under the parent kept from
 * construction.
 */
#region Using Directives

using System.Xml;

#endregion


namespace QuickFix
{
    public class ValueElement
    {
        #region Member Variables

        /// <summary>
        /// Cached text of the "enum" attribute, exposed as Value.
        /// </summary>
        string aValValue;
        string aValDesc;
        XmlNode aValNode;
        XmlDocument ownerXmlDoc;
        XmlNode parentNode;

        #endregion

        public ValueElement(XmlNode node)
        {
            this.parentNode = node.ParentNode;
            this.ownerXmlDoc = node.OwnerDocument;
            this.Node = node;
        }

        public ValueElement(XmlNode parent, string val, string desc)
        {
            this.parentNode = parent;
            this.ownerXmlDoc = parent.OwnerDocument;
            // Not attached here. InsertBeforeSiblingNode or InsertAfterSiblingNode places it under
            // parent.
            this.aValNode = this.ownerXmlDoc.CreateElement("value");
            this.Value = val;
            this.Description = desc;
        }

        public string Value
        {
            get { return aValValue; }
            set
            {
                try
                {
                    aValValue = value;
                    // The attribute is named "enum" although the property is Value. The getter
                    // returns the cached field without reading the attribute again, so edits made
                    // directly on the XmlNode show up only after Node is reassigned.
                    XmlNode attributenode = aValNode.Attributes.GetNamedItem("enum");
                    if (attributenode == null)
                    {
                        attributenode = ownerXmlDoc.CreateAttribute("enum");
                    }
                    attributenode.Value = aValValue;
                    aValNode.Attributes.SetNamedItem(attributenode);
                }
                catch
                {
                }
            }
        }

        public string Description
        {
            get { return aValDesc; }
            set
            {
                try
                {
                    aValDesc = value;
                    XmlNode attributenode = aValNode.Attributes.GetNamedItem("description");
                    if (attributenode == null)
                    {
                        attributenode = ownerXmlDoc.CreateAttribute("description");
                    }
                    attributenode.Value = aValDesc;
                    aValNode.Attributes.SetNamedItem(attributenode);
                }
                catch
                {
                }
            }
        }

        public XmlNode Node
        {
            get { return this.aValNode; }
            set
            {
                try
                {
                    aValNode = value;
                    // Runs after the field is set. A node without an owner document or attributes
                    // fails here, and the exception is swallowed with the new node already stored.
                    ownerXmlDoc = this.Node.OwnerDocument;
                    XmlNode valValueStringNode = value.Attributes.GetNamedItem("enum");
                    if (valValueStringNode != null)
                    {
                        aValValue = valValueStringNode.Value;
                    }
                    XmlNode valDescStringNode = value.Attributes.GetNamedItem("description");
                    if (valDescStringNode != null)
                    {
                        aValDesc = valDescStringNode.Value;
                    }

                }
                catch
                {
                }

            }
        }

        public XmlNode InsertBeforeSiblingNode(XmlNode siblingNode)
        {
            if (this.parentNode == null) 
            {
                return null;
            }
            if (siblingNode == null)
            {
                // A null sibling makes this the parent's first child, whereas
                // InsertAfterSiblingNode would make it the last.
                return this.parentNode.PrependChild(this.Node);
            }
            else
            {
                return this.parentNode.InsertBefore(this.Node, siblingNode);
            }
        }

        public XmlNode InsertAfterSiblingNode(XmlNode siblingNode)
        {
            if (this.parentNode == null)
            {
                return null;
            }
            if (siblingNode == null)
            {
                return this.parentNode.AppendChild(this.Node);
            }
            else
            {
                return this.parentNode.InsertAfter(this.Node, siblingNode);
            }
        }

        public XmlNode ReplaceNode(XmlNode newNode)
        {
            if (this.parentNode == null)
            {
                return null;
            }
            if (newNode == null)
            {
                return null;
            }
            // This call is not inside a try. The current node has to be a child of parentNode, or
            // the XmlNode exception reaches the caller.
            this.parentNode.ReplaceChild(newNode, this.Node);
            this.aValNode = newNode;
            // Missing attributes on newNode keep the earlier cached values, and ownerXmlDoc is not
            // refreshed.
            XmlNode valValueStringNode = this.Node.Attributes.GetNamedItem("enum");
            if (valValueStringNode != null)
            {
                aValValue = valValueStringNode.Value;
            }
            XmlNode valDescStringNode = this.Node.Attributes.GetNamedItem("description");
            if (valDescStringNode != null)
            {
                aValDesc = valDescStringNode.Value;
            }

            return this.Node;

        }

        public XmlNode RemoveNode()
        {
            if (this.parentNode == null)
            {
                return null;
            }
            else
            {
                // After removal parentNode is still kept, so the same node can be inserted again.
                this.parentNode.RemoveChild(this.Node);
                return this.Node;
            }
        }

    }
}
