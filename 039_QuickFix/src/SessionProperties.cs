/*
 * Holds one session's configuration, reading it from the parameter children of a session XML
 * element and writing each change back into that element. Construction first sets defaults and
 * then overrides them from each parameter node. It then resolves the field and data dictionaries
 * through the shared FieldDictionaries, falling back to the general data dictionary when the
 * session names none. General values such as the file store, HTTP port and fallback begin string
 * come from the last general node under the session element's grandparent. Setters update the
 * field first and then the XML, and changing the begin string or a comp ID also renames the
 * session element. createSettingsFile turns the resolved values into a [DEFAULT] and [SESSION]
 * settings file, and the sequence number properties talk to the live session registered under the
 * same ID.
 */
using System;
using System.Xml;
using System.IO;

using Microsoft.Web.Services.Security.X509;
 
namespace QuickFix
{
	/// <summary>
	/// This class holds all of the properties of a session
	/// </summary>
	public class SessionProperties
	{
		/// <summary>
		/// Any is the default for both ends of the schedule, and createSettingsFile writes StartDay
		/// and EndDay only when neither is Any. Values are parsed from the XML with Enum.Parse, so
		/// they must match these names exactly, such as Monday.
		/// </summary>
		public enum Day {Any, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, Sunday}

		/// <summary>
		/// The lowercase names are written verbatim, through Enum.GetName or ToString, into the XML
		/// and the ConnectionType line of the settings file, and parsing expects the same spelling.
		/// </summary>
		public enum SocketConnectionType {initiator, acceptor}

		/// <summary>
		/// Shared dictionary cache; dictionaries are looked up here by path and added to it when a
		/// session names one not yet loaded.
		/// </summary>
		private FieldDictionaries fds;
		private string beginString;

		// socket connection type (initiator or acceptor)
		private SocketConnectionType connectionType;
		/// <summary>
		/// Session-level data dictionary path; empty means the general data dictionary is used
		/// instead.
		/// </summary>
		private string dataDictionary;
		private string emxCertificateName;
		/// <summary>
		/// The certificate whose name equals emxCertificateName; it stays null until a match is
		/// found and keeps its last match if a later name finds none.
		/// </summary>
		private X509Certificate emxCertificate;

		// start and end day and time
		private Day startDay;
		private Day endDay;
		/// <summary>
		/// Start and end times are kept as raw strings with no format check and are written
		/// unchanged to the XML and to the settings file.
		/// </summary>
		private string startTime;
		private string endTime;

		// heartbeat interval
		private int heartBtInt;
		// the length of time, in seconds, to wait for a logon response before disconnecting
		private int logonTimeout;
		// maximum latency
		private int maxLatency;
		// reconnect interval
		private int reconnectInterval;
		// resend possible-dups messages if the resend request truncates the range
		private bool resendPossDups;
		// reject undefined fields (user defined fields)
		private bool rejectUndefinedFields;
		// reset sequence numbers on disconnect
		private bool resetOnDisconnect;
		// reset sequence numbers on logout
		private bool resetOnLogout;
		// identifies the session
		private string senderCompID;
		// the port number to listen if acting like a server
		private int socketAcceptPort;
		// the host name to connect to if acting like a client
		private string socketConnectHost;
		// enable the SO_REUSEADDR socket option
		private bool socketReuseAddress;
		// disable Nagles algorithm
		private bool socketNodelay;
		// identifies the target of the session
		private string targetCompID;

		/// <summary>
		/// The session XML element that is both the source of every parameter and the target of
		/// every setter's write.
		/// </summary>
		SessionElement sessionElement;

		/// <summary>
		/// Field and data dictionaries resolved for this session, either from its own
		/// DataDictionary path or from the general one.
		/// </summary>
		FieldDictionary fieldDict;
		DataDictionary datadict;

		/// <summary>
		/// General properties; only the SessionElement constructor assigns this, and every property
		/// that falls back to general values reads it.
		/// </summary>
		GeneralProperties gp;

		/// <summary>
		/// The current user's "My" certificate store, searched whenever EMXCertificateName is set.
		/// </summary>
		X509CertificateStore store;

		// tag lists
		private string logonTags;
		/// <summary>
		/// Each list is held as the raw parameter string, empty by default; this class stores and
		/// persists the lists but never parses them.
		/// </summary>
		private string resendRequestTags;
		private string sequenceResetTags;
		private string heartbeatTags;
		private string testRequestTags;
		private string logoutTags;
		private string rejectTags;

		private string monitorFileName;

		private string archivePath;

