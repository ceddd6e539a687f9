/*
 * Builds, from a FIX field dictionary, one column layout per message type and per repeating group,
 * fills those tables with rows taken from received messages, and turns a rectangular grid of cells
 * back into message fields and groups. Assigning Dictionary builds the header and trailer column
 * lists first, then an AllMessages summary table and the per-type tables, recursing into
 * components and groups so that each group gets a child table keyed by its parent key, a dash and
 * the group's count tag. AddMessage is serialized by a mutex that every instance shares. It writes
 * one summary row, one row in the message type's table and one row per group instance, typing each
 * value through GetTableValue. The static GetMessageTags walks one row of a 1-based
 * two-dimensional array whose first row holds tag names or numbers, using getGroup to rebuild
 * nested groups and GetFIXValue to render values back into FIX text.
 */
namespace QuickFix
{
    using System;
    using System.Collections;
    using System.Globalization;
    using System.Xml;

    /// <summary>
    ///   FIX Message Tables
    /// </summary>
    public class Tables
    {
        /// <summary>
        /// Leaves tables, headerList and trailerList null until Dictionary is assigned. Until then
        /// QueueCount returns 0, GetTable returns null, and AddMessage has no visible effect
        /// because its exceptions are caught.
        /// </summary>
        public Tables ()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Assigning Dictionary runs CreateTables before InitializeComponent, so the tables exist
        /// as soon as the constructor returns, and an exception thrown while building them
        /// propagates out of the constructor.
        /// </summary>
        public Tables(FieldDictionary fieldDict)
        {
            this.Dictionary = fieldDict;
            this.InitializeComponent();
        }

        /// <summary>
        ///   Message Queue Count
        /// </summary>
        public int QueueCount
        {
            get
            {
                int queCount;
                Table table;

                try
                {
                    queCount = 0;
                    // Sums QueueCount over every registered table, including AllMessages and the
                    // group tables. A message that reaches its type table with two group instances
                    // has enqueued four rows: one summary row, one type row and two group rows.
                    foreach (DictionaryEntry de in this.tables) {
                        table = (Table)de.Value;
                        queCount = queCount + table.QueueCount;
                    }
                    return queCount;
                } catch {
                    // Any exception, including tables still being null before a dictionary is
                    // assigned, yields 0, even if part of the sum was already computed.
                    return 0;
                }
            }
        }

        /// <summary>
        ///   Add Message To Tables
        /// </summary>
        /// <param name="msg"> </param>
        public void AddMessage(Message msg)
        {
            // The mutex is static, so AddMessage calls on all Tables instances in the process are
            // serialized, not only calls on this one. It is released after the catch, so a message
            // that throws still frees it.
            mutex.WaitOne();
            try
            {
                MsgType msgType;
                string msgTypeStr;
                Table table;

                msgType = new MsgType();
                msg.getHeader().getField((StringField)msgType);
                msgTypeStr = ((StringField)msgType).getValue();

                // A message whose MsgType is A goes to the table keyed A. For a type with no
                // registered table this lookup yields null, AddMessageToTable then throws, and the
                // empty catch absorbs the exception.
                table = (Table)this.tables[msgTypeStr];

                // The summary row is written first, so a message whose type has no table, or whose
                // per-type row fails, still appears in AllMessages.
                this.AddMessageToSummaryTable(msg);
                this.AddMessageToTable(msgTypeStr, msg, table);
           } catch { }

            mutex.ReleaseMutex();
        }

        /// <summary>
        ///   Get Tables
        /// </summary>
        public ICollection GetTables
        {
            get
            {
                // Returns the live value collection of the keyed hashtable: the summary table,
                // each registered message-type table and each registered group table. The by-name
                // index is not included.
                return this.tables.Values;
            }
        }

        /// <summary>
        ///   Get Table (if present)
        /// </summary>
        public Table GetTable(Object item)
        {
            try
            {
                // Looks up by key first (a message type or a dash-joined group key), then by table
                // name. A null item makes the Hashtable indexer throw, and a missing dictionary
                // leaves tables null; both are caught and give null.
                if (this.tables[item] != null)
                {
                    return ((Table)this.tables[item]);
                }
                return ((Table)this.tablesByName[item]);
            } catch
            {
                return null;
            }
        }

        /// <summary>
        ///   Initialize Members
        /// </summary>
        private void InitializeComponent()
        {
            if (mutex == null) mutex = new System.Threading.Mutex();
            this.tableNames = new ArrayList();
        }

        #region Properties Region

        /// <summary>
        ///   Assign an instance of the field dictionary to use in creating the tables
        /// </summary>
        public FieldDictionary Dictionary
        {
            get
            {
                return this.fieldDict;
            }

            set
            {
                this.fieldDict = value;
                // Every assignment rebuilds all tables from scratch in new hashtables, so rows
                // enqueued before are no longer reachable through this instance. The rebuild does
                // not take the mutex.
                this.CreateTables();
            }
        }
        #endregion Properties Region

        #region Private Methods Region

        /// <summary>
        ///   Create Header List
        /// </summary>
        private void CreateHeaderList()
        {
            XmlNode node = this.Dictionary.GetHeader;
            ArrayList arr = new ArrayList();
            arr.Clear();

            // Passing a null table stops GetImplementedFieldNames from creating child tables, so a
            // header group contributes only its count-field name as a column.
            this.headerList = this.GetImplementedFieldNames(null, null, node, arr, null);
        }

        /// <summary>
        ///   Create Trailer List
        /// </summary>
        private void CreateTrailerList()
        {
            XmlNode node = this.Dictionary.GetTrailer;
            ArrayList arr = new ArrayList();
            arr.Clear();

            // Walks the trailer node the same way the header list is built, again without creating
            // child tables.
            this.trailerList = this.GetImplementedFieldNames(null, null, node, arr, null);
        }

