/*
 * Wraps a "group" XML element and mirrors its name, required and implemented attributes in cached
 * strings, with the two flags stored as "Y" or "N". The XmlNode constructor adopts an existing
 * element and its parent and reads the attributes through the Node setter. The other constructors
 * create a detached element in the parent's document and set the attributes through the property
 * setters, in the order name, required, implemented. The new element joins the tree only when
 * InsertBeforeSiblingNode or InsertAfterSiblingNode is called. The kept parentNode is what those
 * methods, ReplaceNode and RemoveNode act on.
 */
#region Using Directives

using System;
using System.Xml;

#endregion

namespace QuickFix
{
    public class GroupElement
    {
        #region Member Variables

        string aGrpName;
        string aGrpRequired;
        string aGrpImplemented;
        XmlNode aGrpNode;
        XmlDocument ownerXmlDoc;
        /// <summary>
        /// Parent used by every tree operation. It is fixed at construction and is not changed by
        /// the Node setter, ReplaceNode or RemoveNode, so a removed node can be inserted again
        /// under the same parent.
        /// </summary>
        XmlNode parentNode;

        #endregion

        public GroupElement(XmlNode node)
        {
            // A detached node has no parent, and then the insert, replace and remove methods
            // return null without acting.
            this.parentNode = node.ParentNode;
            this.ownerXmlDoc = node.OwnerDocument;
            this.Node = node;
        }

        public GroupElement(XmlNode parent, string name)
        {
            this.parentNode = parent;
            this.ownerXmlDoc = parent.OwnerDocument;
            // The element is created but not attached. Only the insert methods add it under
            // parent.
            this.aGrpNode = this.ownerXmlDoc.CreateElement("group");
            this.Name = name;
        }

        public GroupElement(XmlNode parent, string name, bool required)
        {
            this.parentNode = parent;
            this.ownerXmlDoc = parent.OwnerDocument;
            this.aGrpNode = this.ownerXmlDoc.CreateElement("group");
            this.Name = name;
            this.Required = required;
        }

        public GroupElement(XmlNode parent, string name, bool required, bool implemented)
        {
            this.parentNode = parent;
            this.ownerXmlDoc = parent.OwnerDocument;
            this.aGrpNode = this.ownerXmlDoc.CreateElement("group");
            this.Name = name;
            this.Required = required;
            this.Implemented = implemented;
        }

        public string Name
        {
            get { return this.aGrpName; }
            set
            {
                try
                {
                    this.aGrpName = value;
                    XmlNode attributenode = aGrpNode.Attributes.GetNamedItem("name");
                    if (attributenode == null)
                    {
                        attributenode = ownerXmlDoc.CreateAttribute("name");
                    }
                    attributenode.Value = aGrpName;
                    aGrpNode.Attributes.SetNamedItem(attributenode);
                }
                catch
                {
                }
            }
        }

        public bool Required
        {
            get 
            {
                // Only the exact string "Y" reads as true, so "y", "N", a missing attribute or any
                // other text gives false.
                if (aGrpRequired == null) return false;
                if (aGrpRequired.Equals("Y")) 
                {
                    return true;
                } 
                else
                {
                    return false; 
                }
            }
            set
            {
                try
                {
                    if (value)
                    {
                        this.aGrpRequired = "Y";
                    }
                    else
                    {
                        this.aGrpRequired = "N";
                    }
                    // The setter reuses the existing attribute when there is one, so assigning
                    // twice updates one attribute instead of adding another. An exception here is
                    // caught and ignored after the field has already changed.
                    XmlNode attributenode = aGrpNode.Attributes.GetNamedItem("required");
                    if (attributenode == null)
                    {
                        attributenode = ownerXmlDoc.CreateAttribute("required");
                    }
                    attributenode.Value = aGrpRequired;
                    aGrpNode.Attributes.SetNamedItem(attributenode);
                }
                catch
                {
                }
            }
        }

        public bool Implemented
        {
            get 
            {
                if (aGrpImplemented == null) return false;
                    if (aGrpImplemented.Equals("Y")) 
                {
                    return true; 
                } 
                else
                {
                    return false; 
                }
            }
            set
            {
                try
                {
                    if (value)
                    {
                        this.aGrpImplemented = "Y";
                    }
                    else
                    {
                        this.aGrpImplemented = "N";
                    }
                    XmlNode attributenode = aGrpNode.Attributes.GetNamedItem("implemented");
                    if (attributenode == null)
                    {
                        attributenode = ownerXmlDoc.CreateAttribute("implemented");
                    }
                    attributenode.Value = aGrpImplemented;
                    aGrpNode.Attributes.SetNamedItem(attributenode);
                }
                catch
                {
                }
            }
        }

        public XmlNode Node
        {
            get { return this.aGrpNode; }
            set
            {
                try
                {
                    // The field is assigned before the attributes are read, so the new node stays
                    // wrapped even if a later step throws and is swallowed. Missing attributes
                    // keep the values cached from the previous node.
                    aGrpNode = value;
                    ownerXmlDoc = this.Node.OwnerDocument;
                    XmlNode grpNameStringNode = value.Attributes.GetNamedItem("name");
                    if (grpNameStringNode != null)
                    {
                        aGrpName = grpNameStringNode.Value;
                    }
                    XmlNode grpRequiredStringNode = value.Attributes.GetNamedItem("required");
                    if (grpRequiredStringNode != null)
                    {
                        aGrpRequired = grpRequiredStringNode.Value;
                    }
                    XmlNode grpImplementedStringNode = value.Attributes.GetNamedItem("implemented");
                    if (grpImplementedStringNode != null)
                    {
                        aGrpImplemented = grpImplementedStringNode.Value;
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
            // A null sibling puts the node first among the parent's children. For example, parent
            // children A,B become G,A,B.
            if (siblingNode == null)
            {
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
            // A null sibling puts the node last, the mirror of InsertBeforeSiblingNode.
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
            // The current node must be a child of parentNode. This call is not inside a try, so
            // the XmlNode exception for a node that was never inserted, or was already removed,
            // reaches the caller.
            this.parentNode.ReplaceChild(newNode, this.Node);
            // Attributes are re-read here directly rather than through the Node setter, so
            // ownerXmlDoc is not refreshed. Attributes missing on newNode keep the old cached
            // values.
            this.aGrpNode = newNode;
            XmlNode grpNameStringNode = this.Node.Attributes.GetNamedItem("name");
            if (grpNameStringNode != null)
            {
                aGrpName = grpNameStringNode.Value;
            }
            XmlNode grpRequiredStringNode = this.Node.Attributes.GetNamedItem("required");
            if (grpRequiredStringNode != null)
            {
                aGrpRequired = grpRequiredStringNode.Value;
            }
            XmlNode grpImplementedStringNode = this.Node.Attributes.GetNamedItem("implemented");
            if (grpImplementedStringNode != null)
            {
                aGrpImplemented = grpImplementedStringNode.Value;
            }
            return this.Node;

        }

        public XmlNode RemoveNode()
        {
            if (this.parentNode == null)
            {
                return null;
            }
            // The node is returned after it is detached, so the caller can keep it or insert it
            // again.
            this.parentNode.RemoveChild(this.Node);
            return this.Node;
        }
        
    }

}
