using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace QuickFix
{
	/// <summary>
	/// Represents the general properties of a session manager. Extrapolates
	/// this information from an xml node element which is passed to the constructor
	/// upon its instantiation.
	/// </summary>
	public class GeneralProperties
	{
		private XmlNode generalNode;

		private string beginString;
		private string dataDictionary;
		private string fileStore;
		private string workbook;
		private bool enableFiltering;
		private bool autoParsing;
		private Logger.LogLevel loggingLevel;

		private int httpAcceptPort;
		
		public GeneralProperties()
		{
			initialiseComponent();
		}

		public GeneralProperties(XmlNode node)
		{
			generalNode = node;

			initialiseComponent();
		}

		private void initialiseComponent()
		{
			setDefaultValues();

			getParameterElements();
		}

		/// <summary>
		/// Sets the default parameters.
		/// These should be over-ridden by the XML file or modification via
		/// the GeneralProperties class itself.
		/// </summary>
		private void setDefaultValues()
		{
			autoParsing = true;
			enableFiltering = true;
			loggingLevel = Logger.LogLevel.Full;

			httpAcceptPort = 0;
		}

		/// <summary>
		/// Assigns the child nodes of the parent general element to the appropriate
		/// properties.
		/// These should override any defaults which are defined by the setDefaultValues
		/// methods, since for example, a LoadGenerator has a different http port etc.
		/// </summary>
		private void getParameterElements()
		{
			if(generalNode == null)
				return;

			XmlNodeList parameterNodes = generalNode.SelectNodes("parameter");

			foreach(XmlNode parameterNode in parameterNodes)
			{
				ParameterElement p = new ParameterElement(parameterNode);

				switch(p.Name)
				{
					case ParameterElement.ParameterName.BeginString: {beginString = p.Value; break;}
					case ParameterElement.ParameterName.Workbook: {workbook = p.Value; break;}
					case ParameterElement.ParameterName.FileStore: {fileStore = p.Value; break;}
					case ParameterElement.ParameterName.DataDictionary: {dataDictionary = p.Value; break;}
					case ParameterElement.ParameterName.EnableFiltering:
					{
						if(p.Value.Equals("Y"))
							enableFiltering = true;
						else
							enableFiltering = false;
						break;
					}
					case ParameterElement.ParameterName.AutoParsing:
					{
						if(p.Value.Equals("Y"))
							autoParsing = true;
						else
							autoParsing = false;
						break;
					}					
					case ParameterElement.ParameterName.LoggingLevel:
					{
						loggingLevel = (Logger.LogLevel)Enum.Parse(typeof(Logger.LogLevel), p.Value);
						break;						
					}					
					case ParameterElement.ParameterName.HttpAcceptPort: {httpAcceptPort = Convert.ToInt32(p.Value); break;}
				}
			}
		}

		/// <summary>
		/// Finds the parameter element which has the associated ParameterType. Returns null
		/// if the ParameterType cannot be found within the parameter child nodes.
		/// </summary>
		/// <param name="pt"></param>
		/// <returns></returns>
		private ParameterElement GetParameter(ParameterElement.ParameterName pt)
		{
			XmlNodeList parameterNodes = generalNode.SelectNodes("parameter");

			foreach(XmlNode parameterNode in parameterNodes)
			{
				ParameterElement p = new ParameterElement(parameterNode);

				if(p.Name == pt)
					return p;
			}

			return null;
		}

		/// <summary>
		/// Finds the parameter with the associated name, ParameterName. If it can't be
		/// found and the value does not equal string.Empty, then a new parameter is
		/// is instatiated as a child element of the general node element. The InsertBeforeSiblingNode
		/// method is passed null as an argument, since the parameter children of general
		/// don't have any other element types as siblings and therefore are appended to
		/// the end all of its children elements. If the parameter is found it simply has its
		/// value modified.
		/// </summary>
		/// <param name="pt"></param>
		/// <param name="valStr"></param>
		private void SetParameter(ParameterElement.ParameterName pt, string valStr)
		{
			ParameterElement p = GetParameter(pt);
			
			if(p == null)
			{
				if(!valStr.Equals(string.Empty))
				{
					p = new ParameterElement(generalNode, pt, valStr);
					p.InsertBeforeSiblingNode(null);
				}
			}
			else
			{
				if(valStr.Equals(string.Empty))
					p.RemoveNode();
				else
					p.Value = valStr;
			}			
		}

		// properties

		public string BeginString
		{
			get{return beginString;}
			set
			{
				try
				{
					beginString = value;

					SetParameter(ParameterElement.ParameterName.BeginString, value);
				}
				catch{}
			}
		}
		public string DataDictionary
		{
			get{return dataDictionary;}
			set
			{
				try
				{
					dataDictionary = value;

					SetParameter(ParameterElement.ParameterName.DataDictionary, value);
				}
				catch{}
			}
		}
		public string FileStore
		{
			get {return fileStore;}
			set
			{
				try
				{
					fileStore = value;

					SetParameter(ParameterElement.ParameterName.FileStore, value);
				}
				catch{}
			}
		}
		public string Workbook
		{
			get {return workbook == null ? string.Empty : workbook;}
			set{
				
				try
				{
					workbook = value;

					SetParameter(ParameterElement.ParameterName.Workbook, value);
				}
				catch{}
			}
		}
		public bool EnableFiltering
		{
			get{return enableFiltering;}
			set
			{
				try
				{
					enableFiltering = value;

					string txt;

					if(enableFiltering)
						txt = "Y";
					else
						txt = "N";

					SetParameter(ParameterElement.ParameterName.EnableFiltering, txt);
				}
				catch{}
			}
		}
		public bool AutoParsing
		{
			get{return autoParsing;}
			set
			{
				try
				{
					autoParsing = value;

					string txt;

					if(autoParsing)
						txt = "Y";
					else
						txt = "N";

					SetParameter(ParameterElement.ParameterName.AutoParsing, txt);
				}
				catch{}
			}
		}
		public Logger.LogLevel LoggingLevel
		{
			get{return loggingLevel;}
			set
			{
				try
				{
					loggingLevel = value;

					string txt = Enum.GetName(typeof(Logger.LogLevel), loggingLevel);

					SetParameter(ParameterElement.ParameterName.LoggingLevel, txt);
				}
				catch{}
			}
		}
		public int HttpAcceptPort
		{
			get{return httpAcceptPort;}
			set
			{
				try
				{
					httpAcceptPort = value;

					string valStr = value.ToString();

					SetParameter(ParameterElement.ParameterName.HttpAcceptPort, valStr);

				}
				catch{}
			}
		}
	}
}