        /// <summary>
        ///   Helper Method To Create Tables
        /// </summary>
        private void CreateTables()
        {
            // The header and trailer lists must exist before any CreateTable call, because every
            // table's columns and its registration test use them.
            this.CreateHeaderList();
            this.CreateTrailerList();

            this.tables = new Hashtable();
            this.tablesByName = new Hashtable();
            this.tables.Clear();
            this.tablesByName.Clear();
            // The summary table is registered only in the keyed hashtable, under AllMessages, and
            // never in tablesByName.
            this.CreateSummaryTable();

            XmlNode parent = this.Dictionary.GetMessagesParent;
            // Each message element becomes a table keyed by its MsgType. Hashtable.Add throws on a
            // repeated MsgType or name, and that exception leaves the Dictionary setter.
            XmlNodeList nodes = parent.SelectNodes("message");

            foreach (XmlNode node in nodes)
            {
                MessageElement message = new MessageElement(node);
                this.CreateTable(message.MsgType, message.Name, node);
            }
        }

        /// <summary>
        ///   Create Summary Table
        /// </summary>
        private void CreateSummaryTable()
        {
            // Key and name are both AllMessages. Its four columns are fixed here and do not pass
            // through GetImplementedFieldNames, so they do not depend on the dictionary's content.
            Table table = new Table("AllMessages", "AllMessages");

            ArrayList arr = new ArrayList();
            arr.Clear();
            // AddMessageToSummaryTable fills values in exactly this column order, so the two lists
            // must change together.
            arr.Add("SenderCompID"); //Key
            arr.Add("MsgSeqNum");
            arr.Add("MsgType");
            arr.Add("Message");

            table.ColumnNames = arr;

            this.tables.Add("AllMessages", table);
        }

        /// <summary>
        ///   Create Table
        /// </summary>
        private void CreateTable(string key, string name, XmlNode node)
        {
            // Columns are Key, then header names, then body names (components expanded inline,
            // groups as their count-field name), then trailer names.
            Table table = new Table(key, name);

            ArrayList arr = new ArrayList();
            arr.Clear();
            arr.Add("Key");

            //Include Standard Header
            arr.AddRange(this.headerList);

            //Message Fields / Components / Groups                                       
            arr = this.GetImplementedFieldNames(key, name, node, arr, table);

            //Include Standard Trailer
            arr.AddRange(this.trailerList);
            // With 5 header and 2 trailer names the threshold is 8, so a message or group
            // contributing no implemented field or group gets no table. Its child tables were
            // created during the field walk and are already registered, and the parent's AddGroup
            // call has already run.
            if(arr.Count > headerList.Count + trailerList.Count + 1)
            {
                table.ColumnNames = arr;

                // A group table's key is the parent key, a dash and the count tag, such as A-100,
                // or A-100-200 when nested. AddMessageToTable and AddGroupToTable rebuild these
                // same keys to find the tables.
                this.tables.Add(key, table);
                this.tablesByName.Add(name, table);
            }
        }

        /// <summary>
        ///   Build Implemented Field List
        /// </summary>
        private ArrayList GetImplementedFieldNames(string key, string name, XmlNode node, ArrayList arr, Table table)
        {
            // Appends to arr in place and returns the same list. Only component, group and field
            // children are handled; any other element is skipped, and an entry whose Implemented
            // flag is false adds nothing.
            XmlNodeList nodes = node.ChildNodes;

            foreach (XmlNode child in nodes)
            {
                switch (child.Name)
                {
                    //RECURSE COMPONENTS
                    case "component":

                        // A component reference is resolved to its definition through the
                        // dictionary's components node. That definition is walked with the same
                        // key, name and table, so component fields sit inline in the enclosing
                        // table.
                        ComponentElement component = new ComponentElement(this.Dictionary.GetComponents, child);
                        if (component.Implemented)
                        {
                            arr = this.GetImplementedFieldNames(key, name, component.RealNode, arr, table);
                        }
                        break;

                    //RECURSE GROUPS
                    case "group":
                        GroupElement group = new GroupElement(child);
                        if (group.Implemented)
                        {
                            // The group's own name, which is its count field, becomes a column of
                            // the enclosing table.
                            arr.Add(group.Name);

                            // A null table means only a column list is wanted, as for the header
                            // and trailer, so no child table or group registration happens.
                            if (table != null)
                            {
                                string tagNum = this.Dictionary.GetTagNumber(group.Name);

                                // With key A and group tag 100 the child key is A-100, and the
                                // child name is the parent name, an underscore and the group name.
                                string newKey = key + "-" + tagNum;
                                string newTableName = name + "_" + group.Name;

                                // A non-numeric tag string makes Convert.ToInt32 throw and aborts
                                // the whole rebuild; a null string converts to 0.
                                int tag = Convert.ToInt32(tagNum);

                                // The tag is recorded on the parent whether or not the child table
                                // later passes CreateTable's column test.
                                table.AddGroup(tag);
                                this.CreateTable(newKey, newTableName, child);
                         
                            }
                        }
                        break;

                    //ADD FIELDS
                    case "field":
                        FieldElement field = new FieldElement(child);
                        if (field.Implemented)
                        {
                            arr.Add(field.Name);
                        }
                        break;
                }
            }
            return arr;
        }

