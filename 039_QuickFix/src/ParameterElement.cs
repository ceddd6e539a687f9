/*
 * Wraps one parameter XML element and keeps its name and value attributes in step with cached
 * fields. A wrapper either adopts an existing element, whose name and value the Node setter reads
 * from its attributes, or creates a new element through the owning document and writes the
 * attributes through the Name and Value setters. Construction does not attach the element. The
 * insert methods place it under the remembered parent node, and the replace and remove methods
 * change that parent's children. Most setters swallow exceptions, so a failed parse or write can
 * leave the cached fields partly updated instead of throwing.
 */
using System;
using System.Xml;
using System.Windows.Forms;

namespace QuickFix
{
	/// <summary>
    /// Represents the parameter xml element.
	/// </summary>
    public class ParameterElement
	{
        
        /// <summary>
        /// Members are written to and parsed from the name attribute by their exact identifier
        /// text, so renaming a member changes which attribute values are recognised.
        /// </summary>
        public enum ParameterName
        {
            /// <summary>
            /// Null is the first member and so the default of aName; an adopted element with no
            /// name attribute reports Null.
            /// </summary>
            Null,
            BeginString,
            CheckLatency,
            ConnectionType,
            DataDictionary,
            EMXCertificate,
            EndDay,
            EndTime,
            FileLogPath,
            FileStorePath,
            HeartBtInt,
            LogonTimeout,
            MaxLatency,
            ReconnectInterval,
            ResendPossDups,
            RejectUndefinedFields,
            ResetOnDisconnect,
            ResetOnLogout,
            SenderCompID,
            SocketAcceptPort,
            HttpAcceptPort,
            SocketConnectHost,
            SocketReuseAddress,
            SocketNodelay,
            StartDay,
            StartTime,
            TargetCompID,
            FileStore,
            Workbook,
            EnableFiltering,
            LoggingLevel,
            LogonTags,
            LogoutTags,
            RejectTags,
            ResendRequestTags,
            SequenceResetTags,
            TestRequestTags,
            HeartbeatTags,
            MonitorFileName,
            Archive,
            AutoParsing
        };

		/// <summary>
		/// Cached copies of the attributes. ownerXmlDoc creates missing attributes, and parentNode
		/// is the node the insert, replace and remove methods work on.
		/// </summary>
		private ParameterName aName;
        private String aValue;
        private XmlNode aNode;
        private XmlDocument ownerXmlDoc;
        private XmlNode parentNode;

		/// <summary>
        /// Constructor with an XmlNode of type parameter
		/// </summary>
		/// <param name="node">xml element</param>
        public ParameterElement(XmlNode node)
		{
            // The parent comes from the node's current position. For a node not yet in a tree,
            // ParentNode is null, and the insert, replace and remove methods then return null
            // without acting.
            this.parentNode = node.ParentNode;
            // Assigning through Node, not aNode, also loads the cached name and value from the
            // attributes.
            this.Node = node;
        }
        /// <summary>
        /// Constructor with an XmlNode of type parameter pr a parent node
        /// </summary>
        /// <param name="node">Parameter xml element</param>
        public ParameterElement(XmlNode node, XmlNode parent)
        {
            // Lets a detached node be bound to the parent it will later be inserted under.
            this.parentNode = parent;
            this.Node = node;
        }
        /// <summary>
        /// Constructor with a parent node, name and a value.
        /// </summary>
        /// <param name="parent">Parent node</param>
        /// <param name="name">Name of the parameter</param>
        /// <param name="val">Value of the parameter</param>
        public ParameterElement(XmlNode parent, ParameterName name, String val)
        {
            this.parentNode = parent;
            // Order matters: the document and the new element must exist before Name and Value are
            // set, because those setters add attributes to Node through ownerXmlDoc.
            this.ownerXmlDoc = parent.OwnerDocument;
            this.aNode = ownerXmlDoc.CreateElement("parameter");
            this.Name = name;
            this.Value = val;            
        }

