/*
 * Owns the application's back-end services and brings them up and down in a fixed order. Start
 * loads data drivers, model drivers, algorithms and trading modules from folders beside the
 * executable, and updates the wait form's caption before each step. It then builds the broker and
 * strategy stores under the work path and opens the most recent portfolio file, or the default
 * one. Stop closes the portfolio and unloads both driver folders. The properties hand these
 * objects to the rest of the program, and Brokers and TradeScripts stay null until Start has run.
 */
using System.Windows.Forms;
using DevExpress.XtraCharts;
using CynoNo.Fusion.Studio.Storage;

using CynoNo.Fusion.Data;

using System.IO;
using CynoNo.Forecast.Engine;
using DevExpress.Utils;

namespace CynoNo.Fusion.Studio
{
    public class Engine
    {
        private bool bStarted;
        private Manager sfManager;
        private Brokers sfBrokers;
        private TradeScripts sfTradeScripts;
        private CynoNo.Core.Algorithms sfAlgorithms;
        private CynoNo.Trade.Engine sfTrading;

        public Engine()
        {
            bStarted = false;
            sfManager = new Manager();
            sfAlgorithms = new CynoNo.Core.Algorithms();
            sfTrading = new CynoNo.Trade.Engine();
        }

        /// <summary>
        /// Returns only the result of opening the portfolio, so a false result can still leave
        /// drivers, algorithms and trading modules loaded.
        /// </summary>
        public bool Start()
        {
            string sPath = System.Windows.Forms.Application.ExecutablePath;
            sPath = Path.GetDirectoryName(sPath);

            FormWait.SetCaption("Loading data drivers...");
            Direct.OpenModulePath(sPath + "\\DataDrv");
            
            FormWait.SetCaption("Loading model drivers...");
            Solver.OpenPath(sPath + "\\ModelDrv");

            FormWait.SetCaption("Loading algorithms...");
            sfAlgorithms.Load();

            FormWait.SetCaption("Loading trading modules...");
            sfTrading.LoadModules(sPath);
            sfBrokers = new Brokers(Manager.WorkPath() + "\\" + Resources.SF_BROKERS);
            sfTradeScripts = new TradeScripts(Manager.WorkPath() + "\\" + Resources.SF_STRATEGIES);

            FormWait.SetCaption("Getting list of recent files...");
            string sFile;
            string[] sFiles = sfManager.RecentFiles();
            // The first entry of the recent-files list is reopened, and an empty list falls back
            // to the default file.
            if (sFiles.Length > 0)
            {
                sFile = sFiles[0];
            }
            else
            {
                sFile = Manager.DefaultFile();
            }

            FormWait.SetCaption("Loading user portfolio...");
            bStarted = sfManager.Open(sFile);

            FormWait.SetCaption("Portfolio has been loaded...");
            return (bStarted);
        }

        /// <summary>
        /// Closes the portfolio first, then unloads model drivers before data drivers, the reverse
        /// of the load order in Start; algorithms and trading modules are not unloaded here.
        /// </summary>
        public void Stop()
        {
            sfManager.Close();

            string sPath = System.Windows.Forms.Application.ExecutablePath;
            sPath = Path.GetDirectoryName(sPath);

            Solver.ClosePath(sPath + "\\ModelDrv");

            Direct.CloseModulePath(sPath + "\\DataDrv");
            Direct.CloseModule(null);
            bStarted = false;
        }

        public bool Started
        {
            get { return (bStarted); }
        }

        public Manager Storage
        {
            get { return (sfManager); }
        }

        public Brokers Brokers
        {
            get { return (sfBrokers); }
        }

        public TradeScripts TradeScripts
        {
            get { return (sfTradeScripts); }
        }

        public CynoNo.Core.Algorithms Algorithms
        {
            get { return (sfAlgorithms); }
        }

        public CynoNo.Trade.Engine Trading
        {
            get { return (sfTrading); }
        }
    }
}