		/// <summary>
		/// Builds a new session element under parent from the three identifiers and then loads its
		/// parameters; unlike the other constructor, this one leaves gp unassigned.
		/// </summary>
		public SessionProperties(XmlNode parent, string beginString, string senderCompID, string targetCompID, FieldDictionaries fds)
		{
			this.fds = fds;
			sessionElement = new SessionElement(parent, beginString, senderCompID, targetCompID);
			initialiseComponent();
		}

		/// <summary>
		/// Wraps an existing session element. gp is loaded before initialiseComponent runs because
		/// the dictionary fallback there reads GeneralDataDictionary, which comes from gp.
		/// </summary>
		public SessionProperties(SessionElement se, FieldDictionaries fds)
		{
			this.fds = fds;
			sessionElement = se;
			//get the general properties
			gp = getGeneralProperties();
			initialiseComponent();
		}

		/// <summary>
		/// Returns the last general node among the children of the session element's grandparent,
		/// so when several exist the later one wins. No node, or any exception such as a missing
		/// parent, yields null.
		/// </summary>
		private GeneralProperties getGeneralProperties()
		{
			try
			{
				XmlNode root = sessionElement.Node.ParentNode.ParentNode;
				XmlNodeList nodes = root.SelectNodes("general");
				XmlNode lastNode = null;
				foreach(XmlNode node in nodes)
				{
					lastNode = node;
				}
				if(lastNode != null)
				{
					return new GeneralProperties(lastNode);
				}
			}
			catch
			{
			}
			return null;
		}

		/// <summary>
		/// beginString, senderCompID, targetCompID, maxLatency and connectionType are not touched
		/// here. They stay null, 0 and initiator (the first enum member) unless a parameter sets
		/// them.
		/// </summary>
		private void setDefaultValues()
		{
			dataDictionary = string.Empty;
			socketConnectHost = string.Empty;
			startTime = "00:00:01";
			endTime = "23:59:00";
			startDay = Day.Any;
			endDay = Day.Any;
			emxCertificateName = "N/A";
			emxCertificate = null;
			resendPossDups = true;
			rejectUndefinedFields = true;
			resetOnDisconnect = false;
			resetOnLogout = false;
			socketReuseAddress = false;
			socketNodelay = false;
			heartBtInt = 30;
			logonTimeout = 10;
			reconnectInterval = 30;
			socketAcceptPort = 10000;
			logonTags = string.Empty;
			logoutTags = string.Empty;
			heartbeatTags = string.Empty;
			testRequestTags = string.Empty;
			sequenceResetTags = string.Empty;
			resendRequestTags = string.Empty;
			rejectTags = string.Empty;
			monitorFileName = string.Empty;
			archivePath = string.Empty;
		}

