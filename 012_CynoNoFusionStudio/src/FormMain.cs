using System.Data;
using System.Xml.Serialization;
using System.Threading;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTabbedMdi;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

using CynoNo.Fusion.Type;

namespace CynoNo.Fusion.Studio
{
	public partial class FormMain : DevExpress.XtraBars.Ribbon.RibbonForm
	{
		#region FIELD

		// forms.
		FormChat frmChat;
		FormUser frmUser;
		FormLogon frmLogon;

		// used to close mdi chart windows when exit.
		private List<Form> formsMDI;

		// symbol list dictionary.
		private SymbolsList mSymbolList;

		// server, database and table of symbol table used in current chart.
		string mServer;
		string mDB;
		string mTable;
		int mPeriod;

		// current symbol data.
		DataTable mSymbolData;

		// whether or not there's a chart window open.
		private bool bDataOpen;

		// updating symbol list or not.
		private bool bUpdatingForm;

		// data series for expert advisor.
		DataTable ExpertDataSeries;
		string sExpertAlgorithm;
		string sExpertStrategy;

		#endregion

		#region DESIGNER FIELD

		private IContainer components;

		#endregion

		# region PUBLIC PROPERTY

		public string Server { get { return mServer; } }
		public string Database { get { return mDB; } }
		public string Table { get { return mTable; } }
		public int Period { get { return mPeriod; } }

		#endregion

		#region CONSTRUCTOR

		public FormMain()
		{
			InitializeComponent();

			// clear all MDI child list.
			formsMDI = new List<Form>();
			
			// hide the main form first.
			Visible = false;

			for (int i = 0; i < mainRibbon.Pages.Count; i++)
			{
				mainRibbon.Pages[i].Visible = false;
			}

			Text = "StockFusion Studio";
			barStaticServer.Caption = "";
			barStaticDB.Caption = "";

			mServer = "Yahoo";
			mDB = "ASE, NYSE & Nasdaq";
			mTable = "";
		}

		#endregion

	}
}