        /// <summary>
        ///   Add Message To Summary Table
        /// </summary>
        private void AddMessageToSummaryTable(Message msg)
        {
            // This table is present whenever tables is, because CreateTables registers it before
            // any message table.
            Table table = (Table)this.tables["AllMessages"];

            ArrayList arr = new ArrayList();
            arr.Clear();

            //SenderCompID (Key)
            SenderCompID senderCompID;
            senderCompID = new SenderCompID();
            msg.getHeader().getField((StringField)senderCompID);
            arr.Add(((StringField)senderCompID).getValue());
                                                
            //MsgSeqNum (Key)
            MsgSeqNum msgSeqNum;
            msgSeqNum = new MsgSeqNum();
            msg.getHeader().getField((IntField)msgSeqNum);
            // MsgSeqNum is stored as text, so summary rows hold only strings, unlike the typed
            // values of the per-type tables.
            arr.Add(((IntField)msgSeqNum).getValue().ToString());
            
            //MsgType
            MsgType msgType;
            msgType = new MsgType();
            msg.getHeader().getField((StringField)msgType);
            arr.Add(((StringField)msgType).getValue());

            //Message
            arr.Add(msg.ToString());

            // The last value is the string form of the whole message, so the summary row carries
            // the full content alongside its identifying fields.
            table.EnqueueRow(arr);
        }

        /// <summary>
        ///   Add Message To Table
        /// </summary>
        private void AddMessageToTable(string key, Message msg, Table table)
        {
            ArrayList arr = new ArrayList();
            arr.Clear();

            // Produces one value per column in ColumnNames order, so each row lines up with the
            // columns CreateTable built. An absent field becomes an empty string, which still
            // passes through GetTableValue.
            foreach (Object item in table.ColumnNames)
            {
                string value;
                value = string.Empty;

                if (item.ToString().Equals("Key"))
                {
                    //SenderCompID (Key)
                    SenderCompID senderCompID;
                    senderCompID = new SenderCompID();
                    msg.getHeader().getField((StringField)senderCompID);

                    //MsgSeqNum (Key)
                    MsgSeqNum msgSeqNum;
                    msgSeqNum = new MsgSeqNum();
                    msg.getHeader().getField((IntField)msgSeqNum);

                    // With SenderCompID ABC and MsgSeqNum 12 the key is ABC_12; group rows extend
                    // this key with instance numbers.
                    value = ((StringField)senderCompID).getValue() + "_" + ((IntField)msgSeqNum).getValue().ToString();
                    arr.Add(value);
                }
                else
                {
                    //Tag Number
                    string tagNum;
                    // Column names are dictionary field names, so each name is turned back into
                    // its tag number to read the value.
                    tagNum = this.Dictionary.GetTagNumber(item.ToString());
                    
                    int tag = Convert.ToInt32(tagNum);
                    
                    //Header Tag
                    if(this.Dictionary.IsHeaderField(tag))
                    {
                        // Header and trailer columns are read from the message's header and
                        // trailer. Every other column, including a group's count field, is read
                        // from the body.
                        if(msg.getHeader().isSetField(tag))
                        {
                            // GetValueDescription turns the raw field value into the text stored
                            // in the row; GetTableValue then types that text by the tag's
                            // dictionary type.
                            value = this.Dictionary.GetValueDescription(item.ToString(), msg.getHeader().getField(tag));
                        }
                    }
                    //Trailer Tag
                    else if(this.Dictionary.IsTrailerField(tag))
                    {
                        if(msg.getTrailer().isSetField(tag))
                        {
                            value = this.Dictionary.GetValueDescription(item.ToString(), msg.getTrailer().getField(tag));
                        }
                    }
                    //Message Tag
                    else
                    {
                        if(msg.isSetField(tag))
                        {
                            value = this.Dictionary.GetValueDescription(item.ToString(), msg.getField(tag));
                        }
                    }   
                    arr.Add(GetTableValue(tagNum, value));
                }
            }
                
            // The parent row is enqueued before any of its group rows, so group rows always follow
            // the row they belong to.
            table.EnqueueRow(arr);
            
            //Add Groups
            foreach (int group in table.Groups)
            {
                if (msg.hasGroup(group))
                {
                    // The count field gives the number of instances, which are read 1-based
                    // through getGroup. A single Group object is refilled for every instance.
                    int count = Convert.ToInt32(msg.getField(group));
                    string newKey = key + "-" + group.ToString();
                    
                    // The delimiter, which is the first field of each instance, comes from the
                    // dictionary under the same dash-joined key used when the child table was
                    // created.
                    string grpDelimiterTag = this.Dictionary.GetGroupDelimiter(newKey);
                    int delimiter = Convert.ToInt32(grpDelimiterTag);
                    
                    Group grp = new Group(group, delimiter);                        
                    
                    // This is null when the child table was not registered for lack of body
                    // columns. AddGroupToTable then throws, and AddMessage's catch absorbs the
                    // exception after the earlier rows were enqueued.
                    Table table1 = (Table)this.tables[newKey];

                    for (int i = 1; i <= count; i++)
                    {
                        // Appends the instance number to the parent row's key, so the second
                        // instance under ABC_12 gets ABC_12_2.
                        string msgSeqNumStr = arr[0].ToString() + "_" + i.ToString();
                        msg.getGroup((uint) i, grp);
                        
                        AddGroupToTable(newKey, msgSeqNumStr, msg, grp, table1);
                    }
                }
            }
        }