		/// <summary>
		/// Walks every parameter child in document order and copies its value into the matching
		/// field. If a name appears twice the last one wins, and names with no case here are
		/// ignored. Nothing is caught, so a non-numeric integer or an unknown day name escapes from
		/// the constructor.
		/// </summary>
		private void getParameterElements()
		{
			XmlNodeList parameterList = sessionElement.Node.SelectNodes("parameter");
			ParameterElement p;
			foreach(XmlNode node in parameterList)
			{
				p = new ParameterElement(node);
				switch(p.Name)
				{
					case ParameterElement.ParameterName.BeginString:
						beginString = p.Value;
						break;
					case ParameterElement.ParameterName.SenderCompID:
						senderCompID = p.Value;
						break;
					case ParameterElement.ParameterName.TargetCompID:
						targetCompID = p.Value;
						break;
					case ParameterElement.ParameterName.DataDictionary:
						dataDictionary = p.Value;
						break;
					case ParameterElement.ParameterName.EMXCertificate:
						// Goes through the property setter, which also writes the value back to
						// the XML and searches the certificate store, so store must already be
						// assigned when this runs.
						EMXCertificateName = p.Value;
						break;
					case ParameterElement.ParameterName.StartTime:
						startTime = p.Value;
						break;
					case ParameterElement.ParameterName.StartDay:
						// Enum.Parse is case-sensitive here, so "monday" throws while "Monday"
						// parses.
						startDay = (Day)Enum.Parse(typeof(Day), p.Value);
						break;
					case ParameterElement.ParameterName.EndTime:
						endTime = p.Value;
						break;
					case ParameterElement.ParameterName.EndDay:
						endDay = (Day)Enum.Parse(typeof(Day), p.Value);
						break;
					case ParameterElement.ParameterName.HeartBtInt:
						// Convert.ToInt32 accepts a sign and surrounding whitespace, so " 30 "
						// gives 30, but "30s" throws a FormatException.
						heartBtInt = Convert.ToInt32(p.Value);
						break;
					case ParameterElement.ParameterName.LogonTimeout:
						logonTimeout = Convert.ToInt32(p.Value);
						break;
					case ParameterElement.ParameterName.MaxLatency:
						maxLatency = Convert.ToInt32(p.Value);
						break;
					case ParameterElement.ParameterName.ReconnectInterval:
						reconnectInterval = Convert.ToInt32(p.Value);
						break;
					case ParameterElement.ParameterName.ResendPossDups:
						// Only the exact string Y gives true; y, Yes and N all give false. The
						// same rule holds for every flag below.
						if(p.Value.Equals("Y"))
						{
							resendPossDups = true;
						}
						else
						{
							resendPossDups = false;
						}
						break;
					case ParameterElement.ParameterName.RejectUndefinedFields:
						if(p.Value.Equals("Y"))
						{
							rejectUndefinedFields = true;
						}
						else
						{
							rejectUndefinedFields = false;
						}
						break;
					case ParameterElement.ParameterName.ResetOnDisconnect:
						if(p.Value.Equals("Y"))
						{
							resetOnDisconnect = true;
						}
						else
						{
							resetOnDisconnect = false;
						}
						break;
					case ParameterElement.ParameterName.ResetOnLogout:
						if(p.Value.Equals("Y"))
						{
							resetOnLogout = true;
						}
						else
						{
							resetOnLogout = false;
						}
						break;
					case ParameterElement.ParameterName.SocketAcceptPort:
						socketAcceptPort = Convert.ToInt32(p.Value);
						break;
					case ParameterElement.ParameterName.SocketConnectHost:
						socketConnectHost = p.Value;
						break;
					case ParameterElement.ParameterName.LogonTags:
						logonTags = p.Value;
						break;
					case ParameterElement.ParameterName.LogoutTags:
						logoutTags = p.Value;
						break;
					case ParameterElement.ParameterName.ResendRequestTags:
						resendRequestTags = p.Value;
						break;
					case ParameterElement.ParameterName.SequenceResetTags:
						sequenceResetTags = p.Value;
						break;
					case ParameterElement.ParameterName.TestRequestTags:
						testRequestTags = p.Value;
						break;
					case ParameterElement.ParameterName.HeartbeatTags:
						heartbeatTags = p.Value;
						break;
					case ParameterElement.ParameterName.RejectTags:
						rejectTags = p.Value;
						break;
					case ParameterElement.ParameterName.SocketReuseAddress:
						if(p.Value.Equals("Y"))
						{
							socketReuseAddress = true;
						}
						else
						{
							socketReuseAddress = false;
						}
						break;
					case ParameterElement.ParameterName.SocketNodelay:
						if(p.Value.Equals("Y"))
						{
							socketNodelay = true;
						}
						else
						{
							socketNodelay = false;
						}
						break;
					case ParameterElement.ParameterName.ConnectionType:
						// Same exact-name rule as the day fields: only initiator or acceptor, in
						// lowercase, parse.
						connectionType = (SocketConnectionType)Enum.Parse(typeof(SocketConnectionType),p.Value);
						break;
					case ParameterElement.ParameterName.MonitorFileName:
						monitorFileName = p.Value;
						break;
					case ParameterElement.ParameterName.Archive:
						archivePath = p.Value;
						break;
				}
			} // end foreach
		}

		/// <summary>
		/// Order matters. store must exist before parameters are read because the EMXCertificate
		/// parameter triggers a certificate search, and defaults must come first so that XML values
		/// override them.
		/// </summary>
		private void initialiseComponent()
		{
			store = X509CertificateStore.CurrentUserStore("My");
			// set to default values
			setDefaultValues();
			getParameterElements();
			// No session-level dictionary: both dictionaries come from the general path, and
			// unlike the branch below, a general dictionary missing from fds is not added.
			if((dataDictionary == null)||dataDictionary.Equals(string.Empty))
			{
				fieldDict = fds.getDictionary(GeneralDataDictionary);
				datadict = fds.getDataDictionary(GeneralDataDictionary);
			}
			else
			{
				// A session path not yet in fds is added and then looked up again, so the first
				// use of a new path loads it.
				fieldDict = fds.getDictionary(this.DataDictionary);
				// if the fieldDict is null, add it to the list of dictionaries
				if(fieldDict == null)
				{
					fds.addDictionary(this.DataDictionary);
					fieldDict = fds.getDictionary(this.DataDictionary);
				}
				datadict = fds.getDataDictionary(this.DataDictionary);
			}
		}

