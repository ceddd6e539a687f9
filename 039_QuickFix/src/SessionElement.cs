/*
 * Wraps one session XML element whose name attribute joins the BeginString, SenderCompID and
 * TargetCompID values. An existing element is adopted through the Node setter, which reads that
 * name. The three-string constructor instead builds a new session element and fills it with three
 * matching ParameterElement children. Placement, replacement and removal under the parent follow
 * the same pattern as ParameterElement, and each of them returns null without acting when no
 * parent is known.
 */
using System;
using System.Xml;
using System.Windows.Forms;

namespace QuickFix
{
	/// <summary>
    /// Represents the session xml element.
	/// </summary>
    public class SessionElement
	{
		/// <summary>
		/// Mirrors the name attribute; it stays null for an adopted element that has none.
		/// </summary>
		private String aName;
        private XmlNode aNode;
        private XmlDocument ownerXmlDoc;
        private XmlNode parentNode;

		/// <summary>
        /// Constructor with an XmlNode of type session
		/// </summary>
		/// <param name="node">xml element</param>
        public SessionElement(XmlNode node)
		{
            this.parentNode = node.ParentNode;
            this.Node = node;
        }
        /// <summary>
        /// Constructor with an XmlNode of type session and a parent.
        /// </summary>
        /// <param name="node">session node</param>
        /// <param name="parent">the parent node</param>
        public SessionElement(XmlNode node, XmlNode parent)
        {
            this.parentNode = parent;
            this.Node = node;
        }

        /// <summary>
        /// Constructor with a parent node,BeginString, SenderCompID and TargetCompID.
        /// </summary>
        /// <param name="parent">the parent node</param>
        /// <param name="beginString">parameter BeginString</param>
        /// <param name="senderCompID">parameter SenderCompID</param>
        /// <param name="targetCompID">parameter TargetCompID</param>
        public SessionElement(XmlNode parent, String beginString, String senderCompID, String targetCompID)
        {
            // The new element is built but not attached to parent; a caller has to use one of the
            // insert methods to place it.
            this.parentNode = parent;
            this.ownerXmlDoc = parent.OwnerDocument;
            // ownerXmlDoc and aNode are set before SetName, which needs both to create the name
            // attribute.
            this.aNode = ownerXmlDoc.CreateElement("session");
            SetName(beginString, senderCompID, targetCompID);
            ParameterElement prm;
            // Each parameter takes the session element as its parent, and
            // InsertAfterSiblingNode(null) appends, so the children end up in the order
            // BeginString, SenderCompID, TargetCompID.
            prm = new ParameterElement(Node, ParameterElement.ParameterName.BeginString, beginString);
            prm.InsertAfterSiblingNode(null);
            prm = new ParameterElement(Node, ParameterElement.ParameterName.SenderCompID, senderCompID);
            prm.InsertAfterSiblingNode(null);
            prm = new ParameterElement(Node, ParameterElement.ParameterName.TargetCompID, targetCompID);
            prm.InsertAfterSiblingNode(null);
        }

        /// <summary>
        /// Only the session's name attribute changes; parameter children already under the node
        /// keep their old values. Example: FIX.4.2, CLIENT and SERVER give the name
        /// FIX.4.2-CLIENT-SERVER.
        /// </summary>
        public void SetName(String beginString , String senderCompID, String targetCompID)
        {
            try
            {
                aName = beginString + "-" + senderCompID + "-" + targetCompID;
                // Reuses an existing name attribute or creates one, and SetNamedItem then adds or
                // replaces it. Exceptions are swallowed, so aName can change even when the
                // attribute write fails.
                XmlNode attr = Node.Attributes.GetNamedItem("name");
                if(attr == null)
                {
                    attr = ownerXmlDoc.CreateAttribute("name");
                }
                attr.Value = aName;
                Node.Attributes.SetNamedItem(attr);
            }
            catch{}
        }

        public String GetName
        {
            get 
            {                
                try
                {
                    return aName;
                }
                catch{};
                return null;
                
            }
        }

        public XmlNode Node
		{
            get
            {
                return aNode;
            }
            set
            {
                try
                {
                    aNode = value;
                    // ownerXmlDoc follows the node, so SetName creates attributes in the node's
                    // own document.
                    ownerXmlDoc = Node.OwnerDocument;
                    XmlNode sessionElement = value.Attributes.GetNamedItem("name");
                    if (sessionElement != null)
                    {
                         aName = sessionElement.Value;
                    }

                }
                catch{}
            }
		}

        public XmlNode InsertBeforeSiblingNode(XmlNode siblingNode)
        {
            if(parentNode == null)
            {
                return null;
            }
            if (siblingNode == null)
            {
                return parentNode.PrependChild(Node);
            }
            return parentNode.InsertBefore(Node, siblingNode);
        }

        public XmlNode InsertAfterSiblingNode(XmlNode siblingNode)
        {
            if (parentNode == null)
            {
                return null;
            }
            if (siblingNode == null)
            {
                return parentNode.AppendChild(Node);
            }
            return parentNode.InsertAfter(Node, siblingNode);
        }

        public XmlNode ReplaceNode(XmlNode newNode)
        {
            if (parentNode == null)
            {
                return null;
            }
            if (newNode == null)
            {
                return null;
            }
            // Unlike ParameterElement, the rebind goes through the Node setter, so ownerXmlDoc is
            // updated too. The lookup that follows repeats what that setter already read.
            parentNode.ReplaceChild(newNode, Node);
            Node = newNode;
            XmlNode sessionElement = Node.Attributes.GetNamedItem("name");
            if ((sessionElement != null))
            {
                aName = sessionElement.Value;
            }
            return Node;
        }

        /// <summary>
        /// Detaches the element but keeps the node and the parent, so the wrapper can insert it
        /// again.
        /// </summary>
        public XmlNode RemoveNode()
        {
            if (parentNode == null)
            {
                return null;
            }
            parentNode.RemoveChild(Node);
            return Node;
        }
	}
}