        /// <summary>
        ///   Helper To Add Repeating Group To Table
        /// </summary>
        private void AddGroupToTable(string key, string msgSeqNumStr, Message msg, Group grp, Table table)
        {
            ArrayList arr = new ArrayList();
            arr.Clear();

            // Uses the same column walk as AddMessageToTable, except that Key takes the passed key
            // and body columns come from the group instance. Header and trailer columns still come
            // from the message, so every group row repeats them.
            foreach (Object item in table.ColumnNames)
            {
                string value;
                value = string.Empty;

                //1st Item In Each Table Is Key
                if (item.ToString().Equals("Key"))
                {
                    value = msgSeqNumStr;
                    arr.Add(value);
                }
                else
                {
                    //Tag Number
                    string tagNum;
                    tagNum = this.Dictionary.GetTagNumber(item.ToString());
                    
                    int tag = Convert.ToInt32(tagNum);
                    
                    //Header Tag
                    if(this.Dictionary.IsHeaderField(tag))
                    {
                        if(msg.getHeader().isSetField(tag))
                        {
                            value = this.Dictionary.GetValueDescription(item.ToString(), msg.getHeader().getField(tag));
                        }
                    }
                    //Trailer Tag
                    else if(this.Dictionary.IsTrailerField(tag))
                    {
                        if(msg.getTrailer().isSetField(tag))
                        {
                            value = this.Dictionary.GetValueDescription(item.ToString(), msg.getTrailer().getField(tag));
                        }
                    }
                    //Group Tag
                    else
                    {
                        if(grp.isSetField(tag))
                        {
                            value = this.Dictionary.GetValueDescription(item.ToString(), grp.getField(tag));
                        }
                    }           
                         
                    arr.Add(GetTableValue(tagNum, value));

                }
            }

            //Add Attributes To Table
            table.EnqueueRow(arr);

            //Add Groups Recursively
            foreach (int group in table.Groups)
            {
                // Nested groups are looked up in the current instance, not the message, and their
                // table key adds another dash and tag, as in A-100-200.
                if (grp.hasGroup(group))
                {
                    int count = Convert.ToInt32(grp.getField(group));
                    string newKey = key + "-" + group.ToString();
                    
                    string grpDelimiterTag = this.Dictionary.GetGroupDelimiter(newKey);
                    int delimiter = Convert.ToInt32(grpDelimiterTag);
                    
                    Group grp2 = new Group(group, delimiter);                        
                    Table table2 = (Table)this.tables[newKey];
  
                    for (int i = 1; i <= count; i++)
                    {
                        // Keys nest by appending the instance number: instance 3 of a nested group
                        // inside ABC_12_1 becomes ABC_12_1_3.
                        string msgSeqNumStr2 = msgSeqNumStr + "_" + i.ToString();
                        grp.getGroup((uint) i, grp2);
                        
                        this.AddGroupToTable(newKey, msgSeqNumStr2, msg, grp2, table2);
                    }
                }
            }
        }

        /// <summary>
        ///   Get Properly Formatted Tag Value To Insert Into Table
        /// </summary>
        private object GetTableValue(string tagNumStr, string valueStr)
        {
            // Copies the current culture's number format and sets a dot decimal separator and no
            // group separator, so 1234.5 parses as 1234.5 on every culture.
            NumberFormatInfo nfi = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();
            nfi.NumberDecimalSeparator = ".";
            nfi.NumberGroupSeparator = "";
            
            // Both layouts are accepted, with or without milliseconds: 12:30:00.250 matches the
            // first time-only layout and 12:30:00 matches the second.
            string[] dateFormated_UTCTimeStamp = {"yyyyMMdd-HH:mm:ss.fff", "yyyyMMdd-HH:mm:ss"};
            string[] dateFormated_UTCTimeOnly = {"HH:mm:ss.fff", "HH:mm:ss"};

            // The input string is the fallback: for any type whose conversion throws, the row
            // keeps the original string.
            object value = valueStr;