		public ParameterName Name
		{
            get
            {               
                try
                {
                    return aName;
                }
                catch{};
                return ParameterName.Null;
                
            }
			set 
            {
                
                try 
                {
                    aName = value;
                    // An existing name attribute is reused, otherwise one is created, and
                    // SetNamedItem adds it or replaces the attribute of the same name. Exceptions
                    // are swallowed, so aName may change even when the attribute write fails.
                    XmlNode attr = Node.Attributes.GetNamedItem("name");
                    if(attr == null)
                    {
                        attr = ownerXmlDoc.CreateAttribute("name");
                    }
                    // For example, ParameterName.HeartBtInt is written as the text HeartBtInt.
                    attr.Value = Enum.GetName(typeof(ParameterName),aName);
                    Node.Attributes.SetNamedItem(attr);
                }
                catch{}
            }
		}

        public String GetNameString
        {
            get 
            {                
                try
                {                    
                    // Enum.GetName returns null for a number that is not a member of the enum.
                    return Enum.GetName(typeof(ParameterName),aName);
                }
                catch{};
                return null;
                
            }
        }

		public String Value
		{
            get 
            {
                // Returns the cached text, which stays null for an adopted element with no value
                // attribute.
                return aValue;
            }
			set 
            {     
                try
                {
                    aValue = value;
                    // Same reuse-or-create steps as the Name setter, with the same swallowed
                    // exceptions.
                    XmlNode attr = Node.Attributes.GetNamedItem("value");
                    if(attr == null)
                    {
                        attr = ownerXmlDoc.CreateAttribute("value");
                    }
                    attr.Value = aValue;
                    Node.Attributes.SetNamedItem(attr);
                }
                catch{}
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
                    XmlNode parameterElement;
                    aNode = value;
                    // ownerXmlDoc follows the node, so attributes that Name or Value create later
                    // belong to the node's own document.
                    ownerXmlDoc = Node.OwnerDocument;
                    parameterElement = value.Attributes.GetNamedItem("name");
                    if (parameterElement != null)
                    {
                        // Enum.Parse is case-sensitive here. Text that is not a member throws, the
                        // catch below swallows it, and the value attribute is then not read,
                        // leaving aValue unchanged.
                        aName = (ParameterName) Enum.Parse(typeof(ParameterName), parameterElement.Value);
                    }
                    parameterElement = value.Attributes.GetNamedItem("value");
                    if (parameterElement != null)
                    {
                        aValue = parameterElement.Value;
                    }
                    
                }
                catch{}
            }
        }

        /// <summary>
        /// A null sibling puts the element first among the parent's children; otherwise it goes
        /// directly before the sibling. Returns the inserted node, or null when no parent is known.
        /// </summary>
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
            return parentNode.InsertBefore(Node,siblingNode);
        }

        /// <summary>
        /// Mirror of InsertBeforeSiblingNode: a null sibling appends the element as the last child.
        /// </summary>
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
            parentNode.ReplaceChild(newNode, Node);
            // aNode is set directly, not through Node, so ownerXmlDoc still refers to the old
            // node's document. Attributes missing on newNode leave the previous cached name or
            // value in place. There is no catch here, so a name that is not a member makes
            // Enum.Parse throw to the caller after the swap has happened.
            aNode = newNode;
            XmlNode parameterElement = Node.Attributes.GetNamedItem("name");
            if ((parameterElement != null))
            {
                aName = (ParameterName) Enum.Parse(typeof(ParameterName), parameterElement.Value);
            }
            parameterElement = Node.Attributes.GetNamedItem("value");
            if ((parameterElement != null))
            {
                aValue = parameterElement.Value;
            }
            return Node;
        }

        /// <summary>
        /// Detaches the element but keeps both the node and parentNode, so the same wrapper can
        /// insert it again later.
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