		/// <summary>
		/// Get the ParameterElement with name pt 
		/// </summary>
		/// <param name="pt"></param>
		/// <returns>
		///  null - if the node doesn't exist
		/// </returns>
		private ParameterElement GetParameter(ParameterElement.ParameterName pt)
		{
			// Builds a ParameterElement for each parameter child until a name matches, so the
			// first match in document order is returned; with duplicates, this differs from
			// getParameterElements, where the last one wins.
			XmlNodeList	nList = sessionElement.Node.SelectNodes("parameter");
			ParameterElement p;
			foreach(XmlNode node in nList)
			{
				p = new ParameterElement(node);
				if(p.Name == pt)
				{
					return p;
				}
			}
			return null;
		}

		/// <summary>
		/// Change the value in the parameter or create a new parameter with pt and 
		/// valStr.  If valStr == "" remove the parameter
		/// </summary>
		/// <param name="pt"></param>
		/// <param name="valStr"></param>
		private void SetParameter(ParameterElement.ParameterName pt, string valStr)
		{
			// Only the first node with this name is changed or removed. Example: clearing
			// LogonTags when no node exists does nothing, and giving it a value when a node exists
			// only updates that node. A null valStr throws from Equals, and every caller's catch
			// swallows that exception.
			ParameterElement e = GetParameter(pt);
			if(e == null)
			{
				if(!valStr.Equals(string.Empty))
				{
					e = new ParameterElement(sessionElement.Node, pt, valStr);
					e.InsertBeforeSiblingNode(null);
				}
			}
			else
			{
				if(!valStr.Equals(string.Empty))
				{
					e.Value = valStr;
				}
				else
				{
					e.RemoveNode();
				}
			}
		}

		/// <summary>
		/// Always true; the settings file likewise always writes UseDataDictionary=Y.
		/// </summary>
		public bool UseDataDictionary
		{
			get{return true;}
		}


		/// <summary>
		/// The general beginstring
		/// </summary>
		public string GeneralBeginString
		{
			// These general values read gp directly, with no session-level override, so they need
			// gp to be set.
			get{return gp.BeginString;}
		}

		/// <summary>
		/// The general data dictionary
		/// </summary>
		public string GeneralDataDictionary
		{
			get{return gp.DataDictionary;}
		}

		/// <summary>
		/// The file store path
		/// </summary>
		public string FileStorePath
		{
			get{return gp.FileStore;}
		}

		public string FileLogPath
		{
			// Example: a general file store of C:\fix gives C:\fix\log on Windows, where
			// DirectorySeparatorChar is a backslash.
			get{return gp.FileStore + Path.DirectorySeparatorChar + "log";}
		}
		
		public string SettingsFilePath
		{
			// This is the same path createSettingsFile writes to. Name comes from the session
			// element, so the path changes whenever the begin string or a comp ID is set.
			get{return FileStorePath + Path.DirectorySeparatorChar + Name + ".settings";}
		}

		/// <summary>
		/// The port to listen on for webservice connections
		/// </summary>
		public int HttpAcceptPort
		{
			get{return gp.HttpAcceptPort;}
		}

		/// <summary>
		/// Called BeginString in the file
		/// </summary>
		public string BeginString
		{
			get
			{
				// A null or empty session-level value falls back to the general begin string, so
				// clearing the session value restores the general one.
				if(beginString == null)
				{
					return gp.BeginString;
				}
				else
				{
					if(beginString.Equals(string.Empty))
					{
						return gp.BeginString;
					}
					else
					{
						return beginString;
					}
				}
			}
			// Stores the raw value and writes the parameter, or removes it when the value is
			// empty. It then renames the session element using the resolved BeginString, so an
			// empty value names the session after the general begin string.
			set
			{
				try
				{
					beginString = value;
					SetParameter(ParameterElement.ParameterName.BeginString, value);
					SetName();
				}
				catch{}
			}
		}
		
		/// <summary>
		/// Raw session-level value with no fallback to the general one, so it may be null or empty.
		/// </summary>
		public string SpecialBeginString
		{
			get{return beginString;}
		}
		public string LogonTags
		{
			get{return logonTags;}
			// As in every setter below, the field is assigned before the XML write and any
			// exception is swallowed, so a failed write leaves the field changed but the XML
			// untouched.
			set
			{
				try
				{
					logonTags = value;
					SetParameter(ParameterElement.ParameterName.LogonTags, value);
				}
				catch{}
			}
		}

		public string LogoutTags
		{
			get{return logoutTags;}
			set
			{
				try
				{
					logoutTags = value;
					SetParameter(ParameterElement.ParameterName.LogoutTags, value);
				}
				catch{}
			}
		}