            try
            {
                // Amounts, prices, offsets, quantities, percentages and floats become double. Day
                // of month, language, counts, lengths, sequence numbers and ints become int.
                // Several text-like types stay strings.
                switch (this.Dictionary.GetTagType(tagNumStr))
                {
                    case FieldDictionary.TagType.Amt:
                        value = Convert.ToDouble(valueStr, nfi);
                        break;
                    case FieldDictionary.TagType.Boolean:
                        value = valueStr;
                        break;
                    case FieldDictionary.TagType.Char:
                        // Substring(0, 900) throws for text shorter than 900 characters, and the
                        // catch then keeps the whole string; longer text is cut to its first 900
                        // characters. The same holds for Data, String and any unlisted type.
                        value = valueStr.Substring(0, 900);
                        break;
                    case FieldDictionary.TagType.Country:
                        value = valueStr;
                        break;
                    case FieldDictionary.TagType.Currency:
                        value = valueStr;
                        break;
                    case FieldDictionary.TagType.Data:
                        value = valueStr.Substring(0, 900);
                        break;
                    case FieldDictionary.TagType.DayOfMonth:
                        value = Convert.ToInt32(valueStr, nfi);
                        break;
                    case FieldDictionary.TagType.Exchange:
                        value = valueStr;
                        break;
                    case FieldDictionary.TagType.Float:
                        value = Convert.ToDouble(valueStr, nfi);
                        break;
                    case FieldDictionary.TagType.Int:
                        value = Convert.ToInt32(valueStr, nfi);
                        break;
                    case FieldDictionary.TagType.Language:
                        value = Convert.ToInt32(valueStr, nfi);
                        break;
                    case FieldDictionary.TagType.LocalMktDate:
                        value = valueStr;
                        break;
                    case FieldDictionary.TagType.MonthYear:
                        value = valueStr;
                        break;
                    case FieldDictionary.TagType.MultipleValueString:
                        value = valueStr;
                        break;
                    case FieldDictionary.TagType.NumInGroup:
                        value = Convert.ToInt32(valueStr, nfi);
                        break;
                    case FieldDictionary.TagType.Percentage:
                        value = Convert.ToDouble(valueStr, nfi);
                        break;
                    case FieldDictionary.TagType.Price:
                        value = Convert.ToDouble(valueStr, nfi);
                        break;
                    case FieldDictionary.TagType.PriceOffset:
                        value = Convert.ToDouble(valueStr, nfi);
                        break;
                    case FieldDictionary.TagType.Qty:
                        value = Convert.ToDouble(valueStr, nfi);
                        break;
                    case FieldDictionary.TagType.SeqNum:
                        value = Convert.ToInt32(valueStr, nfi);
                        break;
                    case FieldDictionary.TagType.String:
                        value = valueStr.Substring(0, 900);
                        break;
                    case FieldDictionary.TagType.Length:
                        value = Convert.ToInt32(valueStr, nfi);
                        break;
                    case FieldDictionary.TagType.UTCDate:
                        // ParseExact gives a DateTime of unspecified kind, which ToLocalTime
                        // treats as UTC, so the stored value is a local-time OLE Automation date
                        // held as a double.
                        DateTime dateValue = DateTime.ParseExact(valueStr, "yyyyMMdd", null);
                        dateValue = dateValue.ToLocalTime();
                        value = dateValue.ToOADate();   
                        break;
                    case FieldDictionary.TagType.UTCTimeStamp:
                        dateValue = DateTime.ParseExact(valueStr, dateFormated_UTCTimeStamp, null, DateTimeStyles.None);
                        dateValue = dateValue.ToLocalTime();
                        value = dateValue.ToOADate();   
                        break;
                    case FieldDictionary.TagType.UTCTimeOnly:
                        // A time-only text parses onto the current date, so the stored double
                        // includes today's date as well as the time.
                        dateValue = DateTime.ParseExact(valueStr, dateFormated_UTCTimeOnly, null, DateTimeStyles.None);
                        dateValue = dateValue.ToLocalTime();
                        value = dateValue.ToOADate();   
                        break;
                    case FieldDictionary.TagType.UTCDateOnly:
                        dateValue = DateTime.ParseExact(valueStr, "yyyyMMdd", null);
                        dateValue = dateValue.ToLocalTime();
                        value = dateValue.ToOADate();   
                        break;
                    case FieldDictionary.TagType.TZTimeOnly:
                        // TZ types are parsed with the same fixed layouts as the UTC ones, so a
                        // time carrying a zone suffix does not match and stays a string.
                        dateValue = DateTime.ParseExact(valueStr, dateFormated_UTCTimeOnly, null, DateTimeStyles.None);
                        dateValue = dateValue.ToLocalTime();
                        value = dateValue.ToOADate();
                        break;
                    case FieldDictionary.TagType.TZTimeStamp:
                        dateValue = DateTime.ParseExact(valueStr, dateFormated_UTCTimeStamp, null, DateTimeStyles.None);
                        dateValue = dateValue.ToLocalTime();
                        value = dateValue.ToOADate();
                        break;
                    default:
                        value = valueStr.Substring(0, 900);
                        break;
                }
            } catch {}
            return value;
        }
        #endregion

        #region Static Methods Region

