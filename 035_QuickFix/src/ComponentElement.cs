using System;
using System.Xml;

namespace QuickFix
{
	/// <summary>
	/// in QuickFix there are three types of XML nodes, "Field", "Component" and "Message"
	/// a ComponentElement allow to have a better access to nodes as "Component" 
	/// for better access to its member variables and modifying values
	/// </summary>
	public class ComponentElement
	{
		private string       aCompName      = null;       // Name or ID
		private string       aCompRequired  = null;       // "Y" or "N"
		private string       aCompImplemented = null;     // "Y" or "N"
		private XmlNode      aCompNode      = null;
		private XmlDocument  ownerXmlDoc    = null;
		private XmlNode      parentNode     = null;
		private XmlNode      componentsNode = null;


		public ComponentElement(XmlNode comps, XmlNode node)
		{
			componentsNode       = comps;
			parentNode           = node.ParentNode;
			ownerXmlDoc          = node.OwnerDocument;
			Node                 = node;
		}

		public ComponentElement(XmlNode comps, XmlNode parent, string name)
		{
			componentsNode       = comps;
			parentNode           = parent;
			ownerXmlDoc          = parent.OwnerDocument;
			aCompNode            = ownerXmlDoc.CreateElement("component");
			Name                 = name;
		}

		public ComponentElement(XmlNode comps, XmlNode parent, string name, bool required)
		{
			componentsNode       = comps;
			parentNode           = parent;
			ownerXmlDoc          = parent.OwnerDocument;
			aCompNode            = ownerXmlDoc.CreateElement("component");
			Name                 = name;
			Required             = required;
		}

		public ComponentElement(XmlNode comps, XmlNode parent, string name, bool required, bool implemented)
		{
			componentsNode       = comps;
			parentNode           = parent;
			ownerXmlDoc          = parent.OwnerDocument;
			aCompNode            = ownerXmlDoc.CreateElement("component");
 			Name                 = name;
			Required             = required;
			Implemented          = implemented;
		}
		public string Name
		{
			get { return aCompName; }
			set 
			{
				try
				{
					aCompName              = value;
					XmlNode oName          = aCompNode.Attributes.GetNamedItem("name");
					if(oName == null) oName = ownerXmlDoc.CreateAttribute("name");
					oName.Value            = aCompName;
					aCompNode.Attributes.SetNamedItem(oName);
				}
				catch{}
			}
		}

		public bool Required
		{ 
			get
			{
				if(aCompRequired == null) return false;
				if(aCompRequired.Equals("Y")) return true;
				return false;
			}
			set 
			{ 
				try
				{
					if(value == true)
						aCompRequired           = "Y";
					else
						aCompRequired           = "N";
					XmlNode oRequired           = aCompNode.Attributes.GetNamedItem("required");
					if(oRequired == null) oRequired = ownerXmlDoc.CreateAttribute("required");
					oRequired.Value             = aCompRequired;
					aCompNode.Attributes.SetNamedItem(oRequired);
				}
				catch{}
			}
		}

		public bool Implemented
		{ 
			get
			{
				if(aCompImplemented == null) return false;
				if(aCompImplemented.Equals("Y")) return true;
				return false;
			}
			set 
			{ 
				try
				{
					if(value == true)
						aCompImplemented          = "Y";
					else
						aCompImplemented          = "N";
					XmlNode oImplemented          = aCompNode.Attributes.GetNamedItem("implemented");
					if(oImplemented == null)   oImplemented = ownerXmlDoc.CreateAttribute("implemented");
					oImplemented.Value              = aCompImplemented;
					aCompNode.Attributes.SetNamedItem(oImplemented);
				}
				catch{}
			}
		}

		public XmlNode Node
		{
			get { return aCompNode; }
			set 
			{ 
				try
				{
					aCompNode           = value;
					ownerXmlDoc         = Node.OwnerDocument;
					
					//copy node attributess
					XmlNode oName       = value.Attributes.GetNamedItem("name"); 
					if(null != oName)     aCompName = oName.Value;
	
					XmlNode oRequired   = value.Attributes.GetNamedItem("required");
					if(null != oRequired) aCompRequired = oRequired.Value;

					XmlNode oImplemented   = value.Attributes.GetNamedItem("implemented");
					if(null != oImplemented) aCompImplemented = oImplemented.Value;
				}
				catch{}
			}
		}

		public XmlNode     RealNode
		{
			get 
			{ 
				return GetRealNode(Name);
			}
		}
	
		private XmlNode GetRealNode(string name)
		{
			//look for real node
			XmlNodeList realNodeList = componentsNode.SelectNodes("component");
			foreach (XmlNode node in realNodeList)
			{
				XmlNode realNameNode = node.Attributes.GetNamedItem("name");
				if(null != realNameNode && realNameNode.Value.Equals(name))
				{
					return node;	
				}
			}	
			return null;
		}	

        //add this component before siblingNode as a child of Parent
		//if siblingNode is null component is add at the start of ParentNode
		public XmlNode     InsertBeforeSiblingNode(XmlNode siblingNode)
		{
			if(null == parentNode) return null;

			if(null == siblingNode)
			{
				return parentNode.PrependChild(Node);
			}
			else
			{
				return parentNode.InsertBefore(Node, siblingNode);
			}
		}

        //add this component after siblingNode as a child of Parent
		//if siblingNode is null component is add at the end of ParentNode
		public XmlNode     InsertAfterSiblingNode(XmlNode siblingNode)
		{
			if(null == parentNode) return null;
			if(null == siblingNode)
			{
				return parentNode.AppendChild(Node);
			}
			else
			{
				return parentNode.InsertAfter(Node, siblingNode);
			}
		}

		//replace node in XML
		public XmlNode     ReplaceNode(XmlNode newNode)
		{
			if(null == parentNode) return null;
			if(null == newNode) return null;
			parentNode.ReplaceChild(newNode, Node); 
			aCompNode = newNode;
			
			XmlNode oName       = Node.Attributes.GetNamedItem("name"); 
			if(null != oName)     aCompName = oName.Value;
	
			XmlNode oRequired   = Node.Attributes.GetNamedItem("required");
			if(null != oRequired) aCompRequired = oRequired.Value;

			XmlNode oImplemented   = Node.Attributes.GetNamedItem("implemented");
			if(null != oImplemented) aCompImplemented = oImplemented.Value;

			return Node;
		}

		//remove a component from XML
		public XmlNode     RemoveNode()
		{
			if(null == parentNode) return null;
			parentNode.RemoveChild(Node);
			return Node;
		}

		//has the parent component a component or a group with this name in generated code?
		//(it couldn't have one or more component with same name)
		public bool HasChildNodeNamed(string name)
		{
			return HasNodeNamed(RealNode, name);
		}

		private bool HasNodeNamed(XmlNode n1, string name)
		{
			bool isFind  = false;
			if(null == n1) return false;
			XmlNodeList nodeList = n1.ChildNodes;
			foreach(XmlNode node in nodeList)
			{
				XmlNode nameNode = (null == node.Attributes) ? null : node.Attributes.GetNamedItem("name");
				if(null != nameNode)
				{
					if(name.Equals(nameNode.Value))
					{
						isFind = true;
					}
					else if(node.Name.Equals("component"))
					{
						isFind = HasNodeNamed(GetRealNode(nameNode.Value), name);
					}
					else if(node.Name.Equals("group"))
					{
						isFind = HasNodeNamed(node, name);
					}
					if(isFind) return isFind;
				}
			}
			return false;
		}
	}
}
