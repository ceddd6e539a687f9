using System;
using System.Xml;

namespace QuickFix
{
	/// <summary>
	/// Field Element 
	/// </summary>
	public class FieldElement
	{
		/// <summary>
		/// Enum FieldDataType
		/// </summary>
		public enum FieldDataType 
        {
            DT_AMT, DT_BOOLEAN, DT_CHAR, DT_COUNTRY, DT_COMPONENT, DT_CURRENCY, DT_DATA, DT_DATE, DT_EXCHANGE, DT_FLOAT, DT_INT, DT_LENGTH, 
            DT_LOCALMKTDATE, DT_MONTHYEAR, DT_DAYOFMONTH, DT_NUMINGROUP, DT_PERCENTAGE, DT_PRICE, DT_PRICEOFFSET, DT_QTY, DT_SEQNUM, DT_TAGNUM, 
            DT_TIME, DT_STRING, DT_MULTIPLEVALUESTRING, DT_UTCDATE, DT_UTCDATEONLY, DT_UTCTIMEONLY, DT_UTCTIMESTAMP 
        };

		/// <summary>
		/// Action used to get/set the field name.
		/// </summary>
		/// <param name="value">string, field name</param>
		private String aFldName;
		/// <summary>
		/// Action used to get/set the field tag number.
		/// </summary>
		/// <param name="value">string, field tag number</param>
		private String aFldNum;
		/// <summary>
		/// Used to store field tag type value.
		/// </summary>
		private String aFldType;
		/// <summary>
		/// Action used to get/set whether thie field is required.
		/// </summary>
		/// <param name="value">bool, true is attribute required is set to Y</param>
		private String aFldRequired;
		/// <summary>
		/// Action used to get/set whether thie field is implemented.
		/// </summary>
		/// <param name="value">bool, true is attribute implemented is set to Y</param>
		private String aFldImplemented;		

		/// <summary>
		/// Stores field xml element
		/// </summary>
		private XmlNode aFldNode;
		/// <summary>
		/// Stores the xml document used to create the field element.
		/// </summary>
		private XmlDocument ownerXmlDoc;

		private XmlNode parentNode;

		#region Constructors

		/// <summary>
		/// Constructor for FieldElement based on an existing Xml Node.
		/// </summary>
		public FieldElement(XmlNode node)
		{
			parentNode = node.ParentNode;
			ownerXmlDoc = node.OwnerDocument;
			Node = node;
		}

		/// <summary>
		/// Constructor for FieldElement based on an existing Xml Node.
		/// </summary>
		public FieldElement(XmlNode node, XmlNode parent)
		{
			parentNode = parent;
			ownerXmlDoc = node.OwnerDocument;
			Node = node;
		}

		/// <summary>
		/// Constructor for FieldElement - Used to create new FieldElement instances.
		/// </summary>
		/// <param name="name">string</param>
		/// <param name="required">bool</param>
		public FieldElement(XmlNode parent, string name, bool required)
		{
			parentNode = parent;
			ownerXmlDoc = parent.OwnerDocument;
			aFldNode = ownerXmlDoc.CreateElement("field");
			Name = name;
			Required = required;
		}


		/// <summary>
		/// Constructor for FieldElement - Used to create new FieldElement instances.
		/// </summary>
		/// <param name="name">string</param>
		/// <param name="required">bool</param>
		/// <param name="implemented">bool</param>
		public FieldElement(XmlNode parent, string name, bool required, bool implemented)
		{
			parentNode = parent;
			ownerXmlDoc = parent.OwnerDocument;
			aFldNode = ownerXmlDoc.CreateElement("field");
			Name = name;
			Required = required;
			Implemented = implemented;
		}
		 
