/*
 * Persists a trading studio's data in SQLite files through the DevExpress XPO object-relational
 * layer. TradeScripts and Brokers each open a file in their constructor, load every record into an
 * XPCollection, and find one record by Name by setting the collection's Criteria for a moment.
 * Portfolio opens a file on demand and compares a stored Version row with
 * Resources.SF_STG_VERSION. It then finds or creates Symbol rows and hands out a Favorites list
 * that shares its session. Symbol owns aggregated charts, strategy settings and Algorithm records,
 * which in turn own Setting and Line rows, and most helpers that change a collection call Save on
 * the owner straight after.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;

using CynoNo.Util;

namespace CynoNo.Fusion.Studio.Storage
{
    /// <summary>
    /// Holds every TradeStrategy stored in one SQLite file, loaded once in the constructor and
    /// exposed through Items.
    /// </summary>
    public class TradeScripts
    {
        protected Session sfSession;
		/// <summary>
		/// Shared by Items, Names and Item, so a filter set by Item is visible to the other two
		/// until Item clears it.
		/// </summary>
		protected XPCollection<TradeStrategy> sfTradeStrategies;

		public TradeScripts(string sWorkFile)
		{
			// Each wrapper constructor assigns XpoDefault.DataLayer, so the last one built sets
			// the default layer, while this session keeps the layer it was given. A failure is
			// only logged and leaves the collection null; Names then returns an empty array and
			// Item logs the exception and returns null.
			try
			{
				string str = SQLiteConnectionProvider.GetConnectionString(sWorkFile);
				// AutoCreateOption.DatabaseAndSchema creates the file and the tables when they are
				// absent, so a new path gives an empty store instead of an error.
				XpoDefault.DataLayer = XpoDefault.GetDataLayer(str, AutoCreateOption.DatabaseAndSchema);
				this.sfSession = new Session(XpoDefault.DataLayer);
				this.sfTradeStrategies = new XPCollection<TradeStrategy>(this.sfSession);
                // Load fetches all rows now rather than on first access.
                this.sfTradeStrategies.Load();
			}
			catch (Exception e)
			{
				Debug.Log(e);
			}
		}

		public XPCollection<TradeStrategy> Items
		{
			get
			{
				return this.sfTradeStrategies;
			}
		}

		/// <summary>
		/// Returns the names in collection order, with no check for null or repeated names; it
		/// returns an empty array when the constructor failed.
		/// </summary>
		public string[] Names()
		{
            List<string> list = new List<string>();
            if (this.sfTradeStrategies == null) return list.ToArray();
            foreach (TradeStrategy t in this.sfTradeStrategies)
            {
                list.Add(t.Name);
            }
		    return list.ToArray();
		}

		public TradeStrategy NewItem()
		{
            // The strategy is created in the shared session but not saved; the caller must save
            // it. Its four scripts are marked Aggregated, so XPO saves and deletes them together
            // with the strategy.
            TradeStrategy ts = new TradeStrategy(this.sfSession);
            ts.Name = "";
            ts.Description = "";
            ts.Valid = false;

            ts.BuyScript = new TradeScript(this.sfSession);
            ts.SellScript = new TradeScript(this.sfSession);
            ts.ExitLongScript = new TradeScript(this.sfSession);
            ts.ExitShortScript = new TradeScript(this.sfSession);
		    return ts;
		}

		public TradeStrategy Item(string sName)
		{
            TradeStrategy ts = null;
            if (!string.IsNullOrEmpty(sName))
            {
                try
                {
                    // Narrows the loaded collection with a Name equality filter and returns the
                    // first match, so when two rows share a name the earlier one in collection
                    // order wins.
                    CriteriaOperator[] parms = new CriteriaOperator[3];
                    parms[0] = new BinaryOperator("Name", sName, BinaryOperatorType.Equal);
                    sfTradeStrategies.Criteria = new GroupOperator(GroupOperatorType.And, parms);
                    if (sfTradeStrategies.Count > 0)
                    {
                        ts = this.sfTradeStrategies[0];
                    }
                }
                catch (Exception e)
                {
                    Debug.Log(e);
                }
            }
            // Clearing Criteria restores the full list for Items and Names. It runs on every path,
            // including an empty name and a caught exception.
            if (this.sfTradeStrategies != null) this.sfTradeStrategies.Criteria = null;
		    return ts;
		}
	}

    /// <summary>
    /// Persistent strategy. XPO stores its public fields as columns, and each of the four script
    /// references points at its own TradeScript row.
    /// </summary>
    public class TradeStrategy : XPObject
    {
        public string Name;
        public string Description;
        public bool Valid;

        [Aggregated] public TradeScript BuyScript;
        [Aggregated] public TradeScript SellScript;
        [Aggregated] public TradeScript ExitLongScript;
        [Aggregated] public TradeScript ExitShortScript;

        public TradeStrategy(Session sfFile) : base(sfFile)
        {
        }

        /// <summary>
        /// Parameterless constructor that XPO uses when it builds objects from rows read back from
        /// the file.
        /// </summary>
        protected TradeStrategy()
            : base()
        {
        }
    }

    /// <summary>
    /// One script body with its name, description and validity flag, referenced from a
    /// TradeStrategy.
    /// </summary>
    public class TradeScript : XPObject
    {
        public string Name;
        public string Description;
        public string Script;
        public bool Valid;

        public TradeScript(Session sfFile) : base(sfFile)
        {
        }

        protected TradeScript()
            : base()
        {
        }
    }

    /// <summary>
    /// Same pattern as TradeScripts, for Broker records: load all rows in the constructor, filter
    /// by Name in Item, then clear the filter.
    /// </summary>
    public class Brokers 
    {
        protected Session sfSession;
		protected XPCollection<Broker> sfBrokers;

        public Brokers(string sWorkFile)
		{
			try
			{
				string str = SQLiteConnectionProvider.GetConnectionString(sWorkFile);
				XpoDefault.DataLayer = XpoDefault.GetDataLayer(str, AutoCreateOption.DatabaseAndSchema);
				this.sfSession = new Session(XpoDefault.DataLayer);
				this.sfBrokers = new XPCollection<Broker>(this.sfSession);
                this.sfBrokers.Load();
			}
			catch (Exception e)
			{
				Debug.Log(e);
			}
		}

		public XPCollection<Broker> Items
		{
			get
			{
				return this.sfBrokers;
			}
		}

		/// <summary>
		/// Returns an unsaved broker whose text fields are all set to empty strings rather than
		/// null.
		/// </summary>
		public Broker NewItem()
		{
            Broker b = new Broker(this.sfSession);
            b.Provider = "";
            b.Name = "";
            b.Login = "";
            b.Password = "";
            b.Param_1 = "";
            b.Param_2 = "";
            b.Param_3 = "";
            b.Param_4 = "";
            b.Param_5 = "";
            b.Param_6 = "";
            b.Param_7 = "";
		    return b;
		}

		public Broker Item(string sName)
		{
            Broker b = null;
            if (!string.IsNullOrEmpty(sName))
            {
                try
                {
                    // Returns the first broker named sName. It returns null for an empty name, for
                    // no match, or after a logged exception, and the filter below is reset in
                    // every case.
                    CriteriaOperator[] parms = new CriteriaOperator[3];
                    parms[0] = new BinaryOperator("Name", sName, BinaryOperatorType.Equal);
                    sfBrokers.Criteria = new GroupOperator(GroupOperatorType.And, parms);
                    if (sfBrokers.Count > 0)
                    {
                        b = this.sfBrokers[0];
                    }
                }
                catch (Exception e)
                {
                    Debug.Log(e);
                }
            }
            if (this.sfBrokers != null) this.sfBrokers.Criteria = null;
		    return b;
		}
	}

    // Broker object to serialize
    public class Broker : XPObject
    {
        public string Provider;

        public string Name;

        public string Login;

        public string Password;

        // Reserved System Parameters:
        public string Param_1;
        public string Param_2;
        public string Param_3;
        public string Param_4;
        public string Param_5;
        public string Param_6;
        public string Param_7;

        public Broker(Session sfFile) : base(sfFile)
        {
        }
    }

    /// <summary>
    /// Wraps one portfolio file chosen with Open. IsOpen is true only between a successful Open and
    /// the next Close.
    /// </summary>
    public class Portfolio 
    {
        protected IDataLayer sfDataLayer;
        protected Session sfSession;
        protected Favorites sfFavorites;
        protected string sPath;

        /// <summary>
        /// Created lazily by both Symbol overloads and dropped by Open and Close, so it never
        /// outlives the session it was built on.
        /// </summary>
        protected XPCollection<Symbol> sfSymbols;

        public Portfolio(string sDefaultFile)
		{
			// Only sets XpoDefault.DataLayer for sDefaultFile and creates no session, so Symbol
			// and Favorites need a successful Open first.
			try
			{
				string str = SQLiteConnectionProvider.GetConnectionString(sDefaultFile);
				XpoDefault.DataLayer = XpoDefault.GetDataLayer(str, AutoCreateOption.DatabaseAndSchema);
			}
			catch (Exception e)
			{
				Debug.Log(e);
			}
		}

        public bool Open(string sFile)
        {
            // State is cleared before anything else, so a failed Open leaves the portfolio closed,
            // with Path null and the cached collections dropped.
            this.sPath = null;
            this.sfSymbols = null;
            this.sfFavorites = null;
			try
			{
				string str = SQLiteConnectionProvider.GetConnectionString(sFile);
				// Uses a private data layer instead of XpoDefault, so this file stays separate
				// from the default layer set by the constructor and by the other wrappers.
				this.sfDataLayer = XpoDefault.GetDataLayer(str, AutoCreateOption.DatabaseAndSchema);
				this.sfSession = new Session(this.sfDataLayer);

                // An empty Version table means a new file, which is stamped with the current
                // version. Otherwise the first row must equal Resources.SF_STG_VERSION exactly: a
                // stored "2.0" against the constant "2.1" makes Open disconnect and return false.
                XPCollection vers = new XPCollection(typeof(Version));
                vers.Session = this.sfSession;
                vers.Load();
                if (vers.Count == 0)
                {
                    Version tmpVer = new Version(this.sfSession);
                    tmpVer.Save();
                }
                else
                {
                    Version curVer = (Version)vers[0];
                    if (curVer.Number != Resources.SF_STG_VERSION)
                    {
                        this.sfSession.Disconnect();
                        this.sfSession = null;
                        this.sfDataLayer = null;
                        // Also disconnects the global default session, the same teardown Close
                        // performs.
                        Session.DefaultSession.Disconnect();
                        return false;
                    }
                }
            }
            catch (Exception e)
			{
				// Any exception while opening is handled like a version mismatch: it is logged,
				// the session is disconnected and released, and Open returns false.
				Debug.Log(e);
                if (this.sfSession != null) this.sfSession.Disconnect();
                this.sfSession = null;
                this.sfDataLayer = null;
                Session.DefaultSession.Disconnect();
                return false;
			}

            // sPath is set only here, after every check has passed, and IsOpen tests exactly this
            // field.
            this.sPath = sFile;
            return true;
        }

        public void Close()
        {
            // Also works when nothing is open, because the session is null-checked before
            // Disconnect.
            this.sPath = null;
            this.sfSymbols = null;
            this.sfFavorites = null;
            if (this.sfSession != null) this.sfSession.Disconnect();
            this.sfSession = null;
            this.sfDataLayer = null;
            Session.DefaultSession.Disconnect();
        }

        public bool IsOpen()
        {
            return !string.IsNullOrEmpty(this.sPath);
        }

        public string Path()
        {
            return this.sPath;
        }

        public Storage.Symbol Symbol(string sServer, string sDB, string sTable)
        {
            // Returns the Symbol keyed by server, database and table, and creates and saves one
            // when no row matches. A null or empty part returns null, and so does a logged
            // exception.
            if (sServer == null || sDB == null || sTable == null) return null;
            if ((sServer.Length < 1) || (sDB.Length < 1) || (sTable.Length < 1)) return null;

		    try
		    {
                if (null == this.sfSymbols) 
                {
                    this.sfSymbols = new XPCollection<Symbol>(this.sfSession);
                }
                CriteriaOperator[] parms = new CriteriaOperator[3];
                parms[0] = new BinaryOperator("Server", sServer, BinaryOperatorType.Equal);
                parms[1] = new BinaryOperator("Database", sDB, BinaryOperatorType.Equal);
                parms[2] = new BinaryOperator("Table", sTable, BinaryOperatorType.Equal);
                // The three equality tests are joined with And, so only the exact triple matches.
                // The filter stays on the cached collection after return, which is why Symbol(int)
                // clears it before its lookup.
                sfSymbols.Criteria = new GroupOperator(GroupOperatorType.And, parms);
                if (sfSymbols.Count > 0)
                {
                    return this.sfSymbols[0];
                }
                else
                {
			        Symbol s = new Symbol(this.sfSession);
                    s.Server = sServer;
                    s.Database = sDB;
                    s.Table = sTable;
                    s.Save();
                    // Reload refreshes the cached collection so it includes the row just saved.
                    this.sfSymbols.Reload();
                    return s;
                }
		    }
		    catch (Exception e)
		    {
			    Debug.Log(e);
		    }

            return null;
        }

        public Storage.Symbol Symbol(int ID)
        {
            if (null == this.sfSymbols)
            {
                this.sfSymbols = new XPCollection<Symbol>(this.sfSession);
            }
            sfSymbols.Criteria = null;
            // Looks up by Oid in the unfiltered collection; Lookup returns null when no object has
            // that key.
            Storage.Symbol s = this.sfSymbols.Lookup(ID);
            return s;
        }

        /// <summary>
        /// Built lazily on the current session and cached until Open or Close clears it, so after a
        /// reopen callers get a list bound to the new session.
        /// </summary>
        public Storage.Favorites Favorites
        {
            get 
            {
                if (null == this.sfFavorites) 
                {
                    this.sfFavorites = new Favorites(this.sfSession);
                }
                return this.sfFavorites;
            }
        }
    }

    /// <summary>
    /// Persistent pair of a name and a description.
    /// </summary>
    public class Model : XPObject
    {
        public string Name;
        public string Description;

        public Model(Session sfFile) : base(sfFile)
        {
        }
    }

    /// <summary>
    /// Row written once into a new portfolio file. Its constructor stamps the format number that
    /// Open compares later.
    /// </summary>
    public class Version : XPObject
    {
        public string Number;
        public string Description;

        public Version(Session sfFile) : base(sfFile)
        {
            this.Number = Storage.Resources.SF_STG_VERSION;
            this.Description = "StockFusion Portfolio File, version 2.0";
        }
    }

    /// <summary>
    /// Persistent data source identified by Server, Database and Table, with display, forecast and
    /// order values. Its aggregated child collections are deleted together with it. The three
    /// Algorithm collections use separate associations, so each Algorithm row links back through
    /// AlgorithmSymbol, LineStudySymbol or ExpertSymbol.
    /// </summary>
    public class Symbol : XPObject
    {
        // Symbol
        public string               Server;
        public string               Database;
        public string               Table;

        public int                  Period;
        public int                  MinPeriod;
        public int                  MaxPeriod;

        public string               SymbolName;
        public string               Exchange;
        public int                  Type;
        public int                  Length;
        public bool                 Intraday;
        public bool                 RealTime;
        public bool                 AutoTrade;
        public int                  ConnectionStaus;

        public string               Column;
        public System.DateTime      Date;
        public double               Price;
        public double               Volume;
        public double               Forecast;
        public double               Change;
        public double               Profit;
        public int                  HistoryLength;
        /// <summary>
        /// These initializers give a new symbol a one-step forecast and 100 chart points; rows
        /// loaded from the file keep their stored values.
        /// </summary>
        public int                  ForecastLength = 1;
        public int                  NumChartPoints = 100;

        public int                  LastSignal;
        public double               LastSignalPrice;
        public System.DateTime      LastSignalTime;

        public double               OrderQuantity;
        public double               OrdeStop;

        public string               Model;

        [Aggregated, Association("Symbol-Charts")]
        public XPCollection<Chart> Charts { get { return GetCollection<Chart>("Charts"); } }

        [Association("Symbol-Algorithms"), Aggregated]
        public XPCollection<Algorithm> Algorithms { get { return GetCollection<Algorithm>("Algorithms"); } }

        [Aggregated, Association("Symbol-LineStudies")]
        public XPCollection<Algorithm> LineStudies { get { return GetCollection<Algorithm>("LineStudies"); } }

        [Association("Symbol-Experts"), Aggregated]
        public XPCollection<Algorithm> Experts { get { return GetCollection<Algorithm>("Experts"); } }

        [Aggregated, Association("Symbol-Strategy")]
        public XPCollection<StrategySettings> Strategies { get { return GetCollection<StrategySettings>("Strategies"); } }

        public Symbol(Session sfFile) : base(sfFile)
        {
        }

        // Don't delete it! 
        // It works as a kind of it's constructor downstream fired event
        protected Symbol() : base()
        {
        }

        // IsNew
        public bool IsNew
        {
            get
            {
                // A symbol counts as new until Column holds non-blank text, so null, empty or
                // whitespace all count as new.
                return (string.IsNullOrWhiteSpace(this.Column));
            }
        }

        // Init() creates the initial strategy and charts
        public bool Init(
            )
        {
            // Creation depends on Charts alone. When there are no charts it adds one
            // StrategySettings and four Charts and saves, so a symbol that has charts but no
            // strategy is left as it is. It always returns true.
            if (this.Charts.Count == 0) 
            {
                Strategies.Add(new StrategySettings(this.Session));
                for (int i = 0; i < 4; i++)
                {
				    Charts.Add(new Chart(this.Session));
                }
			    Save();
            }

            return true;
        }

	    public StrategySettings Strategy
	    {
		    get 
            {
                // Init runs first, so the first access on a fresh symbol creates and saves the
                // default strategy. Null comes back only when charts exist but no strategy does.
                Init();
                if (this.Strategies.Count > 0)
			    {
				    return Strategies[0];
			    }
			    return null;
            
		    }
	    }

        public Chart Chart(int idx)
	    {
            Init();
            // An index out of range falls back to the first chart: with four charts, idx 7 or -1
            // returns Charts[0].
            if ((idx >= 0) && (idx < this.Charts.Count))
            {
		        return Charts[idx];
            }
            return Charts[0];
        }

	    private string Predictor;
	    public string Expert
	    {
		    get
		    {
                return Predictor;
            }
		    set
		    {
                Predictor = value;
            }
	    }

	    public Algorithm ExpertAdviser
	    {
		    get
		    {
                // Returns the Experts entry whose name equals Expert. On first access for that
                // name it creates, attaches and saves one. A blank name or Resources.SF_STR_NONE
                // gives null.
                if (string.IsNullOrWhiteSpace(Predictor) || (Predictor == Resources.SF_STR_NONE)) return null;

                foreach (Algorithm algorithm in Experts)
				{
					if (algorithm.Name == Predictor)
					{
						return algorithm;
					}
				}

                Algorithm a = new Algorithm(this.Session);
                a.Name = Predictor;
                this.Experts.Add(a);
                Save();

                return a;
            }
	    }

        public string [] Algorithm()
        {
            // Names of the Algorithms collection in its own order; an empty array when there are
            // none.
            string [] list = new string[this.Algorithms.Count];

            for (int i = 0; i < this.Algorithms.Count; i++)
            {
                list[i] = Algorithms[i].Name;
            }

            return list;
        }

        public Algorithm Algorithm(string sName)
        {
            // Exact, case-sensitive name match. The first match wins, and a blank name returns
            // null without searching.
            if (string.IsNullOrWhiteSpace(sName)) return null;

            foreach(Algorithm a in this.Algorithms)
            {
                if (a.Name == sName) 
                {
                    return a;
                }
            }

            return null;
        }

        private static int GenNewID()
        {
            // Takes a fresh Guid's hash code with the sign removed. Existing IDs are not searched,
            // so this gives no guarantee of uniqueness.
            Guid g = Guid.NewGuid();
            int ID = g.GetHashCode();
            return System.Math.Abs(ID);
        }

        // Add new algorithm if not exists - used form plug-ins to register it
        public bool AddAlgorithmUnique(string sName)
        {
            // Returns false for an empty name, for the none marker, or for a name already in
            // Algorithms. Only Algorithms is searched, not LineStudies or Experts.
            if (string.IsNullOrEmpty(sName)) return false;
            if (sName == Resources.SF_STR_NONE) return false;

            for (int i = 0; i < this.Algorithms.Count; i++)
            {
                if (sName == this.Algorithms[i].Name) 
                {
                    return false;
                }
            }

            Algorithm a = new Algorithm(this.Session);
            a.Name = sName;
            a.ID = GenNewID();
            this.Algorithms.Add(a);

            Save();

            return true;
        }

        // Add New ALgorith
        public Algorithm AddAlgorithm(string sName)
        {
            // Unlike AddAlgorithmUnique, this adds even when the name already exists, and
            // Algorithm(sName) then returns the earlier of the two rows.
            if (string.IsNullOrWhiteSpace(sName)) return null;
            if (sName == Resources.SF_STR_NONE) return null;

            Algorithm a = new Algorithm(this.Session);
            a.Name = sName;
            a.ID = GenNewID();
            this.Algorithms.Add(a);

            Save();

            return a;
        }

        // Add Line study
        public Algorithm AddLineStudy(string sName)
        {
            // Same as AddAlgorithm but attaches the row to LineStudies, so its LineStudySymbol
            // points back at this symbol.
            if (string.IsNullOrWhiteSpace(sName)) return null;
            if (sName == Resources.SF_STR_NONE) return null;

            Algorithm a = new Algorithm(this.Session);
            a.Name = sName;
            a.ID = GenNewID();
            this.LineStudies.Add(a);

            Save();

            return a;
        }

        // Remove algorithm
        public void RemoveAlgorithm(string sName)
        {
            // Deletes the first Algorithm with that name and returns at once, so the Save below
            // runs only when no name matched.
            for (int i = 0; i < this.Algorithms.Count; i++)
            {
                if (sName == this.Algorithms[i].Name) 
                {
                    this.Algorithms[i].Delete();
                    return;
                }
            }

            Save();
        }

        // Remove Line Study
        public void RemoveLineStudy(string sName)
        {
            // Same flow as RemoveAlgorithm, applied to LineStudies.
            for (int i = 0; i < this.LineStudies.Count; i++)
            {
                if (sName == this.LineStudies[i].Name) 
                {
                    this.LineStudies[i].Delete();
                    return;
                }
            }

            Save();
        }

        // Clear Algorithms
        public void ClearAlgorithms()
        {
            // Removes every algorithm and then every line study, always taking index 0; Experts
            // are left untouched, and the symbol is saved once at the end.
            while (this.Algorithms.Count > 0)
            {
                Algorithms[0].Delete();
            }
            while (this.LineStudies.Count > 0)
            {
                LineStudies[0].Delete();
            }

            Save();
        }

        // Get Linestudy settings
        public Algorithm LineStudy(string sName)
        {
            // Returns the first line study with that exact name, or null.
            for (int i = 0; i < this.LineStudies.Count; i++)
            {
                if (sName == this.LineStudies[i].Name) 
                {
                    return LineStudies[i];
                }
            }

            return null;
        }
    }

    /// <summary>
    /// Display settings for one chart pane of a Symbol. The initializers give a newly created chart
    /// type 3, the Default schema, and every overlay shown except annotations.
    /// </summary>
    public class Chart : XPObject
    {
        [Association("Symbol-Charts")]
        public Symbol ChartSymbol;

        public int ColorBackground;
        public int ColorForeground;
        public int ColorGrid;
        public int ColorLine;
        public int ColorVolume;
        public int ColorAskLine;
        public int ColorTrades;

        public int ChartType = 3;
        public double Height;
        public bool ShowHint = true;
        public bool ShowGrid = true;
        public bool ShowVolume = true;
        public bool ShowAnnotations;
        public bool ShowAskLine = true;
        public bool ShowOrderLevels = true;

        public string ColorSchema = "Default";
        public string ColorPalette = "Nature Colors";

        protected Chart()
            : base()
        {
        }

        public Chart(Session sfFile) : base(sfFile)
        {
        }
    }

    /// <summary>
    /// Named algorithm entry owned by a Symbol through one of three associations. It has aggregated
    /// Setting rows of name and value and Line rows of style, and the setting helpers keep values
    /// as strings and parse them on read.
    /// </summary>
    public class Algorithm : XPObject
    {
        [Association("Symbol-Algorithms")]
        public Symbol AlgorithmSymbol;

        [Association("Symbol-LineStudies")]
        public Symbol LineStudySymbol;

        [Association("Symbol-Experts")]
        public Symbol ExpertSymbol;

        public int ID;
        public string Name;
        public int Window;

        [Aggregated, Association("Algorithm-Lines")]
        public XPCollection<Line> Lines { get { return GetCollection<Line>("Lines"); } }

        [Aggregated, Association("Algorithm-Settings")]
        public XPCollection<Setting> Settings { get { return GetCollection<Setting>("Settings"); } }

        public Dictionary<string, string> SettingValues
        {
            get
            {
                // Builds a new name-to-value map on each call. Dictionary.Add throws when two
                // settings share a name or a name is null.
                Dictionary<string, string> aSettings = new Dictionary<string, string>();
                foreach (Setting m in Settings)
                {
                    aSettings.Add(m.Name, m.Value);
                }
                return aSettings;
            }
        }

        public List<string> SettingList
        {
            get
            {
                // Values only, in collection order, with the names dropped.
                List<string> aSettings = new List<string>();
                foreach (Setting m in Settings)
                {
                    aSettings.Add(m.Value);
                }
                return aSettings;
            }
        }

        public Setting Setting(string name)
        {
            // Returns the first setting with that exact name, or null.
            foreach (Setting m in Settings)
            {
                if (m.Name == name)
                {
                    return m;
                }
            }
            return null;
        }

        public Setting AddSetting(string name, string value)
        {
            // Reuses the first setting with that name or creates one, then writes name and value,
            // adds it to Settings and saves the algorithm. Repeated calls with one name therefore
            // update the same row.
            Setting m = null;
            foreach (Setting s in Settings)
            {
                if (s.Name == name)
                {
                    m = s;
                    break;
                }
            }
            if (m == null)
            {
                m = new Setting(this.Session);
            }
            m.Name = name;
            m.Value = value;
            Settings.Add(m);
            Save();
            return m;
        }

        /// <summary>
        /// Changes only an existing setting's value and does not save. It returns false when the
        /// name is absent, without adding it.
        /// </summary>
        public bool SettingSet(string name, string val)
        {
            foreach (Setting s in Settings)
            {
                if (s.Name == name)
                {
                    s.Value = val;
                    return true;
                }
            }
            return false;
        }

        public string SettingString(string name, string defVal="")
        {
            // The first matching row wins. defVal is returned only when no row has that name, so a
            // stored null value is returned as null.
            foreach (Setting m in Settings)
            {
                if (m.Name == name)
                {
                    return m.Value;
                }
            }
            return defVal;
        }

        public int SettingInteger(string name, int defVal=0)
        {
            int res = defVal;
            // Reads with SettingString's empty default, so a missing name yields an empty string
            // whose parse fails and leaves defVal. A value "12" returns 12, while "abc" or a
            // missing name with defVal 5 returns 5.
            string val = SettingString(name);
            try { 
                res = int.Parse(val);
            }
            catch { }
            return res;
        }

        public double SettingDouble(string name, double defVal=0.0)
        {
            double res = defVal;
            string val = SettingString(name);
            try { 
                // double.Parse uses the current culture, so the decimal separator it accepts
                // depends on the machine; any parse failure returns defVal.
                res = double.Parse(val);
            }
            catch { }
            return res;
        }

        public bool SettingBoolean(string name, bool defVal=false)
        {
            bool res = defVal;
            string val = SettingString(name);
            try
            {
                // bool.Parse accepts "true" or "false" in any letter case with surrounding
                // whitespace; anything else, including a missing setting, returns defVal.
                res = bool.Parse(val);
            }
            catch { }
            return res;
        }

        public Line AddLine(string name, int color, int width, int style)
        {
            // Reuses the first line with that name or creates one, overwrites color, style and
            // width, always sets Visible to true, and saves the algorithm.
            Line l = null;
            foreach (Line s in Lines)
            {
                if (s.Name == name)
                {
                    l = s;
                    break;
                }
            }
            if (l == null)
            {
                l = new Line(this.Session);
            }
            l.Name = name;
            l.Color = color;
            l.Style = style;
            l.Width = width;
            l.Visible = true;
            Lines.Add(l);
            Save();
            return l;
        }

        public Line Line(string name)
        {
            // Returns the first line with that exact name, or null.
            foreach(Line l in Lines)
            {
                if (l.Name == name)
                {
                    return l;
                }
            }
            return null;
        }

        public int LineColor(string name, int defVal=0)
        {
            // Falls back to defVal when no line has the name, and LineWidth and LineStyle below do
            // the same with a default of 1.
            Line l = Line(name);
            if (l != null)
            {
                return l.Color;
            }
            return defVal;
        }

        public int LineWidth(string name, int defVal=1)
        {
            Line l = Line(name);
            if (l != null)
            {
                return l.Width;
            }
            return defVal;
        }

        public int LineStyle(string name, int defVal=1)
        {
            Line l = Line(name);
            if (l != null)
            {
                return l.Style;
            }
            return defVal;
        }

        public Algorithm(Session sfFile) : base(sfFile)
        {
        }

        protected Algorithm()
            : base()
        {
        }
    }

    /// <summary>
    /// One name-value string pair that belongs to an Algorithm through SettingIndicator.
    /// </summary>
    public class Setting : XPObject 
    {
        [Association("Algorithm-Settings")]
        public Algorithm SettingIndicator;

        public string Name;
        public string Value;

        public Setting(Session sfFile) : base(sfFile)
        {
        }

        protected Setting()
            : base()
        {
        }
    }

    /// <summary>
    /// Style of one plotted line of an Algorithm. Panel is stored, but AddLine does not set it.
    /// </summary>
    public class Line : XPObject
    {
        [Association("Algorithm-Lines")]
        public Algorithm LineIndicator;

        public string Name;
        public string Panel;
        public int Color;
        public int Width;
        public int Style;
        public bool Visible;

        public Line(Session sfFile) : base(sfFile)
        {
        }

        protected Line()
            : base()
        {
        }
    }

    /// <summary>
    /// Per-symbol trade thresholds, tolerances, commissions, slippage and quantity. Init creates
    /// one for each new symbol, and Symbol.Strategy returns the first.
    /// </summary>
    public class StrategySettings : XPObject
    {
        [Association("Symbol-Strategy")]
        public Symbol ChartSymbol;

        public string   Name;
        public double   EntryPriceThreshold;
        public double   ExitPriceThreshold;
        public double   EntryToleranceValue;
        public double   ExitToleranceValue;
        public double   EntryComissionValue;
        public double   ExitComissionValue;
        public double   EntrySlippageValue;
        public double   ExitSlippageValue;
        public int      Quantity;

        public StrategySettings(Session sfFile) : base(sfFile)
        {
        }

        protected StrategySettings()
            : base()
        {
        }
    }

    /// <summary>
    /// Stores only a Symbol's Oid as a plain int, with no association to the Symbol row.
    /// </summary>
    public class Favorite : XPObject
    {
        public int SymbolID;
        public Favorite(Session sfFile) : base(sfFile)
        {
        }

        protected Favorite()
            : base()
        {
        }
    }

    /// <summary>
    /// Ordered list of favorite symbol IDs kept in the portfolio's session. Its collection is
    /// created lazily by Init on first use.
    /// </summary>
    public class Favorites
    {
        private Session sfSession;
        /// <summary>
        /// Stays null until Init runs; every public method calls Init before touching it.
        /// </summary>
        private XPCollection<Storage.Favorite> sfFavorites;

        public Favorites(Session sfFile) 
        {
            this.sfSession = sfFile;
        }

        private void Init()
        {
            if (this.sfFavorites == null) 
            {
                this.sfFavorites = new XPCollection<Favorite>(this.sfSession);
            }
        }

        public int[] Symbols()
        {
            Init();

            // The array length equals the collection count, and a null entry leaves 0 in its slot,
            // so positions match the indexes Remove expects.
            int ind = 0;
            int[] list = new int[this.sfFavorites.Count];
            foreach (Storage.Favorite f in this.sfFavorites)
            {
                if (f != null)
                {
                    list[ind] = f.SymbolID;
                }
                ind++;
            }
            return list;
        }

        public bool Add(Storage.Symbol Sym)
        {
            if (Sym == null) return false;

            if (this.sfFavorites == null) 
            {
                Init();
            }

            // Duplicate check by Oid: adding a symbol already in the list returns false and writes
            // nothing.
            foreach (Storage.Favorite f in this.sfFavorites)
            {
                if (f.SymbolID == Sym.Oid) return false;
            }

            Storage.Favorite tmp = new Favorite(this.sfSession);
            tmp.SymbolID = Sym.Oid;
            tmp.Save();

            // Reload refreshes the collection so the new row shows up in Count and at its index.
            this.sfFavorites.Reload();

            return true;
        }

        public bool Remove(int index)
        {
            if (this.sfFavorites == null) 
            {
                Init();
            }
            // The index is a position in the current collection, the same as in the Symbols array.
            // Out of range returns false; otherwise the row leaves the collection and is deleted
            // from the database.
            if ((index >= 0) && (index < this.sfFavorites.Count)) 
            {
                Storage.Favorite fav = this.sfFavorites[index];
                if (fav != null) 
                {
                    this.sfFavorites.Remove(fav);
                    fav.Delete();
                    return true;
                }
            }
            return false;       
        }

        public void Clear()
        {
            Init();
            // Walks backwards so that removing an item does not shift the indexes still to be
            // visited.
            for (int index = this.sfFavorites.Count-1; index >= 0; index--) 
            {
                Storage.Favorite fav = this.sfFavorites[index];
                if (fav != null) 
                {
                    this.sfFavorites.Remove(fav);
                    fav.Delete();
                }
            }
        }
    }

    /// <summary>
    /// Plain in-memory message record with property wrappers over private fields. DataObject(true)
    /// marks it for data-binding tools, and it is not an XPObject, so none of the storage code here
    /// saves it.
    /// </summary>
    [DataObject(true)]
    public class Message
    {
        private int     iID;
        private string  sFrom;
        private string  sTo;
        private string  sCC;
        private string  sDate;
        private string  sStatus;
        private string  sPriority;
        private string  sSubject;
        private string  sBody;
        private int     iAttachment;
        private int     iParent;
        private int     iViews;

        public int ID
        {
		    get {
                return this.iID;
            }
            set {
                this.iID = value;
            }
        }

        public string From
        {
		    get {
                return this.sFrom;
            }
            set {
                this.sFrom = value;
            }
        }

        public string To
        {
		    get {
                return this.sTo;
            }
            set {
                this.sTo = value;
            }
        }

        public string CC
        {
		    get {
                return this.sCC;
            }
            set {
                this.sCC = value;
            }
        }

        public string Date
        {
		    get {
                return this.sDate;
            }
            set {
                this.sDate = value;
            }
        }

        public string Status
        {
		    get {
                return this.sStatus;
            }
            set {
                this.sStatus = value;
            }
        }

        public string Priority
        {
		    get {
                return this.sPriority;
            }
            set {
                this.sPriority = value;
            }
        }

        public string Subject
        {
		    get {
                return this.sSubject;
            }
            set {
                this.sSubject = value;
            }
        }

        public string Body
        {
		    get {
                return this.sBody;
            }
            set {
                this.sBody = value;
            }
        }

        public int Attachment
        {
		    get {
                return this.iAttachment;
            }
            set {
                this.iAttachment = value;
            }
        }

        public int Parent
        {
		    get {
                return this.iParent;
            }
            set {
                this.iParent = value;
            }
        }

        public int Views
        {
		    get {
                return this.iViews;
            }
            set {
                this.iViews = value;
            }
        }
    }

	/// <summary>
	/// String constants: the settings key path, the file names, the portfolio format version that
	/// Open compares, and the marker that means no selection.
	/// </summary>
	public static  class Resources
	{
        // The general studio settings
		public const string SF_REG_SETTINGS   = @"Software\CynoNo\StockFusion\Studio";           // StockFusion Settings 

        // Portfolio file name
        public const string SF_PORTFOLIO      = @"Portfolio.sfp";

        /// <summary>
        /// Open compares this with exact string equality, so changing it makes Open reject every
        /// portfolio file stamped with the old value.
        /// </summary>
        public const string SF_STG_VERSION    = @"2.1";

        // Additional files
        public const string SF_BROKERS        = @"Brokers.sfb";
        public const string SF_STRATEGIES     = @"Strategies.sfs";

        /// <summary>
        /// Used by Symbol to mean no selection: ExpertAdviser returns null for it, and the add
        /// methods refuse it as a name.
        /// </summary>
        public const string SF_STR_NONE       = @"[None]";
	}
}