		public string ResendRequestTags
		{
			get{return resendRequestTags;}
			set
			{
				try
				{
					resendRequestTags = value;
					SetParameter(ParameterElement.ParameterName.ResendRequestTags, value);
				}
				catch{}
			}
		}

		public string SequenceResetTags
		{
			get{return sequenceResetTags;}
			set
			{
				try
				{
					sequenceResetTags = value;
					SetParameter(ParameterElement.ParameterName.SequenceResetTags, value);
				}
				catch{}
			}
		}

		public string TestRequestTags
		{
			get{return testRequestTags;}
			set
			{
				try
				{
					testRequestTags = value;
					SetParameter(ParameterElement.ParameterName.TestRequestTags, value);
				}
				catch{}
			}
		}

		public string HeartbeatTags
		{
			get{return heartbeatTags;}
			set
			{
				try
				{
					heartbeatTags = value;
					SetParameter(ParameterElement.ParameterName.HeartbeatTags, value);
				}
				catch{}
			}
		}

		public string RejectTags
		{
			get{return rejectTags;}
			set
			{
				try
				{
					rejectTags = value;
					SetParameter(ParameterElement.ParameterName.RejectTags, value);
				}
				catch{}
			}
		}

		/// <summary>
		/// Checklatency
		/// </summary>
		public bool CheckLatency
		{
			get
			{
				// A maxLatency of 0, which it has when no parameter sets it, or any negative value
				// turns the check off; a value of 120 turns it on.
				if(maxLatency > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Path to the data dictionary file
		/// </summary>
		public string DataDictionary
		{
			get{return dataDictionary;}
			// A non-empty path loads or adds that dictionary and then sets BeginString to the
			// dictionary's version, which also rewrites the BeginString parameter and renames the
			// session. An empty path clears BeginString so the general begin string applies, but
			// leaves fieldDict and datadict as they were.
			set
			{
				try
				{
					dataDictionary = value;
					SetParameter(ParameterElement.ParameterName.DataDictionary, value);
					if(!dataDictionary.Equals(string.Empty))
					{
						// Same load-or-add steps as the session branch of initialiseComponent.
						fieldDict = fds.getDictionary(dataDictionary);
						if(fieldDict == null)
						{
							fds.addDictionary(dataDictionary);
							fieldDict = fds.getDictionary(dataDictionary);
						}
						datadict = fds.getDataDictionary(dataDictionary);
						BeginString = fieldDict.GetVersion;
					}
					else
					{
						BeginString = string.Empty;
					}
				}
				catch{}
			}
		}

		/// <summary>
		/// Get the field dictionary
		/// </summary>
		public FieldDictionary Dictionary
		{
			get
			{
				return fieldDict;
			}
		}

		/// <summary>
		/// Get the data dictionary
		/// </summary>
		public DataDictionary DataDict
		{
			get
			{
				return datadict;
			}
		}
		
		/// <summary>
		/// Get general datadict
		/// </summary>
		public DataDictionary GeneralDataDict
		{
			// Looked up on every call rather than cached, so it reflects whatever fds holds at
			// that moment.
			get{return fds.getDataDictionary(GeneralDataDictionary);}
		}

		/// <summary>
		/// EMX Certificate
		/// </summary>
		public string EMXCertificateName
		{
			get{return emxCertificateName;}
			// Writes the name to the XML, then opens the store for reading and takes the first
			// certificate whose GetName() equals the name exactly. If none matches, emxCertificate
			// keeps its previous value.
			set
			{
				try
				{
					emxCertificateName = value;
					SetParameter(ParameterElement.ParameterName.EMXCertificate, value);
					store.OpenRead();
					foreach(X509Certificate c in store.Certificates)
					{
						if(c.GetName().Equals(emxCertificateName))
						{
							emxCertificate = c;
							break;
						}
					}
					store.Close();
				}
				catch{}
			}
		}

		/// <summary>
		/// Get the certificate
		/// </summary>
		public X509Certificate EMXCertificate
		{
			get{return emxCertificate;}
		}

		/// <summary>
		/// Start Time
		/// </summary>
		public string StartTime
		{
			get {return startTime;}
			set
			{
				try
				{
					startTime = value;
					SetParameter(ParameterElement.ParameterName.StartTime, value);
				}
				catch{}
			}
		}

		/// <summary>
		/// Start Day
		/// </summary>
		public Day StartDay
		{
			get {return startDay;}
			set
			{
				try
				{
					startDay = value;
					// Stored in the XML as the enum name, such as Friday, which
					// getParameterElements parses back.
					string str = Enum.GetName(typeof(Day), startDay);
					SetParameter(ParameterElement.ParameterName.StartDay, str);
				}
				catch{}
			}
		}

		/// <summary>
		/// End Time 
		/// </summary>
		public string EndTime
		{
			get {return endTime;}
			set 
			{
				try
				{
					endTime = value;
					SetParameter(ParameterElement.ParameterName.EndTime, value);
				}
				catch{}
			}
		}

		/// <summary>
		/// End day
		/// </summary>
		public Day EndDay
		{
			get {return endDay;}
			set
			{
				try
				{
					endDay = value;
					string str = Enum.GetName(typeof(Day), endDay);
					SetParameter(ParameterElement.ParameterName.EndDay, str);
				}
				catch{}
			}
		}

		/// <summary>
		/// Heart beat interval
		/// </summary>
		public int HeartBtInt
		{
			get {return heartBtInt;}
			set
			{
				try
				{
					heartBtInt = value;
					// Stored as decimal text, so 30 becomes "30"; the number is not range-checked,
					// and the other integer setters below behave the same way.
					string str = value.ToString();
					SetParameter(ParameterElement.ParameterName.HeartBtInt, str);
				}
				catch{}
			}
		}

		/// <summary>
		/// Logon timeout
		/// </summary>
		public int LogonTimeout
		{
			get {return logonTimeout;}
			set
			{
				try
				{
					logonTimeout = value;
					string str = value.ToString();
					SetParameter(ParameterElement.ParameterName.LogonTimeout, str);
				}
				catch{}
			}
		}
		/// <summary>
		/// Maximum latency
		/// </summary>
		public int MaxLatency
		{
			get {return maxLatency;}
			set
			{
				try
				{
					maxLatency = value;
					string str = value.ToString();
					SetParameter(ParameterElement.ParameterName.MaxLatency, str);
				}
				catch{}
			}
		}

		/// <summary>
		/// reconnect interval
		/// </summary>
		public int ReconnectInterval
		{
			get {return reconnectInterval;}
			set
			{
				try
				{
					reconnectInterval = value;
					string str = value.ToString();
					SetParameter(ParameterElement.ParameterName.ReconnectInterval, str);
				}
				catch{}
			}
		}

		/// <summary>
		/// resend possable dups if resend request truncates
		/// </summary>
		public bool ResendPossDups
		{
			get {return resendPossDups;}
			set
			{
				try
				{
					resendPossDups = value;
					string str;
					// Written as Y or N, matching the exact-Y test used when parsing; the other
					// flag setters follow the same pattern.
					if(resendPossDups)
					{
						str = "Y";
					}
					else
					{
						str = "N";
					}
					SetParameter(ParameterElement.ParameterName.ResendPossDups, str);
				}
				catch{}
			}
		}

		/// <summary>
		/// Reject undefined fields, user defined fields
		/// </summary>
		public bool RejectUndefinedFields
		{
			get {return rejectUndefinedFields;}
			set
			{
				try
				{
					rejectUndefinedFields = value;
					string str;
					if(rejectUndefinedFields)
					{
						str = "Y";
					}
					else
					{
						str = "N";
					}
					SetParameter(ParameterElement.ParameterName.RejectUndefinedFields, str);
				}
				catch{}
			}
		}

		/// <summary>
		/// Reset sequence numbers on disconnect
		/// </summary>
		public bool ResetOnDisconnect
		{
			get {return resetOnDisconnect;}
			set
			{
				try
				{
					resetOnDisconnect = value;
					string str;
					if(resetOnDisconnect)
					{
						str = "Y";
					}
					else
					{
						str = "N";
					}
					SetParameter(ParameterElement.ParameterName.ResetOnDisconnect, str);
				}
				catch{}
			}
		}

		/// <summary>
		/// Reset sequence numbers on logout
		/// </summary>
		public bool ResetOnLogout
		{
			get {return resetOnLogout;}
			set 
			{
				try
				{
					resetOnLogout = value;
					string str;
					if(resetOnLogout)
					{
						str = "Y";
					}
					else
					{
						str = "N";
					}
					SetParameter(ParameterElement.ParameterName.ResetOnLogout, str);
				}
				catch{}
			}
		}

		/// <summary>
		/// Sender Comp ID
		/// </summary>
		public string SenderCompID
		{
			get {return senderCompID;}
			set
			{
				try
				{
					senderCompID = value;
					SetParameter(ParameterElement.ParameterName.SenderCompID, value);
					// Renames the session element after any comp ID change so that Name and
					// SettingsFilePath follow it.
					SetName();
				}
				catch{}
			}
		}

		/// <summary>
		/// listener port for acceptor
		/// </summary>
		public int SocketAcceptPort
		{
			get {return socketAcceptPort;}
			set
			{
				try
				{
					socketAcceptPort = value;
					string str = value.ToString();
					SetParameter(ParameterElement.ParameterName.SocketAcceptPort, str);
				}
				catch{}
			}
		}

		/// <summary>
		/// Connect Port
		/// </summary>
		public int SocketConnectPort
		{
			// Returns socketAcceptPort; there is no separate connect-port field, so setting
			// SocketAcceptPort also changes this value.
			get {return socketAcceptPort;}
		}

		/// <summary>
		/// Connect host if acting as initiator
		/// </summary>
		public string SocketConnectHost
		{
			get{return socketConnectHost;}	
			set
			{
				try
				{
					socketConnectHost = value;
					SetParameter(ParameterElement.ParameterName.SocketConnectHost, value);
				}
				catch{}
			}
		}

		/// <summary>
		/// Socket reuse address
		/// </summary>
		public bool SocketReuseAddress
		{
			get {return socketReuseAddress;}
			set
			{
				try
				{
					socketReuseAddress = value;
					string str;
					if(socketReuseAddress)
					{
						str = "Y";
					}
					else
					{
						str = "N";
					}
					SetParameter(ParameterElement.ParameterName.SocketReuseAddress, str);
				}
				catch{}
			}
		}

		/// <summary>
		/// Socket nodelay
		/// </summary>
		public bool SocketNodelay
		{
			get {return socketNodelay;}
			set
			{
				try
				{
					socketNodelay = value;
					string str;
					if(socketNodelay)
					{
						str = "Y";
					}
					else
					{
						str = "N";
					}
					SetParameter(ParameterElement.ParameterName.SocketNodelay, str);
				}
				catch{}
			}
		}

		/// <summary>
		/// Target comp id
		/// </summary>
		public string TargetCompID
		{
			get {return targetCompID;}
			set
			{
				try
				{
					targetCompID = value;
					SetParameter(ParameterElement.ParameterName.TargetCompID, value);
					SetName();
				}
				catch{}
			}
		}

		/// <summary>
		/// Connection type (initiator or acceptor)
		/// </summary>
		public SocketConnectionType ConnectionType
		{
			get {return connectionType;}
			set
			{
				try
				{
					connectionType = value;
					// Written as the lowercase enum name, initiator or acceptor.
					string str = Enum.GetName(typeof(SocketConnectionType), connectionType);
					SetParameter(ParameterElement.ParameterName.ConnectionType, str);
				}
				catch{}
			}
		}

		private void SetName()
		{
			// Reads all three current values, so callers run it only after assigning the field
			// they changed.
			sessionElement.SetName(BeginString, this.SenderCompID, this.TargetCompID);
		}
		/// <summary>
		/// Get the name of the session
		/// </summary>
		public string Name
		{
			get
			{
				return sessionElement.GetName;
			}
		}

		/// <summary>
		/// Get the session element
		/// </summary>
		public SessionElement GetSessionElement
		{
			get
			{
				return sessionElement;
			}
		}

		/// <summary>
		/// Set the incoming seq num
		/// </summary>
		public int IncomingSeqNum
		{
			get 
			{
				// Asks the live session registered under this session's ID for its expected target
				// number; if the lookup or the call throws, 1 is returned.
				int incSeqNum = 1;
				try
				{
					incSeqNum = Session.lookupSession(new SessionID(BeginString, this.SenderCompID, this.TargetCompID)).getExpectedTargetNum();
				}
				catch{}
				return incSeqNum;
			}
			// If the lookup or the call throws, the value is dropped without any error reaching
			// the caller.
			set
			{
				try
				{
					Session.lookupSession(new SessionID(BeginString, this.SenderCompID, this.TargetCompID)).setNextTargetMsgSeqNum(value);
				}
				catch{}
			}
		}

		/// <summary>
		/// Set the outgoing seq num
		/// </summary>
		public int OutgoingSeqNum
		{
			get
			{
				// Same as IncomingSeqNum but for the sender side, again returning 1 on any
				// exception.
				int seqNum = 1;
				try
				{
					seqNum = Session.lookupSession(new SessionID(BeginString, this.SenderCompID, this.TargetCompID)).getExpectedSenderNum();
				}
				catch{}
				return seqNum;
			}
			set 
			{
				try
				{
					Session.lookupSession(new SessionID(BeginString, this.SenderCompID, this.TargetCompID)).setNextSenderMsgSeqNum(value);
				}
				catch{}
			}
		}

		/// <summary>
		/// This is the name of the xslt document to transform monitor messages
		/// </summary>
		public string MonitorFilename
		{
			get {return monitorFileName;}
			set
			{
				try
				{
					monitorFileName = value;
					SetParameter(ParameterElement.ParameterName.MonitorFileName, value);
				}
				catch{}
			}
		}

		/// <summary>
		/// Get/Set Archive Path
		/// </summary>
		public string Archive
		{
			get{return archivePath;}
			set
			{
				try
				{
					archivePath = value;
					SetParameter(ParameterElement.ParameterName.Archive, value);
				}
				catch{}
			}
		}

		/// <summary>
		/// Encodes a flag the same way the XML does: Y for true and N otherwise.
		/// </summary>
		private string getFlag(bool flag)
		{
			if(flag)
			{
				return "Y";
			}
			return "N";
		}

		/// <summary>
		/// Create the settings file
		/// </summary>
		public void createSettingsFile()
		{
			// Writes a [DEFAULT] section with paths, ports and socket options and a [SESSION]
			// section with identifiers, schedule, dictionary and reset options, overwriting any
			// existing file at SettingsFilePath. The FileStorePath directory must exist, or the
			// FileStream constructor throws and the exception reaches the caller.
			try
			{
				string filename = FileStorePath + Path.DirectorySeparatorChar + Name + ".settings";
				FileStream stream = new FileStream(filename, FileMode.Create); 
				StreamWriter sw = new StreamWriter(stream);
				sw.WriteLine("# default settings for sessions");
				sw.WriteLine("[DEFAULT]");
				sw.WriteLine("FileStorePath=" + FileStorePath);
				sw.WriteLine("FileLogPath=" + FileLogPath);
				// Acceptor-only lines, so an initiator's file has no SocketAcceptPort or
				// SocketReuseAddress.
				if(ConnectionType == SocketConnectionType.acceptor)
				{
					sw.WriteLine("SocketAcceptPort=" + SocketAcceptPort);
					sw.WriteLine("SocketReuseAddress=" + getFlag(SocketReuseAddress));
				}
					sw.WriteLine("HttpAcceptPort=" + HttpAcceptPort);
				sw.WriteLine("SocketNodelay=" + getFlag(SocketNodelay));
				// ValidateUserDefinedFields carries the RejectUndefinedFields flag, so true gives
				// ValidateUserDefinedFields=Y.
				sw.WriteLine("ValidateUserDefinedFields=" + getFlag(RejectUndefinedFields));

				sw.WriteLine("");
				sw.WriteLine("# session definition");
				sw.WriteLine("[SESSION]");
				sw.WriteLine("BeginString=" + BeginString);
				sw.WriteLine("TargetCompID=" + targetCompID);
				sw.WriteLine("SenderCompID=" + SenderCompID);
				sw.WriteLine("ConnectionType=" + ConnectionType);
				// Initiator-only lines, so an acceptor's file has no HeartBtInt; SocketConnectPort
				// prints the same number as SocketAcceptPort.
				if(ConnectionType == SocketConnectionType.initiator)
				{
					sw.WriteLine("HeartBtInt=" + heartBtInt);
					sw.WriteLine("SocketConnectPort=" + SocketConnectPort);
					sw.WriteLine("SocketConnectHost=" + SocketConnectHost);
				}
				// Days are written only when both are set; if either is Any neither is written, so
				// Monday with Any produces no day lines.
				if((StartDay != Day.Any)&&(EndDay != Day.Any))
				{
					sw.WriteLine("StartDay=" + StartDay);
					sw.WriteLine("EndDay=" + EndDay);
				}
				sw.WriteLine("StartTime=" + StartTime);
				sw.WriteLine("EndTime=" + EndTime);
				sw.WriteLine("UseDataDictionary=Y");
				// An empty session path falls back to the general dictionary path, matching
				// initialiseComponent.
				if(this.DataDictionary.Equals(string.Empty))
				{
					sw.WriteLine("DataDictionary=" + GeneralDataDictionary);
				}
				else
				{
					sw.WriteLine("DataDictionary=" + this.DataDictionary);
				}
				// Example: MaxLatency 120 writes CheckLatency=Y and MaxLatency=120, while
				// MaxLatency 0 writes only CheckLatency=N.
				sw.WriteLine("CheckLatency=" + getFlag(CheckLatency));
				if(CheckLatency)
				{
					sw.WriteLine("MaxLatency=" + MaxLatency);
				}
				sw.WriteLine("LogonTimeout=" + LogonTimeout);
				sw.WriteLine("ResetOnLogout=" + getFlag(ResetOnLogout));
				sw.WriteLine("ResetOnDisconnect=" + getFlag(ResetOnDisconnect));
				// Closing flushes the buffered lines and closes the underlying FileStream.
				sw.Close();
			}
			catch
			{
				throw;
			}
		}
	}
}
