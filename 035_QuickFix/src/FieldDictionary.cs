using System;
using System.Resources;
using System.Collections;
using System.Xml;
using System.IO;

namespace QuickFix
{
	public class FieldDictionary
	{
		///<summary>
		/// Action used to set the type of the field
		///</summary>
		public enum TagType 
        {
            AMT, BOOLEAN, CHAR, COUNTRY, COMPONENT, CURRENCY, DATA, EXCHANGE, FLOAT, INT, LENGTH, LOCALMKTDATE, MONTHYEAR, DAYOFMONTH, NUMINGROUP, 
            PERCENTAGE, PRICE, PRICEOFFSET, QTY, SEQNUM, TAGNUM, STRING, MULTIPLEVALUESTRING, DATE, TIME, UTCDATE, UTCDATEONLY, UTCTIMEONLY, UTCTIMESTAMP, LANGUAGE, TZTIMEONLY, TZTIMESTAMP,
            Amt = AMT, Boolean = BOOLEAN, Char = CHAR, Country = COUNTRY, Currency = CURRENCY, Data = DATA, Exchange = EXCHANGE, Float = FLOAT, Int = INT, Length = LENGTH,
            LocalMktDate = LOCALMKTDATE, MonthYear = MONTHYEAR, DayOfMonth = DAYOFMONTH, NumInGroup = NUMINGROUP, Percentage = PERCENTAGE, Price = PRICE, PriceOffset = PRICEOFFSET,
            Qty = QTY, SeqNum = SEQNUM, String = STRING, MultipleValueString = MULTIPLEVALUESTRING, UTCDate = UTCDATE, UTCDateOnly = UTCDATEONLY, UTCTimeOnly = UTCTIMEONLY,
            UTCTimeStamp = UTCTIMESTAMP, UTCDATETIME = UTCTIMESTAMP, Language = LANGUAGE, TZTimeOnly = TZTIMEONLY, TZTimeStamp = TZTIMESTAMP
        };

		/// <summary>
		/// Action used to get xml document root.
		/// </summary>
		XmlDocument xmlDoc;
		/// <summary>
		/// Action used to specify the data dictionary root directory. 
		/// </summary>
		/// <param name="value">string</param>
		string dataDictName;
		/// <summary>
		/// Action used to store Name hash table containing tag names as Key and Tag name type as value
		/// Stores all tag values
		/// </summary>
		Hashtable tags = new Hashtable();
		/// <summary>
		/// Action used to store Name hash table containing tag nums as Key and Tag name as value
		/// Stores all tag values
		/// </summary>
		Hashtable fields = new Hashtable();
		/// <summary>
		/// Action used to store Name hash table containing tag nums as Key and Tag name Type as value
		/// Stores tag values
		/// </summary>
		Hashtable types = new Hashtable();
		/// <summary>
		/// Action used to store Name hash table containing tag nums and their value descriptions.
		/// Stores tag value descriptions.
		/// </summary>
		Hashtable vals = new Hashtable();
		/// <summary>
		/// Action used to store hash table containing header tags
		/// </summary>
		Hashtable hdr = new Hashtable();
		/// <summary>
		/// Action used to store hash table containing trailer tags
		/// </summary>
		Hashtable tlr = new Hashtable();
		/// <summary>
		/// Action used to store hash table containing message tags
		/// </summary>
		Hashtable msgs = new Hashtable();
		Hashtable msgTypes = new Hashtable();
		/// <summary>
		/// Action used to stores tags as an ArrayList.
		/// </summary>
		ArrayList hdrTagList = new ArrayList();
		/// <summary>
		/// Action used to stores tags as an ArrayList.
		/// </summary>
		ArrayList tlrTagList = new ArrayList();
		/// <summary>
		/// Action used to store hash table containing message tags as an ArrayList.
		/// </summary>
		Hashtable tagOrder = new Hashtable();
		/// <summary>
		/// Action used to stores group tags as an ArrayList.
		/// </summary>
		Hashtable grpTags = new Hashtable();

		#region Constructors