		/// <summary>
		/// Constructor for FieldElement - Used to create new FieldElement instances.
		/// </summary>
		/// <param name="number">string</param>
		/// <param name="name">string</param>
		/// <param name="dataType">FieldDataType</param>
		public FieldElement(XmlNode parent, string number, string name, FieldDataType dataType)
		{
			parentNode = parent;
			ownerXmlDoc = parent.OwnerDocument;
			aFldNode = ownerXmlDoc.CreateElement("field");
			Name = name;
			Number = number;
			SetDataType = dataType;
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Action used to set the text of XML Node.
		/// </summary>
		/// <param name="value">string, node text</param>
		public String Name
		{
			get
			{
				return aFldName;
			}
			set
			{
				try
				{
					aFldName = value;
				
					XmlNode att = aFldNode.Attributes.GetNamedItem("name");
					if (att == null)
						att = ownerXmlDoc.CreateAttribute("name");
					att.Value = aFldName;
					aFldNode.Attributes.SetNamedItem(att);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Action used to set the text of XML Node.
		/// </summary>
		/// <param name="value">string, node text</param>
		public String Number
		{
			get
			{
				return aFldNum;
			}
			set
			{
				try
				{
					aFldNum = value;
				
					XmlNode att = aFldNode.Attributes.GetNamedItem("number");
					if (att == null)
						att = ownerXmlDoc.CreateAttribute("number");
					att.Value = aFldNum;
					aFldNode.Attributes.SetNamedItem(att);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Action used to set datatype.
		/// </summary>
		/// <param name="value">FieldDataType, the data type of the field</param>
		public FieldDataType SetDataType
		{
			set
			{
				try
				{
					aFldType = Enum.GetName(typeof(FieldDataType), value);
					aFldType = aFldType.Remove(0, 3);

					XmlNode att = aFldNode.Attributes.GetNamedItem("type");
					if (att == null)
						att = ownerXmlDoc.CreateAttribute("type");
					att.Value = aFldType;
					aFldNode.Attributes.SetNamedItem(att);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Action returns the FIELD if applicable
		/// </summary>
		/// <returns>The Field type</returns>
		public String GetDataType
		{
			get
			{
				try
				{
					return aFldType;
				}
				catch
				{
				}
				return null;
			}
		}

		/// <summary>
		/// Action used to get/set whether the field is required.
		/// </summary>
		/// <param name="value">string</param>
		public Boolean Required
		{
			get
			{
				if (aFldRequired == null) return false;
				if (aFldRequired.Equals("Y"))
					return true;

				return false;
			}
			set
			{
				try
				{
					if (value == true)
						aFldRequired = "Y";
					else
						aFldRequired = "N";

					XmlNode att = aFldNode.Attributes.GetNamedItem("required");
					if (att == null)
						att = ownerXmlDoc.CreateAttribute("required");
					att.Value = aFldRequired;
					aFldNode.Attributes.SetNamedItem(att);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Action used to get/set whether the field is implemented.
		/// </summary>
		/// <param name="value">string</param>
		public Boolean Implemented
		{
			get
			{
				if (aFldImplemented == null) return false;
				if (aFldImplemented.Equals("Y"))
					return true;

				return false;
			}
			set
			{
				try
				{
					if (value == true)
						aFldImplemented = "Y";
					else
						aFldImplemented = "N";

					XmlNode att = aFldNode.Attributes.GetNamedItem("implemented");
					if (att == null)
						att = ownerXmlDoc.CreateAttribute("implemented");
					att.Value = aFldImplemented;
					aFldNode.Attributes.SetNamedItem(att);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Action used to set the XML <code>XmlNode</code> that represents the 
		/// <code>FieldElement</code>.
		/// </summary>
		/// <param name="param1">XmlNode.</param>
		public XmlNode Node
		{
			get
			{
				return aFldNode;
			}
			set
			{
				try
				{
					aFldNode = value;
					ownerXmlDoc = Node.OwnerDocument;

					XmlNode att = value.Attributes.GetNamedItem("number");
					if (att != null)
						aFldNum = att.Value;
					att = value.Attributes.GetNamedItem("name");
					if (att != null)
						aFldName = att.Value;
					att = value.Attributes.GetNamedItem("type");
					if (att != null)
						aFldType = att.Value;
					att = value.Attributes.GetNamedItem("required");
					if (att != null)
						aFldRequired = att.Value;
					att = value.Attributes.GetNamedItem("implemented");
					if (att != null)
						aFldImplemented = att.Value;
				}
				catch
				{
				}
			}
		}

		#endregion Properties

		#region DOM Methods


		/// <summary>
		/// The method mimics the DOM insertBefore
		/// Takes in the node to insert before
		/// </summary>
		/// <param name="siblingNode">the node before which we are inserting</param>
		/// <returns>the new node, null if there is no parent</returns>
		public XmlNode InsertBeforeSiblingNode(XmlNode siblingNode)
		{
			if (parentNode == null)
				return null;
			
			if (siblingNode == null)
				return parentNode.PrependChild(Node);
			
			return parentNode.InsertBefore(Node, siblingNode);
		}


		/// <summary>
		/// The method mimics the DOM insertAfter
		/// Takes in the node to insert after
		/// </summary>
		/// <param name="siblingNode">the node after which we are inserting</param>
		/// <returns>the new node, null if there is no parent</returns>
		public XmlNode InsertAfterSiblingNode(XmlNode siblingNode)
		{
			if (parentNode == null)
				return null;
			
			if (siblingNode == null)
				return parentNode.AppendChild(Node);
			
			return parentNode.InsertAfter(Node, siblingNode);
		}

		/// <summary>
		/// Replace the Xml Node element.
		/// </summary>
		/// <param name="newNode"></param>
		public XmlNode ReplaceNode(XmlNode newNode)
		{
			if (parentNode == null)
				return null;

			if (newNode == null)
				return null;
			
			parentNode.ReplaceChild(newNode, Node);
			
			XmlNode att = Node.Attributes.GetNamedItem("number");
			if (att != null)
				aFldNum = att.Value;
			att = Node.Attributes.GetNamedItem("name");
			if (att != null)
				aFldName = att.Value;
			att = Node.Attributes.GetNamedItem("type");
			if (att != null)
				aFldType = att.Value;
			att = Node.Attributes.GetNamedItem("required");
			if (att != null)
				aFldRequired = att.Value;
			att = Node.Attributes.GetNamedItem("implemented");
			if (att != null)
				aFldImplemented = att.Value;

			return Node;
		}

		/// <summary>
		/// Remove the Xml Node element.
		/// </summary>
		/// <returns>Returns the node that was removed if found, else null</returns>
		public XmlNode RemoveNode()
		{
			if (parentNode == null)
				return null;
			
			parentNode.RemoveChild(Node);
			
			return Node;
		}
		
		/// <summary>
		/// The method finds the previous sibling node of the
		/// node based on the number attribute
		/// </summary>
		/// <returns>A previous sibling if found else null</returns>
		public XmlNode FindPreviouSibling()
		{
			if (parentNode == null)
				return null;

			XmlNodeList fldList = parentNode.SelectNodes("field");
			int greatestSoFar = 0;
			XmlNode response = null;
			
			foreach(XmlNode fld in fldList)
			{
				XmlNode att = fld.Attributes.GetNamedItem("number");

				if (att != null)
				{
					try
					{
						int currentNumber = Convert.ToInt32(att.Value);
						int myNumber = Convert.ToInt32(Number);
						
						if (currentNumber < myNumber)
						{
							if (currentNumber > greatestSoFar)
							{
								greatestSoFar = currentNumber;
								response = fld;
							}
						}
					}
					catch
					{
					}
				}
			}
			return response;
		}//end FindPreviouSibling()


		#endregion DOM Methods
	}
}