        /// <summary>
        ///   Convert Table Tag Values To Correct FIX Values 
        ///   For Construction Of FIX Messages
        /// </summary>
        private static string GetFIXValue(string tagNumStr, Object obj, FieldDictionary fieldDict)
        {
            // Reverses GetTableValue: numbers are written with the dot-decimal format, date and
            // time doubles are turned back into FIX text, and text types use ToString.
            NumberFormatInfo nfi = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();
            nfi.NumberDecimalSeparator = ".";
            nfi.NumberGroupSeparator = "";

            // Starting empty makes an exception or an empty conversion fall back to obj.ToString()
            // below.
            string value = string.Empty;

            try
            {
                switch (fieldDict.GetTagType(tagNumStr))
                {
                    case FieldDictionary.TagType.Amt:
                        value = Convert.ToString(obj, nfi);
                        break;
                    case FieldDictionary.TagType.Boolean:
                        value = obj.ToString();
                        break;
                    case FieldDictionary.TagType.Char:
                        value = obj.ToString();
                        break;
                    case FieldDictionary.TagType.Country:
                        value = obj.ToString();
                        break;
                    case FieldDictionary.TagType.Currency:
                        value = obj.ToString();
                        break;
                    case FieldDictionary.TagType.Data:
                        value = obj.ToString();
                        break;
                    case FieldDictionary.TagType.DayOfMonth:
                        value = Convert.ToString(obj, nfi);
                        break;
                    case FieldDictionary.TagType.Exchange:
                        value = obj.ToString();
                        break;
                    case FieldDictionary.TagType.Float:
                        value = Convert.ToString(obj, nfi);
                        break;
                    case FieldDictionary.TagType.Int:
                        value = Convert.ToString(obj, nfi);
                        break;
                    case FieldDictionary.TagType.Language:
                        value = Convert.ToString(obj, nfi);
                        break;
                    case FieldDictionary.TagType.LocalMktDate:
                        value = obj.ToString();
                        break;
                    case FieldDictionary.TagType.MonthYear:
                        value = obj.ToString();
                        break;
                    case FieldDictionary.TagType.MultipleValueString:
                        value = obj.ToString();
                        break;
                    case FieldDictionary.TagType.NumInGroup:
                        value = Convert.ToString(obj, nfi);
                        break;
                    case FieldDictionary.TagType.Percentage:
                        value = Convert.ToString(obj, nfi);
                        break;
                    case FieldDictionary.TagType.Price:
                        value = Convert.ToString(obj, nfi);
                        break;
                    case FieldDictionary.TagType.PriceOffset:
                        value = Convert.ToString(obj, nfi);
                        break;
                    case FieldDictionary.TagType.Qty:
                        value = Convert.ToString(obj, nfi);
                        break;
                    case FieldDictionary.TagType.SeqNum:
                        value = Convert.ToString(obj, nfi);
                        break;
                    case FieldDictionary.TagType.String:
                        value = obj.ToString();
                        break;
                    case FieldDictionary.TagType.Length:
                        value = Convert.ToString(obj, nfi);
                        break;
                    case FieldDictionary.TagType.UTCDate:
                        // Converts the OLE Automation date from local time back to UTC before
                        // formatting, mirroring GetTableValue. Timestamps are written only to the
                        // second, so milliseconds held in the table are dropped.
                        DateTime dateValue = DateTime.FromOADate(Convert.ToDouble(obj, nfi));
                        dateValue = dateValue.ToUniversalTime();
                        value = dateValue.ToString("yyyyMMdd");
                        break;
                    case FieldDictionary.TagType.UTCTimeStamp:
                        dateValue = DateTime.FromOADate(Convert.ToDouble(obj, nfi));
                        dateValue = dateValue.ToUniversalTime();
                        value = dateValue.ToString("yyyyMMdd-HH:mm:ss");
                        break;
                    case FieldDictionary.TagType.UTCTimeOnly:
                        dateValue = DateTime.FromOADate(Convert.ToDouble(obj, nfi));
                        dateValue = dateValue.ToUniversalTime();
                        value = dateValue.ToString("HH:mm:ss");
                        break;
                    case FieldDictionary.TagType.UTCDateOnly:
                        dateValue = DateTime.FromOADate(Convert.ToDouble(obj, nfi));
                        dateValue = dateValue.ToUniversalTime();
                        value = dateValue.ToString("yyyyMMdd");
                        break;
                    case FieldDictionary.TagType.TZTimeOnly:
                        dateValue = DateTime.FromOADate(Convert.ToDouble(obj, nfi));
                        dateValue = dateValue.ToUniversalTime();
                        value = dateValue.ToString("HH:mm:ss");
                        break;
                    case FieldDictionary.TagType.TZTimeStamp:
                        dateValue = DateTime.FromOADate(Convert.ToDouble(obj, nfi));
                        dateValue = dateValue.ToUniversalTime();
                        value = dateValue.ToString("yyyyMMdd-HH:mm:ss");
                        break;
                    default:
                        value = obj.ToString();
                        break;
                }
            }
            catch {}
            if (!value.Equals(string.Empty))
            {
                return value;
            }
            return obj.ToString();
        }

        /// <summary>
        /// Gets the tag number out of a string
        /// Allows passing the tag as an int (represented rather than fieldNames, string, etc)
        /// </summary>
        /// <param name="tagStr"></param>
        /// <returns></returns>
        private static string getTagStr(string tagStr, FieldDictionary fieldDict)
        {
            // Accepts a field name or a bare number. A name the dictionary knows gives its tag
            // string. Otherwise, including when the dictionary yields 0, tagStr itself must parse
            // as a nonzero int, so 100 returns 100, and anything else throws Unknown tag used.
            string tagNumStr = fieldDict.GetTagNumber(tagStr);
            int tag = 0;
            if (tagNumStr != null)
                tag = Convert.ToInt32(tagNumStr);

            if (tag == 0)
            {				
                try
                {
                    tag = Convert.ToInt32(tagStr);
                }
                catch
                {
                    throw new System.Exception("Unknown tag used");
                }

                if (tag == 0)
                    throw new System.Exception("Unknown tag used");
                tagNumStr = tag.ToString();
            }
            return tagNumStr;
        }

        /// <summary>
        /// returns the tag as an int
        /// </summary>
        /// <param name="tagStr"></param>
        /// <param name="fieldDict"></param>
        /// <returns></returns>
        private static int getTag(string tagStr, FieldDictionary fieldDict)
        {
            // Uses the same resolution as getTagStr but returns the int; GetMessageTags and
            // getGroup compare header cells with delimiter tags through it.
            string tagNumStr = fieldDict.GetTagNumber(tagStr);
            int tag = 0;
            if (tagNumStr != null)
                tag = Convert.ToInt32(tagNumStr);

            if (tag == 0)
            {				
                try
                {
                    tag = Convert.ToInt32(tagStr);
                }
                catch
                {
                    throw new System.Exception("Unknown tag used");
                }

                if (tag == 0)
                    throw new System.Exception("Unknown tag used");
            }
            return tag;
        }
        #endregion Static Methods


        #region Private Static Methods Region

