using System;
using System.Drawing;
using CynoNo.Util;
using CynoNo.Util.Data;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Controls;
using Symbol = CynoNo.Fusion.Studio.Storage.Symbol;

namespace CynoNo.Fusion.Studio
{
    public class FormAccount : XtraForm, IFusionForm
    {
        private System.ComponentModel.IContainer components;

        public FormAccount()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Update view
        /// </summary>
        public bool UpdateForm(EUpdateMode type)
        {
            return true;
        }

        /// <summary>
        /// Search form
        /// </summary>
        public bool SearchForm(string lookup)
        {
            return true;
        }

        /// <summary>
        /// Export to Word file
        /// </summary>
        public bool SaveAsWord(string sFile)
        {
            return true;
        }

        /// <summary>
        /// Export to Excel file
        /// </summary>
        public bool SaveAsExcel(string sFile)
        {
            return true;
        }

        /// <summary>
        /// Export to Text file
        /// </summary>
        public bool SaveAsText(string sFile)
        {
            return true;
        }

        /// <summary>
        /// Export to PDF file
        /// </summary>
        public bool SaveAsPDF(string sFile)
        {
            return true;
        }

        /// <summary>
        /// Export to HTML file
        /// </summary>
        public bool SaveAsHTML(string sFile)
        {
            return true;
        }

        /// <summary>
        /// Export to MHT file
        /// </summary>
        public bool SaveAsMHT(string sFile)
        {
            return true;
        }

        /// <summary>
        /// Export to image file
        /// </summary>
        public bool SaveAsImage(string sFile)
        {
            return true;
        }

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer stuff

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FormAccount
            // 
            this.ClientSize = new System.Drawing.Size(645, 530);
            this.Name = "FormAccount";
            this.Text = "FormAccount";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
