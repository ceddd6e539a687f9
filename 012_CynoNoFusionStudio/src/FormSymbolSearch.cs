/*
 * A symbol search dialog that hosts a search control bound to the main form's server and database,
 * and exposes the user's choice through Selected once the dialog closes. For two specific servers
 * it also shows a button that adds a symbol missing from the database. That path asks for a name
 * in an input dialog, rejects names already present (ignoring case), then calls Data.CreateTable
 * and reports the outcome.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using CynoNo.Core;

namespace CynoNo.Fusion.Studio
{
    /// <summary>
    /// Form used for symbol search.
    /// </summary>
    public class FormSymbolSearch : XtraForm
    {
        private IContainer components;
        private PanelControl panelBottom;
        private SimpleButton buttonOK;
        private SimpleButton buttonCancel;
        private PanelControl panelMain;
        private ControlSymbolSearch controlSymbolSearch;
        private SimpleButton buttonAddSymbol;

        public FormSymbolSearch()
        {
            InitializeComponent();

            // If Global.MainForm is null, the search control is never initialized and the add
            // button stays hidden.
            FormMain mainForm = Global.MainForm;
            if (mainForm != null)
            {
                controlSymbolSearch.Init(mainForm.Server, mainForm.Database);

                if (mainForm.Server == "Yahoo" || mainForm.Server == "IQFeed")
                {
                    buttonAddSymbol.Visible = true;
                }
            }
        }
        
        /// <summary>
        /// Left empty because the button's DialogResult of OK closes the dialog; callers then read
        /// Selected.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {

        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {

        }
        
        private void buttonAddSymbol_Click(object sender, EventArgs e)
        {
            FormInput form = new FormInput();
            form.Init("Add symbol", "Add a new symbol, which does not exist in database", "");

            DialogResult result = form.ShowDialog(this);

            if (result == DialogResult.OK)
            {
                // Blank or whitespace input is dropped without any message.
                if (!string.IsNullOrWhiteSpace(form.Input))
                {
                    // Existing symbols are rejected before any table is created, so typing "msft"
                    // fails if "MSFT" is already stored.
                    if (SymbolExists(form.Input))
                    {
                        Global.ShowMessage("Symbol already exist!", "Error");
                        return;
                    }

                    // An empty string goes where SymbolExists passes the current database. A
                    // status of 1 counts as success; any other value is reported as an unknown
                    // symbol.
                    int status = Core.Data.CreateTable(Global.MainForm.Server, "", form.Input);
                    if (status == 1)
                    {
                        Global.ShowMessage(this,
                            "Symbol was successfully added to index. Maybe it belongs to "
                            + "other exchange than the current one. If you cannot find "
                            + "symbol in current list, please select another exchange.", "Success",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        Global.ShowMessage("Symbol does not exist!", "Error");
                    }
                }
            }
        }

        /// <summary>
        /// Selected symbol is returned.
        /// </summary>
        public string Selected
        {
            get { return controlSymbolSearch.Selected; }
        }

        private bool SymbolExists(string symbol)
        {
            TableInfo info = new TableInfo();
            info.Symbol = symbol;

            FormMain mainForm = Global.MainForm;
            TableInfo[] tables = Core.Data.FindTable(mainForm.Server, mainForm.Database, info);
            // A null result from FindTable is treated as no match.
            if (tables == null)
            {
                return false;
            }

            // Each returned symbol is upper-cased and tested for exact equality, so matching
            // ignores case.
            string symbolUpper = symbol.ToUpper();
            foreach (TableInfo table in tables)
            {
                if (table.Symbol.ToUpper() == symbolUpper)
                {
                    return true;
                }
            }

            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSymbolSearch));
            this.panelBottom = new PanelControl();
            this.buttonAddSymbol = new SimpleButton();
            this.buttonOK = new SimpleButton();
            this.buttonCancel = new SimpleButton();
            this.panelMain = new PanelControl();
            this.controlSymbolSearch = new ControlSymbolSearch();
            ((ISupportInitialize)this.panelBottom).BeginInit();
            this.panelBottom.SuspendLayout();
            ((ISupportInitialize)this.panelMain).BeginInit();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBottom.Controls.Add(this.buttonAddSymbol);
            this.panelBottom.Controls.Add(this.buttonOK);
            this.panelBottom.Controls.Add(this.buttonCancel);
            this.panelBottom.Dock = DockStyle.Bottom;
            this.panelBottom.Location = new Point(0, 455);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new Size(662, 46);
            this.panelBottom.TabIndex = 9;
            // 
            // buttonAddSymbol
            // 
            this.buttonAddSymbol.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonAddSymbol.Image = Properties.Resources.add2;
            this.buttonAddSymbol.Location = new Point(254, 6);
            this.buttonAddSymbol.Name = "buttonAddSymbol";
            this.buttonAddSymbol.Size = new Size(154, 26);
            this.buttonAddSymbol.TabIndex = 2;
            this.buttonAddSymbol.Text = "Add new symbol";
            this.buttonAddSymbol.Visible = false;
            this.buttonAddSymbol.Click += new EventHandler(this.buttonAddSymbol_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Image = Properties.Resources.check2;
            this.buttonOK.Location = new Point(492, 6);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(154, 26);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "Go to selected symbol";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Image = Properties.Resources.delete2;
            this.buttonCancel.Location = new Point(12, 6);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(154, 26);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Close search form";
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // panelMain
            // 
            this.panelMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelMain.Controls.Add(this.controlSymbolSearch);
            this.panelMain.Dock = DockStyle.Fill;
            this.panelMain.Location = new Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Padding = new Padding(10);
            this.panelMain.Size = new Size(662, 455);
            this.panelMain.TabIndex = 11;
            // 
            // controlSymbolSearch
            // 
            this.controlSymbolSearch.Dock = DockStyle.Fill;
            this.controlSymbolSearch.Location = new Point(10, 10);
            this.controlSymbolSearch.Name = "controlSymbolSearch";
            this.controlSymbolSearch.Size = new Size(642, 435);
            this.controlSymbolSearch.TabIndex = 0;
            // 
            // FormSymbolSearch
            // 
            this.ClientSize = new Size(662, 501);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelBottom);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "FormSymbolSearch";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Symbol Search";
            ((ISupportInitialize)this.panelBottom).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((ISupportInitialize)this.panelMain).EndInit();
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
