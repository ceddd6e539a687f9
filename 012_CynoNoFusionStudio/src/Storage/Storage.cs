/*
 * Defines the stored portfolio model and reads and writes it through XPO over a SQLite file.
 * Portfolio opens a file, checks or writes its Version record, and finds or creates Symbol records
 * by server, database and table. Each Symbol owns a StrategySettings and a set of named Chart
 * records, and each Chart keeps its algorithm names as one newline-joined string. Favorites keeps
 * a list of symbol ids in the same session. Message is a plain data holder with no storage code
 * here.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;

using CynoNo.Fusion;
using CynoNo.Fusion.Data;
using CynoNo.Forecast;
using CynoNo.Forecast.Engine;

namespace CynoNo.Fusion.Studio.Storage
{
    [System.ComponentModel.DataObject(true)]
    public class Message
    {
        private int iID;
        private string sFrom;
        private string sTo;
        private string sCC;
        private string sDate;
        private string sStatus;
        private string sPriority;
        private string sSubject;
        private string sBody;
        private int iAttachment;
        private int iParent;
        private int iViews;

        public int ID
        {
            get { return (iID); }
            set { iID = value; }
        }
        public string From
        {
            get { return (sFrom); }
            set { sFrom = value; }
        }
        public string To
        {
            get { return (sTo); }
            set { sTo = value; }
        }
        public string CC
        {
            get { return (sCC); }
            set { sCC = value; }
        }
        public string Date
        {
            get { return (sDate); }
            set { sDate = value; }
        }
        public string Status
        {
            get { return (sStatus); }
            set { sStatus = value; }
        }
        public string Priority
        {
            get { return (sPriority); }
            set { sPriority = value; }
        }
        public string Subject
        {
            get { return (sSubject); }
            set { sSubject = value; }
        }
        public string Body
        {
            get { return (sBody); }
            set { sBody = value; }
        }
        public int Attachment
        {
            get { return (iAttachment); }
            set { iAttachment = value; }
        }
        public int Parent
        {
            get { return (iParent); }
            set { iParent = value; }
        }
        public int Views
        {
            get { return (iViews); }
            set { iViews = value; }
        }
    }

    /// <summary>
    /// Every Symbol lookup and the Favorites list go through sfSession, so Open must succeed before
    /// they are used.
    /// </summary>
    public class Portfolio
    {
        protected IDataLayer sfDataLayer;
        protected Session sfSession;
        protected Favorites sfFavorites;
        
        protected string sPath;
        /// <summary>
        /// Cached collection shared by both Symbol overloads; each call overwrites its Criteria, so
        /// the filter from one call does not survive the next.
        /// </summary>
        protected XPCollection<Symbol> sfSymbols;

        /// <summary>
        /// Sets the process-wide XPO default data layer to UserPortfolio.sfp under the work path.
        /// Open later builds its own data layer and session rather than using this default.
        /// Failures are logged and swallowed, so the object is still constructed.
        /// </summary>
        public Portfolio()
        {
            try
            {
                string sFile = Manager.WorkPath();
                sFile += "\\";
                sFile += "UserPortfolio.sfp";
                string sSQLPath = SQLiteConnectionProvider.GetConnectionString(sFile);
                XpoDefault.DataLayer = XpoDefault.GetDataLayer(sSQLPath, AutoCreateOption.DatabaseAndSchema);
            }
            catch (Exception e)
            {
                CynoNo.Util.Debug.Log(e);
            }
        }

        /// <summary>
        /// Opens or creates the SQLite file and its schema, then checks the Version record: a new
        /// file gets a 1.0 record and an existing one must already say 1.0. sPath is set only on
        /// success, but sfDataLayer and sfSession are replaced before the check, so a failed Open
        /// still swaps them.
        /// </summary>
        public bool Open(string sFile)
        {
            try
            {
                string sSQLPath = SQLiteConnectionProvider.GetConnectionString(sFile);
                bool bFileExist = File.Exists(sFile);
                sfDataLayer = XpoDefault.GetDataLayer(sSQLPath, AutoCreateOption.DatabaseAndSchema);
                
                sfSession = new Session(sfDataLayer);
                XPCollection sfFile = new XPCollection(typeof(Version));
                sfFile.Session = sfSession;
                sfFile.Load();
                // An empty Version table marks a new file; the Version constructor fills in number
                // 1.0 and a description.
                if (sfFile.Count == 0)
                {
                    
                    Version sfVersion = new Version(sfSession);
                    sfVersion.Save();
                }
                else
                {
                    Version sfVersion = (Version)sfFile[0];
                    // Any other version text makes Open return false without recording the path.
                    if (sfVersion.Number != "1.0")
                    {
                        return (false);
                    }
                }
            }
            catch (Exception e)
            {
                CynoNo.Util.Debug.Log(e);
                return (false);
            }
            sPath = sFile;
            return true;
        }

        /// <summary>
        /// Reports whether a successful Open has recorded a non-empty file path.
        /// </summary>
        public bool IsOpen()
        {
            return (sPath.Length > 0);
        }

        public string Path()
        {
            return (sPath);
        }

        /// <summary>
        /// Find-or-create: returns the first symbol matching all three fields, or saves a new one
        /// with them. Null or empty arguments give null. A failed query or save is logged and
        /// returns a new unsaved Symbol, not null.
        /// </summary>
        public Symbol Symbol(string sServer, string sDB, string sTable)
        {
            if ((sServer == null) || (sDB == null) || (sTable == null)) return (null);
            if ((sServer.Length < 1) || (sDB.Length < 1) || (sTable.Length < 1)) return (null);
            try
            {
                string sFilter = "Server == ? AND ";
                sFilter += "Database == ? AND ";
                sFilter += "Table == ?";

                if (sfSymbols == null)
                {
                    sfSymbols = new XPCollection<Symbol>(sfSession);
                }
                // The ? placeholders take the three values in order, so the filter text and the
                // argument order must match.
                sfSymbols.Criteria = CriteriaOperator.Parse(sFilter, sServer, sDB, sTable);
                if (sfSymbols.Count > 0)
                {
                    return sfSymbols[0];
                }
                Symbol sfTarget = new Symbol(sfSession);
                sfTarget.Server = sServer;
                sfTarget.Database = sDB;
                sfTarget.Table = sTable;
                sfTarget.Save();
                // Reload lets the cached collection see the newly saved record on the next query.
                sfSymbols.Reload();
                return (sfTarget);
            }
            catch (Exception e)
            {
                CynoNo.Util.Debug.Log(e);
                return new Symbol(sfSession); ;
            }
        }

        /// <summary>
        /// Clears any filter left by the other overload so the lookup by key searches every symbol.
        /// </summary>
        public Symbol Symbol(int ID)
        {
            if (sfSymbols == null)
            {
                sfSymbols = new XPCollection<Symbol>(sfSession);
            }
            sfSymbols.Criteria = null;
            Symbol sfTarget = sfSymbols.Lookup(ID);
            return (sfTarget);
        }

        /// <summary>
        /// Created on first access and bound to the sfSession current at that moment; it keeps that
        /// session even if a later Open replaces sfSession.
        /// </summary>
        public Favorites Favorites
        {
            get 
            {
                if (sfFavorites == null)
                {
                    sfFavorites = new Favorites(sfSession);
                }
                return sfFavorites; 
            }
        }
    }

    public class Model: XPObject
    {
        public string Name;
        public string Description;

        public Model(Session sfFile)
            : base(sfFile)
        {
        }
    }

    /// <summary>
    /// Marker record stored in each portfolio file; the constructor stamps 1.0, the only number
    /// Open accepts.
    /// </summary>
    public class Version: XPObject
    {
        public string Number;
        public string Description;

        public Version(Session sfFile)
            : base(sfFile)
        {
            Number = "1.0";
            Description = "StockFusion Portfolio File, version 1.0";
        }
    }

    /// <summary>
    /// One instrument record keyed by Server, Database and Table; XPO stores its public fields as
    /// columns.
    /// </summary>
    public class Symbol : XPObject
    {
        [Aggregated]
        public StrategySettings Strategy;
        public string Server;
        public string Database;
        public string Table;
        public string SymbolName;
        public string Exchange;
        public int Type;
        public int Length;
        public int ForecastLength;
        public string Column;
        public DateTime Date;
        public double Price;
        public double Volume;
        public double Forecast;
        public double Change;
        public double Profit;
        public string Expert;
        public string Predictor;
        public int HistoryLength;
        public int Signal;
        public string ActiveChart;
        public string Parameters;
        public string Model;

        /// <summary>
        /// Paired with Chart.ChartSymbol through the Symbol-Charts association name, which must
        /// match on both sides.
        /// </summary>
        [Association("Symbol-Charts")]
        public XPCollection<Chart> Charts
        {
            get { return GetCollection<Chart>("Charts");}
        }

        /// <summary>
        /// ActiveChart defaults to Price, the first chart Init creates.
        /// </summary>
        public Symbol(Session sfFile)
            :base(sfFile)
        {
            ActiveChart = "Price";
        }

        /// <summary>
        /// Does work only when the symbol has no charts: it creates the StrategySettings and the
        /// charts Price, Indicator, Filter and Volume, then saves. Later calls do nothing, and
        /// every call returns true.
        /// </summary>
        public bool Init()
        {
            if (Charts.Count == 0)
            {
                Strategy = new StrategySettings(this.Session);
                Strategy.ChartSymbol = this;
                Charts.Add(new Chart(this.Session, "Price"));
                Charts.Add(new Chart(this.Session, "Indicator"));
                Charts.Add(new Chart(this.Session, "Filter"));
                Charts.Add(new Chart(this.Session, "Volume"));
                Save();
            }
            return (true);
        }

        /// <summary>
        /// Makes sure the charts exist, then returns the chart with exactly this name. An unknown
        /// name falls back to the first chart, which is Price for a symbol set up by Init.
        /// </summary>
        public Chart Chart(string sName)
        {
            Init();
            for (int i = 0; i < Charts.Count; i++)
            {
                if (Charts[i].Name == sName) 
                {
                    return (Charts[i]);
                }
            }
            return Charts[0];
        }

        public Chart GetActiveChart()
        {
            return Chart(ActiveChart);
        }

        /// <summary>
        /// Only sets the field, so the choice is stored only if the symbol is saved afterwards.
        /// </summary>
        public void SelectActiveChart(string type)
        {
            ActiveChart = type;
        }

        /// <summary>
        /// Merges the algorithm names of all charts, keeping first-seen order and dropping
        /// duplicates; for example, Price with "A\nB" and Filter with "B\nC" gives A, B, C.
        /// </summary>
        public string[] Algorithm()
        {
            List<string> sAlgorithm = new List<string>();
            for (int i = 0; i < Charts.Count; i++)
            {
                string[] sNames = Charts[i].Algorithm();
                for (int k = 0; k < sNames.Length; k ++)
                {
                    if (!sAlgorithm.Contains(sNames[k]))
                    {
                        sAlgorithm.Add(sNames[k]);
                    }
                }
            }
            string[] sArray = new string[sAlgorithm.Count];
            sAlgorithm.CopyTo(sArray);
            return (sArray);
        }
    }

    /// <summary>
    /// A named chart that belongs to one symbol. Algorithms holds its algorithm names joined by
    /// newline characters, and the methods below keep that format.
    /// </summary>
    public class Chart : XPObject
    {
        [Association("Symbol-Charts")]
        public Symbol ChartSymbol;
        public string Name;
        public double Height;
        public string Algorithms;

        /// <summary>
        /// Leaves Name and Algorithms unset, unlike the named constructor.
        /// </summary>
        public Chart(Session sfFile)
            : base(sfFile)
        {
        }

        public Chart(Session sfFile, string sName)
            : base(sfFile)
        {
            Name = sName;
            Algorithms = "";
        }

        /// <summary>
        /// An empty string gives an empty array; Split would give one empty element instead.
        /// </summary>
        public string[] Algorithm()
        {
            if (Algorithms.Length == 0)
            {
                return (new string[] { });
            }
            string[] sResult = Algorithms.Split('\n');
            return (sResult);
        }

        /// <summary>
        /// Rejects null, empty, the literal [None] and names already present, returning false.
        /// Otherwise it adds a newline separator only when the list is not empty, appends the name
        /// and saves, so "A" plus "B" becomes "A\nB".
        /// </summary>
        public bool AddAlgorithm(String sName)
        {
            if ((sName == null) || (sName.Length == 0) || (sName == "[None]"))
            {
                return (false);
            }

            string[] sNames = Algorithm();
            foreach (string sFound in sNames)
            {
                if (sFound == sName)
                {
                    return (false);
                }
            }
            if (Algorithms.Length > 0)
            {
                Algorithms += "\n";
            }
            Algorithms += sName;
            Save();
            
            return (true);
        }

        /// <summary>
        /// Rebuilds the string from the remaining names, dropping every entry equal to sName, and
        /// saves even when nothing matched; removing B from "A\nB\nC" gives "A\nC".
        /// </summary>
        public void RemoveAlgorithm(string sName)
        {
            string[] sNames = Algorithm();
            Algorithms = "";
            for (int i = 0; i < sNames.Length; i++)
            {
                if (sNames[i] != sName)
                {
                    if (Algorithms.Length > 0)
                    {
                        Algorithms += "\n";
                    }
                    Algorithms += sNames[i];
                }
            }
            Save();
        }

        public void ClearAlgorithms()
        {
            Algorithms = "";
            Save();
        }
    }

    /// <summary>
    /// Trading parameters for one symbol, created by Symbol.Init and linked back through
    /// ChartSymbol under the Symbol-Strategy association name.
    /// </summary>
    public class StrategySettings : XPObject
    {
        [Association("Symbol-Strategy")]
        public Symbol ChartSymbol;
        public string Name;
        public double EntryPriceThreshold;
        public double ExitPriceThreshold;
        public double EntryToleranceValue;
        public double ExitToleranceValue;
        public double EntryComissionValue;
        public double ExitComissionValue;
        public double EntrySlippageValue;
        public double ExitSlippageValue;
        public int Quantity;

        public StrategySettings(Session sfFile)
            : base(sfFile)
        {
        }
    }

    /// <summary>
    /// Holds a symbol's Oid as a plain integer, so a favorite keeps no object reference to its
    /// symbol.
    /// </summary>
    public class Favorite : XPObject
    {
        public int SymbolID;

        public Favorite(Session sfFile)
            : base(sfFile)
        {
        }
    }

    /// <summary>
    /// Loads every Favorite in the session into one collection on first use. Positions in that
    /// collection are the indexes Remove takes and the order Symbols returns.
    /// </summary>
    public class Favorites
    {
        private Session sfSession;
        private XPCollection<Favorite> sfFavorites;

        public Favorites(Session sfFile)
        {
            sfSession = sfFile;
        }

        private void Init()
        {
            if (sfFavorites == null)
            {
                sfFavorites = new XPCollection<Favorite>(sfSession);
            }
        }

        /// <summary>
        /// Returns ids in collection order; a null entry leaves 0 at its position so the indexes
        /// still line up with Remove.
        /// </summary>
        public int[] Symbols()
        {
            Init();
            int index = 0;
            int[] sResult = new int[sfFavorites.Count];
            foreach (Favorite sfFavorite in sfFavorites)
            {
                if (sfFavorite != null)
                {
                    sResult[index] = sfFavorite.SymbolID;
                }
                index++;
            }
            return (sResult);
        }

        /// <summary>
        /// Returns false for null or for a symbol whose Oid is already listed. Otherwise it saves a
        /// new Favorite and reloads, so the collection includes it.
        /// </summary>
        public bool Add(Symbol Sym)
        {
            if (Sym == null) return (false);
            if (sfFavorites == null)
            {
                Init();
            }
            foreach (Favorite sfFavorite in sfFavorites)
            {
                if (sfFavorite.SymbolID == Sym.Oid)
                {
                    return (false);
                }
            }
            Favorite sfResult = new Favorite(sfSession);
            sfResult.SymbolID = Sym.Oid;
            sfResult.Save();
            sfFavorites.Reload();
            return (true);
        }

        /// <summary>
        /// An index outside 0 to Count-1 returns false. A hit is taken out of the collection and
        /// deleted from the session.
        /// </summary>
        public bool Remove(int index)
        {
            if (sfFavorites == null)
            {
                Init();
            }
            if ((0 <= index) && (index < sfFavorites.Count))
            {
                Favorite sfFavorite = sfFavorites[index];
                if (sfFavorite != null)
                {
                    sfFavorites.Remove(sfFavorite);
                    sfFavorite.Delete();
                    return (true);
                }
            }
            return (false);
        }

        /// <summary>
        /// Walks from the end so removing entries does not shift the indexes still to visit.
        /// </summary>
        public void Clear()
        {
            for (int i = sfFavorites.Count - 1; i >= 0; i--)
            {
                Favorite sfFavorite = sfFavorites[i];
                if (sfFavorite != null)
                {
                    sfFavorites.Remove(sfFavorite);
                    sfFavorite.Delete();
                }
            }
        }
    }

} // namespace Storage
