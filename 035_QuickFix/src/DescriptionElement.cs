using System;
using System.Xml;

namespace QuickFix
{
	public class DescriptionElement
	{		
		private string       aDescStr       = null;
		private XmlNode      aDescNode      = null;
		private XmlDocument  ownerXmlDoc    = null;
		private XmlNode      parentNode     = null;


		public DescriptionElement(XmlNode node)
		{
			parentNode           = node.ParentNode;
			ownerXmlDoc          = node.OwnerDocument;
			Node                 = node;
		}

		public DescriptionElement(XmlNode parent, string description)
		{
			parentNode           = parent;
			ownerXmlDoc          = parent.OwnerDocument;
			if(!description.Equals(string.Empty))
			{
				aDescNode            = ownerXmlDoc.CreateElement("description");
				Description          = description;
			}
		}
		public string Description
		{
			get { return aDescStr; }
			set 
			{
				try
				{
					aDescStr               = value;
					if(null == Node) aDescNode = ownerXmlDoc.CreateElement("description");
					Node.InnerText         = value; 
				}
				catch{}
			}
		}

		public XmlNode Node
		{
			get { return aDescNode; }
			set 
			{ 
				try
				{
					aDescNode           = value;
					ownerXmlDoc         = Node.OwnerDocument;
					aDescStr            = aDescNode.InnerText;
				}
				catch{}
			}
		}

		public XmlNode Parent
		{
			get { return parentNode; }
		}
		//add this component before siblingNode as a child of Parent
		//if siblingNode is null component is add at the start of ParentNode
		public XmlNode InsertBeforeSiblingNode(XmlNode siblingNode)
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
		public XmlNode InsertAfterSiblingNode(XmlNode siblingNode)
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
		public XmlNode ReplaceNode(XmlNode newNode)
		{
			if(null == parentNode) return null;
			if(null == newNode) return null;
			parentNode.ReplaceChild(newNode, Node); 
			Node = newNode;
			
			Description = Node.InnerText;

			return Node;
		}

		//remove a component from XML
		public XmlNode RemoveNode()
		{
			if(null == parentNode) return null;
			parentNode.RemoveChild(Node);
			return Node;
		}
	}
}