		/// <summary>
		/// Empty Constructor
		/// </summary>
		public FieldDictionary()
		{
		}


		/// <summary>
		/// Constructor the takes in the only parameter the name of the dictionary
		/// and loads the Field instances inside it
		/// </summary>
		/// <param name="dictionaryFilename">the file location of the Dictionary </param>
		public FieldDictionary(String dictionaryFilename)
		{
			FileName = dictionaryFilename;
		}

		#endregion Constructors

		#region Properties

		///<summary>
		/// Action used to specify the data dictionary root directory. 
		///</summary>
		///<param name="dictionaryFilename">string the filename for the dictionary</param>
		public String FileName
		{
			get  
			{
				return dataDictName;
			}
			set
			{
				try 
				{
					XmlImplementation impl = new XmlImplementation();
					xmlDoc = impl.CreateDocument();
					xmlDoc.XmlResolver = null;

					dataDictName = value;
				
					FileStream rdr = new FileStream(dataDictName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
					using (StreamReader sr = new StreamReader(rdr))
					{
						xmlDoc.LoadXml(sr.ReadToEnd());
						sr.Close();
					}
					CreateDictionary();
				}
				catch
				{
				}
			}
		}

		#endregion Properties
		/// <summary>
		/// Action used to clear up the hash tables.
		/// </summary>
		private void ClearDictionary()
		{
			tags.Clear();
			fields.Clear();
			types.Clear();
			vals.Clear();
			hdr.Clear();
			msgs.Clear();
			msgTypes.Clear();
			tlr.Clear();
			hdrTagList.Clear();
			tlrTagList.Clear();
			grpTags.Clear();
			tagOrder.Clear();
		}


		/// <summary>
		/// Action used to clear the dictionary and the Reloads the dictionary.
		/// </summary>
		/// <returns>void</returns>
		private void CreateDictionary()
		{
			ClearDictionary();
			StoreTags();
			StoreHeaderTags();
			StoreTrailerTags();

			//store messages last because messages use group tags in the header.
			StoreMessages();
		}

		#region DataDictionary Lookups

		/// <summary>
		/// Action stores all tag values in a hashtable.
		/// </summary>
		/// <returns>void</returns>
		private void StoreTags()
		{
			//fill the hash table with all the fields
			XmlNodeList fieldsList = xmlDoc.GetElementsByTagName("fields");
			
			foreach(XmlNode parentNode in fieldsList)
			{
				XmlNodeList fldList = parentNode.ChildNodes;

				foreach(XmlNode fld in fldList)
				{
					try
					{
						String strFldName = fld.Attributes.GetNamedItem("name").Value;
						String strFldType = fld.Attributes.GetNamedItem("type").Value;
						String strFldNumber = fld.Attributes.GetNamedItem("number").Value;

						tags.Add(strFldName, strFldNumber);
						fields.Add(strFldNumber, strFldName);
						types.Add(strFldNumber, strFldType);
					
						//get it's children nodes also
						StoreValues(fld, strFldName);
					}
					catch
					{
					}
				}
			}
		}//end StoreTags()

		/// <summary>
		/// Action used to store the values of an existing tag.
		/// </summary>
		/// <param name="fieldNode">XmlNode, represents the field node.</param>
		/// <param name="tagName">string, represents the tag name to be used as hashtable key.</param>
		/// <returns>void</returns>
		private void StoreValues(XmlNode fieldNode, String tagName)
		{	
			XmlNodeList valueList = fieldNode.SelectNodes("value");
			
			foreach(XmlNode valueType in valueList)
			{
				String strEnum = valueType.Attributes.GetNamedItem("enum").Value;
				String strDesc = valueType.Attributes.GetNamedItem("description").Value;

				vals.Add(tagName + ":" + strEnum, strDesc);
			}
		}//end StoreValues()

		/// <summary>
		/// Action store header tags and their group tags.
		/// </summary>
		/// <returns>void</returns>
		private void StoreHeaderTags()
		{			
			XmlNodeList hdrList = xmlDoc.GetElementsByTagName("header");
			
			foreach(XmlNode header in hdrList)
			{
				StoreHeaderTags(header);
			}

			tagOrder.Add("header", GetTagArray(hdrTagList));
		}//end StoreHeaderTags()

		/// <summary>
		/// Action to get header tags and their group tags.
		/// </summary>
		private void StoreHeaderTags(XmlNode node)
		{
			XmlNodeList childNodeList = node.ChildNodes;
			
			foreach(XmlNode childNode in childNodeList)
			{
				switch (childNode.Name)
				{
					case "field":
					{
						String strFldName = childNode.Attributes.GetNamedItem("name").Value;
						String strFldNum = GetTagNumber(strFldName);
						hdr.Add(strFldName, strFldNum);
						hdrTagList.Add(strFldNum);
						break;
					}
					case "group":
					{
						String strFldName = childNode.Attributes.GetNamedItem("name").Value;
						String strFldNum = GetTagNumber(strFldName);
						hdr.Add(strFldName, strFldNum);
						hdrTagList.Add(strFldNum);
						
						ArrayList grpArr = new ArrayList();
						grpArr.Clear();
						StoreGroupTags("header-" + strFldNum, childNode, grpArr);
						grpTags.Add("header-" + strFldNum, grpArr.Clone()); //grpArr cloned because its reused
						tagOrder.Add("header-" + strFldNum, GetTagArray(grpArr));
						grpArr.Clear();
						break;
					}
					case "component":
					{
						ComponentElement compElementNode = new ComponentElement(GetComponents, childNode);
						StoreHeaderTags(compElementNode.RealNode);
						break;
					}
				}
			}
		}//end StoreHeaderTags(XmlNode node)


		/// <summary>
		/// Action  store the trailer tags.
		/// </summary>
		/// <returns>void</returns>
		private void StoreTrailerTags()
		{			
			XmlNodeList tlrList = xmlDoc.GetElementsByTagName("trailer");
			
			foreach(XmlNode trailer in tlrList)
			{
				StoreTrailerTags(trailer);
			}
			
			tagOrder.Add("trailer", GetTagArray(tlrTagList));
		}//end StoreTrailerTags()

		/// <summary>
		/// Action used to store the trailer tags as children of the xml tag.
		/// </summary>
		/// <param name="node">XmlNode, the trailer tag.</param>
		/// <returns>void</returns>
		private void StoreTrailerTags(XmlNode node)
		{
			XmlNodeList childNodeList = node.ChildNodes;
			
			foreach(XmlNode childNode in childNodeList)
			{
				switch (childNode.Name)
				{
					case "field":
						String strFldName = childNode.Attributes.GetNamedItem("name").Value;
						String strFldNum = GetTagNumber(strFldName);
						tlr.Add(strFldName, strFldNum);
						tlrTagList.Add(strFldNum);
						break;
					case "group":
						strFldName = childNode.Attributes.GetNamedItem("name").Value;
						strFldNum = GetTagNumber(strFldName);
						tlr.Add(strFldName, strFldNum);
						tlrTagList.Add(strFldNum);
						
						ArrayList grpArr = new ArrayList();
						grpArr.Clear();
						StoreGroupTags("trailer-" + strFldNum, childNode, grpArr);
						grpTags.Add("trailer-" + strFldNum, grpArr.Clone()); //grpArr cloned because it's reused
						tagOrder.Add("trailer-" + strFldNum, GetTagArray(grpArr));
						grpArr.Clear();
						break;
					case "component":
						ComponentElement compElementNode = new ComponentElement(GetComponents, childNode);
						StoreTrailerTags(compElementNode.RealNode);
						break;
				}
			}
		}//end StoreTrailerTags(XmlNode node)

		/// <summary>
		/// Action used to store the messages types and their corresponding tags.
		/// </summary>
		/// <returns>void</returns>
		private void StoreMessages()
		{
			XmlNodeList messageList = xmlDoc.GetElementsByTagName("messages");
			
			foreach(XmlNode parentNode in messageList)
			{
				XmlNodeList mshList = parentNode.ChildNodes;

				foreach(XmlNode msg in mshList)
				{
					try
					{
						String strMsgName = msg.Attributes.GetNamedItem("name").Value;
						String strMsgType = msg.Attributes.GetNamedItem("msgtype").Value;

						msgs.Add(strMsgType, strMsgName);
						msgTypes.Add(strMsgName, strMsgType);
					
						ArrayList tagArr = new ArrayList();
						tagArr.Clear();
						StoreMessageTags(strMsgType, msg, tagArr);
						tagOrder.Add(strMsgType, GetTagArray(tagArr));
						tagArr.Clear();
					}
					catch
					{
					}
				}
			}			
		}//end StoreMessages(...)

		/// <summary>
		/// Action used to store the tags of a message. 
		/// </summary>
		/// <param name="msgType">string, represents the message type.</param>
		/// <param name="node">XmlNode, represents the message node.</param>
		/// <param name="tagArr">ArrayList, represents the Tag array list.</param>
		/// <returns>void</returns>
		private void StoreMessageTags(string msgType, XmlNode node, ArrayList tagArr)
		{
			XmlNodeList childNodeList = node.ChildNodes;
			
			foreach(XmlNode childNode in childNodeList)
			{
				switch (childNode.Name)
				{
					case "field":
						String strFldName = childNode.Attributes.GetNamedItem("name").Value;
						String strFldNum = GetTagNumber(strFldName);
						tagArr.Add(strFldNum);
						break;
					case "group":
						strFldName = childNode.Attributes.GetNamedItem("name").Value;
						strFldNum = GetTagNumber(strFldName);
						tagArr.Add(strFldNum);
						
						ArrayList grpArr = new ArrayList();
						grpArr.Clear();
						StoreGroupTags(msgType + "-" + strFldNum, childNode, grpArr);
						grpTags.Add(msgType + "-" + strFldNum, grpArr.Clone()); //grpArr cloned because it's reused.
						tagOrder.Add(msgType + "-" + strFldNum, GetTagArray(grpArr));
						grpArr.Clear();
						break;
					case "component":
						ComponentElement compElementNode = new ComponentElement(GetComponents, childNode);
						StoreMessageTags(msgType, compElementNode.RealNode, tagArr);
						break;
				}
			}
		}//end StoreMessageTags(...)

		/// <summary>
		/// Action used to store the group tags.
		/// </summary>
		/// <param name="grpKey">string, represents the group key.</param>
		/// <param name="node">XmlNode, represents the group node.</param>
		/// <param name="grpArr">ArrayList, represents the Tag array list.</param>
		/// <returns>void</returns>
		private void StoreGroupTags(string grpKey, XmlNode node, ArrayList grpArr)
		{
			XmlNodeList childNodeList = node.ChildNodes;
			
			foreach(XmlNode childNode in childNodeList)
			{
				switch (childNode.Name)
				{
					case "field":
						String strFldName = childNode.Attributes.GetNamedItem("name").Value;
						String strFldNum = GetTagNumber(strFldName);
						grpArr.Add(strFldNum);
						break;
					case "group":
						strFldName = childNode.Attributes.GetNamedItem("name").Value;
						strFldNum = GetTagNumber(strFldName);
						grpArr.Add(strFldNum);
						
						ArrayList subGrpArr = new ArrayList();
						subGrpArr.Clear();
						StoreGroupTags(grpKey + "-" + strFldNum, childNode, subGrpArr);
						grpTags.Add(grpKey + "-" + strFldNum, subGrpArr.Clone()); //subGrpArr cloned because it's reused
						tagOrder.Add(grpKey + "-" + strFldNum, GetTagArray(subGrpArr));
						subGrpArr.Clear();
						break;
					case "component":
						ComponentElement compElementNode = new ComponentElement(GetComponents, childNode);
						StoreGroupTags(grpKey, compElementNode.RealNode, grpArr);
						break;
				}
			}
		}//end StoreGroupTags(...)

		#endregion  DataDictionary Lookups

		#region XmlNode Navigation
		/// <summary>
		/// Action used to get the FIX header.
		/// </summary>
		/// <returns>XmlNode</returns>
		public XmlNode GetHeader
		{
			get
			{
				XmlNodeList hdrList = xmlDoc.GetElementsByTagName("header");
				
				foreach(XmlNode header in hdrList)
				{
					return header;
				}
				
				return null;
			}
		}//end GetHeader

		/// <summary>
		/// Action used to get the FIX trailer.
		/// </summary>
		/// <returns>XmlNode</returns>
		public XmlNode GetTrailer
		{
			get
			{
				XmlNodeList tlrList = xmlDoc.GetElementsByTagName("trailer");
				
				foreach(XmlNode trailer in tlrList)
				{
					return trailer;
				}
				
				return null;
			}
		}//end GetTrailer

		/// <summary>
		/// Action used to get the FIX components node.
		/// </summary>
		/// <returns>XmlNode</returns>
		public XmlNode GetComponents
		{
			get
			{
				XmlNodeList compList = xmlDoc.GetElementsByTagName("components");
				
				foreach(XmlNode component in compList)
				{
					return component;
				}
				
				return null;
			}
		}//end GetComponents

		/// <summary>
		/// Action used to get a component by name.
		/// </summary>
		/// <param name="compName">string, the component Name</param>
		/// <returns>XmlNode</returns>
		public XmlNode GetComponent(string compName)
		{
			XmlNode compNode = GetComponents;

			if (compNode != null)
			{
				XmlNodeList compList = compNode.SelectNodes("component");
				return GetComponent(compList, compName);
			}
			return null;
		}//end GetComponent(string compName)

		/// <summary>
		/// Action used to retrieve a single component by name from a list of components.
		/// </summary>
		/// <param name="compList">XmlNodeList, the list of components</param>
		/// <param name="compName">string, the component Name</param>
		/// <returns>XmlNode</returns>
		public XmlNode GetComponent(XmlNodeList compList, string compName)
		{
			if (compList != null)
			{
				foreach(XmlNode comp in compList)
				{
					if (compName.Equals(comp.Attributes.GetNamedItem("name").Value))
						return comp;
				}
			}
			return null;
		}//end GetComponent(XmlNodeList compList, string compName)

		#endregion XmlNode Navigation

		#region Tag Lookups

		/// <summary>
		/// Action used to convert a list of tag numbers to an int array.
		/// </summary>
		/// <param name="tagArrList">ArrayList, the tag numbers as strings.</param>
		/// <returns>int[]</returns>
		private int[] GetTagArray(ArrayList tagArrList)
		{
			int[] tagArray = new int[tagArrList.Count];
			int index = 0;

			foreach(string tag in tagArrList)
			{
				tagArray[index] = Convert.ToInt32(tag);
				index++;
			}
			return tagArray;
		}//end GetTagArray(...)

		/// <summary>
		/// Action used to get the tag number of a tag name.
		/// </summary>
		/// <param name="tagName">string, the tag name</param>
		/// <returns>string, the tag number or null if not found</returns>
		public String GetTagNumber(String tagName)
		{
			try
			{
				return tags[tagName].ToString();
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Action used to get the tag name of a tag number.
		/// </summary>
		/// <param name="tagNum">string, the tag number</param>
		/// <returns>string, the tag name or null if not found</returns>
		public String GetTagName(String tagNum)
		{
			try
			{
				return fields[tagNum].ToString();
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Action used to get the type of a tag number.
		/// </summary>
		/// <param name="tagNum">string, the tag number</param>
		/// <returns>TagType, STRING if not found</returns>
		public TagType GetTagType(String tagNum)
		{
			try
			{
				String strType = types[tagNum].ToString();
				TagType tagType = (TagType)Enum.Parse(typeof(TagType), strType);
				return tagType;
			}
			catch
			{
				return TagType.STRING;
			}
		}

		/// <summary>
		/// Action used to get the type of a field by name.
		/// </summary>
		/// <param name="fieldName">string, the field name</param>
		/// <returns>TagType, STRING if not found</returns>
		public TagType GetFieldType(String fieldName)
		{
			try
			{
				String strFldNum = GetTagNumber(fieldName);
				String strType = types[strFldNum].ToString();
				TagType tagType = (TagType)Enum.Parse(typeof(TagType), strType);
				return tagType;
			}
			catch
			{
				return TagType.STRING;
			}
		}

		/// <summary>
		/// Action used to get all tag names.
		/// </summary>
		public ICollection GetTags
		{
			get
			{
				return tags.Keys;
			}
		}

		/// <summary>
		/// Action used to get the first (delimiter) tag of a group.
		/// </summary>
		/// <param name="grpKey">string, the group key</param>
		/// <returns>string, the delimiter tag or null</returns>
		public String GetGroupDelimiter(String grpKey)
		{
			try
			{
				ArrayList grpArr = (ArrayList)grpTags[grpKey];
				if (grpArr != null)
					return grpArr[0].ToString();
			}
			catch
			{
			}
			return null;
		}

		/// <summary>
		/// Action used to get the tags of a group.
		/// </summary>
		/// <param name="grpKey">string, the group key</param>
		/// <returns>ArrayList</returns>
		public ArrayList GetGroupFields(String grpKey)
		{
			return (ArrayList)grpTags[grpKey];
		}

		/// <summary>
		/// Action used to get all group keys.
		/// </summary>
		public ICollection GetGroupKeys
		{
			get
			{
				return grpTags.Keys;
			}
		}

		/// <summary>
		/// Action used to check whether a tag belongs to a group.
		/// </summary>
		/// <param name="tag">int, the tag number</param>
		/// <param name="grpKey">string, the group key</param>
		/// <returns>bool</returns>
		public bool TagBelongsToGroup(int tag, String grpKey)
		{
			try
			{
				ArrayList grpArr = (ArrayList)grpTags[grpKey];
				return grpArr.Contains(tag.ToString());
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Action used to check whether a tag number is a header field.
		/// </summary>
		public bool IsHeaderField(int tag)
		{
			try
			{
				return hdr.ContainsValue(tag.ToString());
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Action used to check whether a tag name is a header field.
		/// </summary>
		public bool IsHeaderField(String tagName)
		{
			try
			{
				return hdr.ContainsKey(tagName);
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Action used to check whether a tag number is a trailer field.
		/// </summary>
		public bool IsTrailerField(int tag)
		{
			try
			{
				return tlr.ContainsValue(tag.ToString());
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Action used to check whether a tag name is a trailer field.
		/// </summary>
		public bool IsTrailerField(String tagName)
		{
			try
			{
				return tlr.ContainsKey(tagName);
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Action used to get the description of a tag value.
		/// </summary>
		/// <param name="tagName">string, the tag name</param>
		/// <param name="tagValue">string, the tag value</param>
		/// <returns>string, value=description if found, else the value</returns>
		public String GetValueDescription(String tagName, String tagValue)
		{
			if (vals.ContainsKey(tagName + ":" + tagValue))
			{
				String strDesc = tagValue + "=" + vals[tagName + ":" + tagValue];
				return strDesc;
			}
			return tagValue;
		}

		/// <summary>
		/// Action used to get the tag order for a header, trailer, message or group key.
		/// </summary>
		/// <param name="key">string, the key</param>
		/// <returns>int[] or null</returns>
		public int[] GetTagOrder(String key)
		{
			try
			{
				return (int[])tagOrder[key];
			}
			catch
			{
				return null;
			}
		}

		#endregion Tag Lookups

		#region Message Lookups

		/// <summary>
		/// Action used to get the message name of a message type.
		/// </summary>
		public String GetMessage(object item)
		{
			try
			{
				return msgs[item].ToString();
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Action used to get the message type of a message name.
		/// </summary>
		public String GetMessageType(object item)
		{
			try
			{
				return msgTypes[item].ToString();
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Action used to get a message node by name.
		/// </summary>
		/// <param name="name">string, the message name</param>
		/// <returns>XmlNode</returns>
		public XmlNode GetMessageNode(String name)
		{
			XmlNode msgsNode = GetMessagesParent;
			XmlNodeList msgList = msgsNode.SelectNodes("message");

			foreach(XmlNode msg in msgList)
			{
				XmlNode att = msg.Attributes.GetNamedItem("name");
				if (att != null && name.Equals(att.Value))
					return msg;
			}
			return null;
		}

		/// <summary>
		/// Action used to get the messages node.
		/// </summary>
		public XmlNode GetMessagesParent
		{
			get
			{
				XmlNodeList msgsList = xmlDoc.GetElementsByTagName("messages");

				foreach(XmlNode msgsNode in msgsList)
				{
					return msgsNode;
				}

				return null;
			}
		}

		/// <summary>
		/// Action used to get all message names.
		/// </summary>
		public ICollection GetMessages
		{
			get
			{
				return msgs.Values;
			}
		}

		/// <summary>
		/// Action used to get all message types.
		/// </summary>
		public ICollection GetMessageTypes
		{
			get
			{
				return msgs.Keys;
			}
		}

		/// <summary>
		/// Action used to get the FIX version of the dictionary.
		/// </summary>
		public String GetVersion
		{
			get
			{
				XmlNodeList fixList = xmlDoc.GetElementsByTagName("fix");

				foreach(XmlNode fix in fixList)
				{
					FixVersionElement versionElement = new FixVersionElement(fix);
					return versionElement.BeginString;
				}

				return null;
			}
		}

		#endregion Message Lookups

		/// <summary>
		/// Action used to get the spreadsheet cell format of a field.
		/// </summary>
		/// <param name="fieldName">string, the field name</param>
		/// <returns>string, the format</returns>
		public String GetExcelFormat(String fieldName)
		{
			String format = "@";

			try
			{
				switch (GetFieldType(fieldName))
				{
					case TagType.AMT:
						format = String.Empty;
						break;
					case TagType.BOOLEAN:
						format = "@";
						break;
					case TagType.CHAR:
						format = "@";
						break;
					case TagType.COUNTRY:
						format = "@";
						break;
					case TagType.CURRENCY:
						format = "@";
						break;
					case TagType.DATA:
						format = "@";
						break;
					case TagType.DAYOFMONTH:
						format = String.Empty;
						break;
					case TagType.EXCHANGE:
						format = "@";
						break;
					case TagType.FLOAT:
						format = String.Empty;
						break;
					case TagType.INT:
						format = String.Empty;
						break;
					case TagType.LENGTH:
						format = String.Empty;
						break;
					case TagType.LOCALMKTDATE:
						format = "@";
						break;
					case TagType.MONTHYEAR:
						format = "@";
						break;
					case TagType.MULTIPLEVALUESTRING:
						format = "@";
						break;
					case TagType.NUMINGROUP:
						format = String.Empty;
						break;
					case TagType.PERCENTAGE:
						format = String.Empty;
						break;
					case TagType.PRICE:
						format = String.Empty;
						break;
					case TagType.PRICEOFFSET:
						format = String.Empty;
						break;
					case TagType.QTY:
						format = String.Empty;
						break;
					case TagType.SEQNUM:
						format = String.Empty;
						break;
					case TagType.STRING:
						format = "@";
						break;
					case TagType.TAGNUM:
						format = String.Empty;
						break;
					case TagType.DATE:
						format = "yyyyMMdd";
						break;
					case TagType.TIME:
						format = "yyyyMMdd-HH:mm:ss";
						break;
					case TagType.UTCDATE:
						format = "yyyyMMdd";
						break;
					case TagType.UTCDATEONLY:
						format = "yyyyMMdd";
						break;
					case TagType.UTCTIMEONLY:
						format = "HH:mm:ss";
						break;
					case TagType.UTCTIMESTAMP:
						format = "yyyyMMdd-HH:mm:ss";
						break;
					default:
						format = "@";
						break;
				}
			}
			catch
			{
			}
			return format;
		}//end GetExcelFormat(...)
	}
}
