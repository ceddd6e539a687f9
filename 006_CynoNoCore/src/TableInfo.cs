namespace CynoNo.Core
{
    /// <summary>
    /// Table info.
    /// </summary>
    public struct TableInfo
    {
        /// <summary>
        /// E.g., Name = Copper, Symbol = HGU88.
        /// </summary>
        public string Name;
        public string Symbol;
        public string Country;
        public string Exchange;
        public string Sector;
        public string Industry;
        public string Category; //equity etc
        public bool Optionable;
        public int MaturityYear;
        public int MaturityMonth;
        public bool IsActive;
        public bool Intraday; //intraday based on the server time settings
        public bool RealTime; //in our time zone
        public int NumberOfColumns;

        public System.DateTime FirstDateTime;
        public System.DateTime LastDateTime;
        public System.DateTime LastUpdateTime;
    }
}
