/*
 * Wraps a "message" XML element and mirrors its name, msgtype and msgcat attributes in cached
 * strings. The category is converted between the MessageCategory enum and the stored text "admin"
 * or "app". Instances either adopt an existing element and its parent, reading the attributes
 * through the Node setter, or create a detached element and fill it through the setters. The
 * insert, replace and remove methods then move that element within the kept parent, and they
 * return null when no parent is known.
 */
#region Using Directives

using System.Xml;

#endregion


namespace QuickFix
{
    public class MessageElement
    {
        /// <summary>
        /// Admin, Application and APP are aliases that share the values of ADMIN and APPLICATION,
        /// so each behaves the same in the Category switch. NULL is the default value and means no
        /// category.
        /// </summary>
        public enum MessageCategory { NULL, ADMIN, APPLICATION, Admin = ADMIN, Application = APPLICATION, APP = APPLICATION }

        #region Member Variables

        string aMsgName;
        string aMsgType;
        string aMsgCat;
        XmlNode aMsgNode;
        XmlDocument ownerXmlDoc;
        /// <summary>
        /// Set once in the constructor and not updated by the Node setter or ReplaceNode.
        /// </summary>
        XmlNode parentNode;

        #endregion

        public MessageElement(XmlNode node)
        {
            this.parentNode = node.ParentNode;
            this.ownerXmlDoc = node.OwnerDocument;
            this.Node = node;
        }

        public MessageElement(XmlNode parent, string name, string msgType, MessageCategory cat)
        {
            this.parentNode = parent;
            this.ownerXmlDoc = parent.OwnerDocument;
            // The new element stays detached until an insert method attaches it to parent.
            this.aMsgNode = this.ownerXmlDoc.CreateElement("message");
            this.Name = name;
            this.MsgType = msgType;
            this.Category = cat;
        }

        public string Name
        {
            get { return aMsgName; }
            set
            {
                try
                {
                    // Unlike GroupElement.Name, a null name is ignored here, and both the field
                    // and the attribute stay unchanged.
                    if (value != null)
                    {
                        aMsgName = value;
                        XmlNode attributenode = aMsgNode.Attributes.GetNamedItem("name");
                        if (attributenode == null)
                        {
                            attributenode = ownerXmlDoc.CreateAttribute("name");
                        }
                        attributenode.Value = aMsgName;
                        aMsgNode.Attributes.SetNamedItem(attributenode);
                    }
                }
                catch
                {
                }
            }
        }

        public string MsgType
        {
            get { return aMsgType; }
            set
            {
                try
                {
                    // Null is ignored here in the same way as in Name.
                    if (value == null) return;
                    aMsgType = value;
                    XmlNode attributenode = aMsgNode.Attributes.GetNamedItem("msgtype");
                    if (attributenode == null)
                    {
                        attributenode = ownerXmlDoc.CreateAttribute("msgtype");
                    }
                    attributenode.Value = aMsgType;
                    aMsgNode.Attributes.SetNamedItem(attributenode);
                }
                catch
                {
                }
            }
        }


        public MessageCategory Category
        {
            get 
            {
                // Matching is exact and case-sensitive, so "Admin", a null left by a missing
                // attribute, or any other text reads as NULL.
                switch (aMsgCat)
                {
                    case "admin":
                    return MessageCategory.ADMIN;
                    
                    case "app":
                    return MessageCategory.APPLICATION;

                    default:
                    return MessageCategory.NULL;
                }
            
            }


            set
            {
                try
                {
                    // Assigning NULL leaves the existing category untouched; it does not remove
                    // the attribute.
                    if (value == MessageCategory.NULL) return;
                    switch (value)
                    {
                        case MessageCategory.ADMIN:
                        aMsgCat = "admin";
                        break;

                        case MessageCategory.APPLICATION:
                        aMsgCat = "app";
                        break;

                    }
                    // A numeric value outside the named members matches no case, so aMsgCat keeps
                    // its earlier value and the attribute is rewritten with it.
                    XmlNode attributenode = aMsgNode.Attributes.GetNamedItem("msgcat");
                    if (attributenode == null)
                    {
                        attributenode = ownerXmlDoc.CreateAttribute("msgcat");
                    }
                    attributenode.Value = aMsgCat;
                    aMsgNode.Attributes.SetNamedItem(attributenode);
                }
                catch
                {
                }
            }
        }

        public XmlNode Node
        {
            get
            {
                return this.aMsgNode;
            }
            set
            {
                try
                {
                    aMsgNode = value;
                    ownerXmlDoc = this.Node.OwnerDocument;
                    XmlNode msgNameStringNode = value.Attributes.GetNamedItem("name");
                    if (msgNameStringNode != null)
                    {
                        aMsgName = msgNameStringNode.Value;
                    }
                    XmlNode msgTypeStringNode = value.Attributes.GetNamedItem("msgtype");
                    if (msgTypeStringNode != null)
                    {
                        aMsgType = msgTypeStringNode.Value;
                    }
                    XmlNode msgCatStringNode = value.Attributes.GetNamedItem("msgcat");
                    // Missing attributes keep the values cached from the previous node instead of
                    // clearing them.
                    if (msgCatStringNode != null)
                    {
                        aMsgCat = msgCatStringNode.Value;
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
                // With no sibling the message becomes the parent's first child.
                // InsertAfterSiblingNode with no sibling makes it the last.
                return this.parentNode.PrependChild(this.Node);
            }
            return this.parentNode.InsertBefore(this.Node, siblingNode);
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
            return this.parentNode.InsertAfter(this.Node, siblingNode);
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
            // This call is not inside a try. If the current node is not a child of parentNode, the
            // XmlNode exception reaches the caller before any cached value changes.
            this.parentNode.ReplaceChild(newNode, this.Node);
            this.aMsgNode = newNode;
            // Re-reads the attributes from newNode, and ownerXmlDoc is left as it was.
            XmlNode msgNameStringNode = this.Node.Attributes.GetNamedItem("name");
            if (msgNameStringNode != null)
            {
                aMsgName = msgNameStringNode.Value;
            }
            XmlNode msgTypeStringNode = this.Node.Attributes.GetNamedItem("msgtype");
            if (msgTypeStringNode != null)
            {
                aMsgType = msgTypeStringNode.Value;
            }
            XmlNode msgCatStringNode = this.Node.Attributes.GetNamedItem("msgcat");
            if (msgCatStringNode != null)
            {
                aMsgCat = msgCatStringNode.Value;
            }

            return this.Node;

        }

        public XmlNode RemoveNode()
        {
            if (this.parentNode == null)
            {
                return null;
            }
            // Returns the detached node. parentNode is kept, so the node can be inserted again.
            this.parentNode.RemoveChild(this.Node);
            return this.Node;
        }
    }

   


}
