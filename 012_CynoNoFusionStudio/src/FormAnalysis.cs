/*
 * Shows analysis rows in a read-only grid inside the main MDI window. Each time the window is
 * activated, it rebuilds the grid's columns, but only if a chart window is open.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace CynoNo.Fusion.Studio
{
	public partial class FormAnalysis : DevExpress.XtraEditors.XtraForm
	{
		public FormAnalysis()
		{
			InitializeComponent();
		}

		private void FormAnalysis_Shown(object sender, EventArgs e)
		{
		}

		private void FormAnalysis_Activated(object sender, EventArgs e)
		{
			// Every MDI child is checked, so if several titles contain "Chart" the last one in
			// MdiChildren order is kept; only whether one exists is used below.
			FormChart chart = null;

			FormMain formMain = (FormMain)this.ParentForm;
			for (int i = 0; i < formMain.MdiChildren.Length; i++)
			{
				Form form = formMain.MdiChildren[i];
				if (form.Text.Contains("Chart"))
					chart = (FormChart)form;
			}

			if (chart != null)
			{
				// PopulateColumns recreates the columns from the grid's current data source. The
				// widths are then fitted to the content, and focus moves to the last row so the
				// newest entry is in view.
				gridTable.DefaultView.PopulateColumns();
				gridViewTable.BestFitColumns();
				gridViewTable.MoveLast();
			}
		}

		public bool UpdateForm(EUpdateMode type)
		{
			return true;
		}

		public bool SearchForm(string lookup)
		{
			return true;
		}

		public bool SaveAsWord(string sFile)
		{
			return true;
		}

		public bool SaveAsExcel(string sFile)
		{
			return true;
		}

		public bool SaveAsText(string sFile)
		{
			return true;
		}

		public bool SaveAsPDF(string sFile)
		{
			return true;
		}

		public bool SaveAsHTML(string sFile)
		{
			return true;
		}

		public bool SaveAsMHT(string sFile)
		{
			return true;
		}	
		
		public bool SaveAsImage(string sFile)
		{
			return true;
		}			
    }
}