        /// <summary>
        ///   Set Message Fields And Groups From Values In A Table Row
        /// </summary>
        public static void GetMessageTags(Message msg, string msgTypeStr, Array table, int row, int startCol, FieldDictionary fieldDict)
        {
            int tag = 0;
            
            NumberFormatInfo nfi = (NumberFormatInfo) NumberFormatInfo.CurrentInfo.Clone();
            nfi.NumberDecimalSeparator = ".";
            nfi.NumberGroupSeparator = string.Empty;
            
            // Reads the array 1-based: row 1 holds the column headers, and columns run from
            // startCol to GetLength(1) inclusive. The loop stops at the first column whose header
            // cell is null.
            for (int col = startCol; col <= table.GetLength(1); col++) //skip 1st column is Key
            {
                if (table.GetValue(1, col) == null)
                    return;

                // Empty cells are skipped, so a row sets only the tags it has values for.
                string tagValueStr = Convert.ToString(table.GetValue(row, col), nfi);
                if (!tagValueStr.Equals(string.Empty))
                {
                    string tagStr = table.GetValue(1, col).ToString();
                    string tagNumStr = getTagStr(tagStr, fieldDict);

                    // A delimiter found under message type, dash and tag, such as A-100, marks
                    // this column as a group's count column. The count cell's own value is not
                    // written to the message.
                    string newKey = msgTypeStr + "-" + tagNumStr;

                    string grpDelimiterTagStr = fieldDict.GetGroupDelimiter(newKey);
                    if (grpDelimiterTagStr != null) //This tag belongs to a groups tag
                    {
                        int grpDelimiterTag = Convert.ToInt32(grpDelimiterTagStr);

                        // A count column must be followed by the group's delimiter column. Being
                        // the last column throws Groups must contain elements, and any other next
                        // header throws Groups must start with the delimiter tag.
                        if (col == table.GetLength(1)) //met the end columns already, there have to be at least 1 other column
                            throw new System.Exception("Groups must contain elements");

                        //frist tag in group has to be the group delimiter
                        if (grpDelimiterTag == getTag(table.GetValue(1, col + 1).ToString(), fieldDict))
                        {
                            string tagNum = tagNumStr.ToString();
                            int tagRG = Convert.ToInt32(tagNum);
                            // Moves onto the delimiter column; if its cell is empty, no instance
                            // of this group is built from this row.
                            col += 1;
                            tagValueStr = Convert.ToString(table.GetValue(row, col), nfi);
                            if (!tagValueStr.Equals(string.Empty))
                            {
                                int[] order = fieldDict.GetTagOrder(newKey);
                                Group newGrp = new Group(tagRG, grpDelimiterTag, order);
                                // Tries getGroup first in case the delimiter is itself a nested
                                // count tag; when it returns false, the delimiter is set as a
                                // plain field.
                                if (!getGroup(newGrp, newKey, table, ref col, row, grpDelimiterTag, fieldDict))
                                {
                                    tagValueStr = GetFIXValue(grpDelimiterTag.ToString(), table.GetValue(row, col), fieldDict);
                                    newGrp.setField(grpDelimiterTag, tagValueStr);
                                }

                                // Each further non-empty cell falls into one of three cases: the
                                // delimiter again starts a new instance, a tag of this group adds
                                // to the current instance, and anything else ends the group.
                                // Headers 100, 101, 102, 101, 102, 5 with delimiter 101 give two
                                // instances, and column 5 is then handled as a top-level field.
                                bool done = false;
                                while (!done)
                                {
                                    // Reaching the last column closes the current instance; the
                                    // outer loop's col++ then ends the walk.
                                    if (col == table.GetLength(1)) //met the end columns already, there have to be at least 1 other column
                                    {
                                        msg.addGroup(newGrp);
                                        done = true;
                                        break;
                                    }

                                    col += 1;
                                    tagValueStr = Convert.ToString(table.GetValue(row, col), nfi);
                                    if (!tagValueStr.Equals(string.Empty))
                                    {
                                        //this would be a new group element; test for delimiter tag
                                        tag = getTag(table.GetValue(1, col).ToString(), fieldDict);
                                        if (tag == grpDelimiterTag)
                                        {
                                            // Adds the finished instance before starting the next,
                                            // so instance order matches column order.
                                            msg.addGroup(newGrp);
                                            newGrp = null;
                                            newGrp = new Group(tagRG, grpDelimiterTag, order);
                      
                                            if (!getGroup(newGrp, newKey, table, ref col, row, tag, fieldDict))
                                            {
                                                tagValueStr = GetFIXValue(tag.ToString(), table.GetValue(row, col), fieldDict);
                                                newGrp.setField(tag, tagValueStr);
                                            }
                                        }
                                        //ok, not a new group, but a valid element; add it to current group
                                        else if (fieldDict.TagBelongsToGroup(tag, newKey))
                                        {
                                            if (!getGroup(newGrp, newKey, table, ref col, row, tag, fieldDict))
                                            {
                                                tagValueStr = GetFIXValue(tag.ToString(), table.GetValue(row, col), fieldDict);
                                                newGrp.setField(tag, tagValueStr);
                                            }
                                        }
                                        else //doesn't belong to the group, and is not the delimeter, so break out and add the group to the msg
                                        {
                                            done = true;
                                            msg.addGroup(newGrp);
                                            // Stepping back one column lets the outer loop's col++
                                            // land on this same column, which is then handled as a
                                            // top-level field or another group.
                                            col -= 1; //back up one
                                        }
                                    }
                                }
                            }
                        }
                        else
                            throw new System.Exception("Groups must start with the delimiter tag");
                    }
                    else
                    {
                        // Plain fields go to the header, trailer or body according to the
                        // dictionary's classification, each rendered by GetFIXValue.
                        tag = Convert.ToInt32(tagNumStr);

                        if (fieldDict.IsHeaderField(tag))
                        {
                            tagValueStr = GetFIXValue(tag.ToString(), table.GetValue(row, col), fieldDict);
                            msg.getHeader().setField(tag, tagValueStr);
                        }
                        else if (fieldDict.IsTrailerField(tag))
                        {
                            tagValueStr = GetFIXValue(tag.ToString(), table.GetValue(row, col), fieldDict);
                            msg.getTrailer().setField(tag, tagValueStr);
                        }
                        else
                        {
                            tagValueStr = GetFIXValue(tag.ToString(), table.GetValue(row, col), fieldDict);
                            msg.setField(tag, tagValueStr);
                        }
                    }
                }
            }
        }
    
        /// <summary>
        ///   Helper To Create A FIX Message (or inner group)
        /// </summary>
        private static bool getGroup(Group rootGrp, string rootGrpKey, Array table, ref int col, int row, int tag, FieldDictionary fieldDict)
        {
            NumberFormatInfo nfi = (NumberFormatInfo) NumberFormatInfo.CurrentInfo.Clone();
            nfi.NumberDecimalSeparator = ".";
            nfi.NumberGroupSeparator = string.Empty;
            
            string tagNumStr = tag.ToString();

            // The candidate key is the parent group key, a dash and this tag, such as A-100-200. A
            // delimiter under that key means tag is a nested group's count column.
            string newKey = rootGrpKey + "-" + tagNumStr;
            
            //check to see if this tag is a group delimiter
            string grpDelimiterTagStr = fieldDict.GetGroupDelimiter(newKey);
            if (grpDelimiterTagStr != null)//validate correct tag is used
            {
                int grpDelimiterTag = Convert.ToInt32(grpDelimiterTagStr);
                // Unlike the top-level check, a count column in the last position throws Groups
                // must start with the delimiter tag here.
                if (col == table.GetLength(1)) //met the end columns already, there have to be at least 1 other column
                    throw new System.Exception("Groups must start with the delimiter tag");

                if (grpDelimiterTag == getTag(table.GetValue(1, col + 1).ToString(), fieldDict)) //first tag in group has to be the group delimiter
                {
                    // col is passed by reference, so every column consumed here, including by
                    // deeper recursion, is skipped by the caller.
                    col += 1; 

                    tagNumStr = tag.ToString();
                    int tagRG = Convert.ToInt32(tagNumStr);
                    string val = Convert.ToString(table.GetValue(row, col), nfi);
                    
                    // When this first delimiter cell is empty, the method falls through to return
                    // false with col already on the delimiter column, and the caller then sets its
                    // tag from that column's cell.
                    if (!val.Equals(string.Empty))
                    {
                        int[] order = fieldDict.GetTagOrder(newKey);
                        Group newGrp = new Group(tagRG, grpDelimiterTag, order);
                      
                        if (!getGroup(newGrp, newKey, table, ref col, row, grpDelimiterTag, fieldDict))
                        {
                            val = GetFIXValue(grpDelimiterTag.ToString(), table.GetValue(row, col), fieldDict);
                            newGrp.setField(grpDelimiterTag, val);
                        }

                        // This loop mirrors the one in GetMessageTags, but finished instances are
                        // added to rootGrp instead of the message.
                        bool done = false;
                        while (!done)
                        {
                            if (col == table.GetLength(1)) //met the end columns already, there have to be at least 1 other column
                            {
                                rootGrp.addGroup(newGrp);
                                done = true;
                                break;
                            }

                            col += 1;
                            // Here the header is resolved before the emptiness check, so an
                            // unknown header throws even over an empty cell.
                            tag = getTag(table.GetValue(1, col).ToString(), fieldDict);
                            val = Convert.ToString(table.GetValue(row, col), nfi);
                            if (!val.Equals(string.Empty))
                            {
                                if (tag == grpDelimiterTag) //this would be a new group element; test for delimiter tag
                                {
                                    rootGrp.addGroup(newGrp);
                                    newGrp = null;
                                    newGrp = new Group(tagRG, grpDelimiterTag, order);
                                    
                                    if (!getGroup(newGrp, newKey, table, ref col, row, tag, fieldDict))
                                    {
                                        val = GetFIXValue(tag.ToString(), table.GetValue(row, col), fieldDict);
                                        newGrp.setField(tag, val);
                                    }
                                }
                                //ok, not a new group, but a valid element; add it to current group
                                else if (fieldDict.TagBelongsToGroup(tag, newKey))
                                {
                                    if (!getGroup(newGrp, newKey, table, ref col, row, tag, fieldDict))
                                    {
                                        val = GetFIXValue(tag.ToString(), table.GetValue(row, col), fieldDict);
                                        newGrp.setField(tag, val);
                                    }
                                }
                                else //doesn't belong to the group, and is not the delimeter, so break out and add the group to the msg
                                {
                                    done = true;
                                    rootGrp.addGroup(newGrp);
                                    // Stepping back lets the caller's loop advance onto this
                                    // column again and decide whether it belongs to the enclosing
                                    // group.
                                    col -= 1; //back up one
                                }
                            }
                        }
                        // True tells the caller that the tag was consumed as a nested group and
                        // must not also be set as a field.
                        return true;
                    }
                }
                else
                    throw new System.Exception("Groups must start with the delimiter tag");
            }
            // False means tag is not a nested group count tag under rootGrpKey, or its first
            // delimiter cell was empty.
            return false;
        }
        #endregion

        #region Private Members Region

        private FieldDictionary fieldDict;

        /// <summary>
        /// Keyed by message type, dash-joined group key, or AllMessages; replaced with a new
        /// hashtable on each Dictionary assignment.
        /// </summary>
        private Hashtable tables;
        /// <summary>
        /// Holds the same message and group tables indexed by name; the summary table is not in it.
        /// </summary>
        private Hashtable tablesByName;
        /// <summary>
        /// Column names of the implemented header fields, inserted right after Key in every
        /// per-type and group table; trailerList is appended last in the same way.
        /// </summary>
        private ArrayList headerList;
        private ArrayList trailerList;
        /// <summary>
        /// Static and initialized here, so it is already set when InitializeComponent checks it,
        /// and all instances share this lock.
        /// </summary>
        private static System.Threading.Mutex mutex = new System.Threading.Mutex();

        private ArrayList tableNames;
        #endregion Private Members Region

    }
}
