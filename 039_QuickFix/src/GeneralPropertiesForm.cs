/*
 * Edits one GeneralProperties object in a borderless form. SetGeneralProperties stores the object
 * and copies its values into the controls. The user types or browses for files and folders, and
 * browsing for a dictionary also fills the read-only version box from that file. A caller can
 * check PropertiesChanged, then call storeGeneralProperties, which throws before writing anything
 * if a field is invalid. EnableControls switches the panel between view-only and editable.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace QuickFix
{
	/// <summary>
	/// The panel of the general properties of a configuration: FIX version and data dictionary,
	/// file store, workbook, filtering, parsing, logging level and http port.
	/// </summary>
	public class GeneralPropertiesForm : System.Windows.Forms.Form
	{
        internal System.Windows.Forms.Label label1;
        internal System.Windows.Forms.Label label2;
        internal System.Windows.Forms.Label label3;
        internal System.Windows.Forms.Label label4;
        internal System.Windows.Forms.Label label5;
        internal System.Windows.Forms.Label label6;
        internal System.Windows.Forms.TextBox txtBeginString;
        internal System.Windows.Forms.TextBox txtDataDictionary;
        internal System.Windows.Forms.TextBox txtFileStore;
        internal System.Windows.Forms.TextBox txtWorkbook;
        internal System.Windows.Forms.TextBox txtHttpAcceptPort;
        internal System.Windows.Forms.ComboBox cmbLoggingLevel;
        internal System.Windows.Forms.CheckBox chkEnableFiltering;
        internal System.Windows.Forms.CheckBox chkAutoParsing;
        internal System.Windows.Forms.Button btnBrowseDict;
        internal System.Windows.Forms.Button btnBrowseFileStore;
        internal System.Windows.Forms.Button btnBrowseWorkbook;
        internal System.Windows.Forms.Button btnApply;
        internal System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// This is null until SetGeneralProperties is called, and retrieve, store and the change
        /// properties all read it, so it must be set first.
        /// </summary>
        private GeneralProperties gp;

        public GeneralPropertiesForm()
		{
			InitializeComponent();
        }

        /// <summary>
        /// Replaces the edited object and overwrites every control at once, which discards any
        /// unsaved edits.
        /// </summary>
        public void SetGeneralProperties(GeneralProperties gp)
        {
            this.gp = gp;
            retrieveGeneralProperties();
        }

        /// <summary>
        /// txtBeginString is left out because it is read-only in every mode.
        /// </summary>
        public void EnableControls(bool viewOnly)
        {
            txtDataDictionary.Enabled = !viewOnly;
            txtFileStore.Enabled = !viewOnly;
            txtWorkbook.Enabled = !viewOnly;
            txtHttpAcceptPort.Enabled = !viewOnly;
            cmbLoggingLevel.Enabled = !viewOnly;
            chkEnableFiltering.Enabled = !viewOnly;
            chkAutoParsing.Enabled = !viewOnly;
            btnBrowseDict.Enabled = !viewOnly;
            btnBrowseFileStore.Enabled = !viewOnly;
            btnBrowseWorkbook.Enabled = !viewOnly;
            btnApply.Enabled = !viewOnly;
            btnCancel.Enabled = !viewOnly;
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Rows are 32 pixels apart from y=16, with labels at x=16 and inputs at x=128. The logging
		/// list holds every LogLevel name except Full, so a stored Full level has no matching entry
		/// to select.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.label1 = newLabel( "FIX Version:", 16 );
            this.label2 = newLabel( "Data Dictionary:", 48 );
            this.label3 = newLabel( "File Store:", 80 );
            this.label4 = newLabel( "Workbook:", 112 );
            this.label5 = newLabel( "Logging Level:", 144 );
            this.label6 = newLabel( "Http Accept Port:", 176 );
            this.txtBeginString = newTextBox( 16, 80 );
            this.txtBeginString.ReadOnly = true;
            this.txtDataDictionary = newTextBox( 48, 240 );
            this.txtFileStore = newTextBox( 80, 240 );
            this.txtWorkbook = newTextBox( 112, 240 );
            this.cmbLoggingLevel = new System.Windows.Forms.ComboBox();
            this.cmbLoggingLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLoggingLevel.Items.AddRange( Enum.GetNames( typeof( Logger.LogLevel ) ) );
            this.cmbLoggingLevel.Items.Remove( "Full" );
            this.cmbLoggingLevel.Location = new System.Drawing.Point( 128, 144 );
            this.cmbLoggingLevel.Size = new System.Drawing.Size( 120, 21 );
            this.txtHttpAcceptPort = newTextBox( 176, 80 );
            this.chkEnableFiltering = newCheckBox( "Enable Filtering", 208 );
            this.chkAutoParsing = newCheckBox( "Auto Parsing", 232 );
            this.btnBrowseDict = newButton( "...", 376, 48, 24 );
            this.btnBrowseDict.Click += new System.EventHandler( this.btnBrowseDict_Click );
            this.btnBrowseFileStore = newButton( "...", 376, 80, 24 );
            this.btnBrowseFileStore.Click += new System.EventHandler( this.btnBrowseFileStore_Click );
            this.btnBrowseWorkbook = newButton( "...", 376, 112, 24 );
            this.btnBrowseWorkbook.Click += new System.EventHandler( this.btnBrowseWorkbook_Click );
            this.btnApply = newButton( "Apply", 240, 272, 75 );
            this.btnCancel = newButton( "Cancel", 325, 272, 75 );
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size( 424, 312 );
            this.Controls.AddRange( new System.Windows.Forms.Control[] {
                this.label1, this.label2, this.label3, this.label4, this.label5, this.label6,
                this.txtBeginString, this.txtDataDictionary, this.txtFileStore, this.txtWorkbook, this.cmbLoggingLevel,
                this.txtHttpAcceptPort, this.chkEnableFiltering, this.chkAutoParsing, this.btnBrowseDict,
                this.btnBrowseFileStore, this.btnBrowseWorkbook, this.btnApply, this.btnCancel } );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "GeneralPropertiesForm";
            this.Text = "General Properties";
            this.ResumeLayout( false );
        }
		#endregion

        /// <summary>
        /// Creates a label at x=16 that is 104 wide, ending before the input column at 128.
        /// </summary>
        private System.Windows.Forms.Label newLabel( string text, int y )
        {
            System.Windows.Forms.Label l = new System.Windows.Forms.Label();
            l.Location = new System.Drawing.Point( 16, y );
            l.Size = new System.Drawing.Size( 104, 23 );
            l.Text = text;
            l.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            return l;
        }

        /// <summary>
        /// Creates a text box at x=128. Example: width 240 ends it at 368, just left of the browse
        /// buttons at 376.
        /// </summary>
        private System.Windows.Forms.TextBox newTextBox( int y, int width )
        {
            System.Windows.Forms.TextBox t = new System.Windows.Forms.TextBox();
            t.Location = new System.Drawing.Point( 128, y );
            t.Size = new System.Drawing.Size( width, 20 );
            return t;
        }

        /// <summary>
        /// Creates a 160-wide check box in the input column at row y.
        /// </summary>
        private System.Windows.Forms.CheckBox newCheckBox( string text, int y )
        {
            System.Windows.Forms.CheckBox c = new System.Windows.Forms.CheckBox();
            c.Location = new System.Drawing.Point( 128, y );
            c.Size = new System.Drawing.Size( 160, 20 );
            c.Text = text;
            return c;
        }

        private System.Windows.Forms.Button newButton( string text, int x, int y, int width )
        {
            System.Windows.Forms.Button b = new System.Windows.Forms.Button();
            b.Location = new System.Drawing.Point( x, y );
            b.Size = new System.Drawing.Size( width, 23 );
            b.Text = text;
            return b;
        }

        /// <summary>
        /// Clears earlier messages, so only the failures of the current check show. File errors are
        /// attached to the browse buttons, not to the text boxes.
        /// </summary>
        private void resetErrorProvider()
        {
            errorProvider1.SetError( btnBrowseDict, "" );
            errorProvider1.SetError( btnBrowseFileStore, "" );
            errorProvider1.SetError( btnBrowseWorkbook, "" );
            errorProvider1.SetError( txtHttpAcceptPort, "" );
        }

        /// <summary>
        /// All four checks run before throwing, so every invalid field gets its icon in one pass.
        /// The Exception carries no detail, and the icons show which fields failed.
        /// </summary>
        public void validateGeneralProperties()
        {
            bool ok = true;
            resetErrorProvider();

            //the data dictionary must exist
            if( !System.IO.File.Exists( txtDataDictionary.Text ) )
            {
                ok = false;
                errorProvider1.SetError( btnBrowseDict, "A valid dictionary must be selected" );
            }

            //the file store must be an existing folder
            if( !System.IO.Directory.Exists( txtFileStore.Text ) )
            {
                ok = false;
                errorProvider1.SetError( btnBrowseFileStore, "This folder doesn't exist." );
            }

            //the workbook must exist
            if( !System.IO.File.Exists( txtWorkbook.Text ) )
            {
                ok = false;
                errorProvider1.SetError( btnBrowseWorkbook, "A workbook must be selected" );
            }

            //the http port is a number
            try
            {
                // Convert.ToInt32 throws on text like 80a or an empty box, and on numbers outside
                // the Int32 range. The catch turns any of these into an error.
                Convert.ToInt32( txtHttpAcceptPort.Text );
            }
            catch
            {
                ok = false;
                errorProvider1.SetError( txtHttpAcceptPort, "HttpAcceptPort must be a number (0 for none)" );
            }

            if( !ok )
            {
                throw new System.Exception( "Invalid General Properties" );
            }
        }

        /// <summary>
        /// The logging level is shown by its enum name, because the combo box items are those
        /// names.
        /// </summary>
        public void retrieveGeneralProperties()
        {
            txtBeginString.Text = this.gp.BeginString;
            txtDataDictionary.Text = this.gp.DataDictionary;
            txtFileStore.Text = this.gp.FileStore;
            txtWorkbook.Text = this.gp.Workbook;
            chkEnableFiltering.Checked = this.gp.EnableFiltering;
            chkAutoParsing.Checked = this.gp.AutoParsing;
            cmbLoggingLevel.SelectedItem = Enum.GetName( typeof( Logger.LogLevel ), this.gp.LoggingLevel );
            txtHttpAcceptPort.Text = this.gp.HttpAcceptPort.ToString();
        }

        /// <summary>
        /// Validation throws before any assignment, so gp is left untouched when a field is
        /// invalid. BeginString comes from the read-only box, which changes only through dictionary
        /// browsing.
        /// </summary>
        public void storeGeneralProperties()
        {
            //we validate properties and store them immediately.
            validateGeneralProperties();
            gp.BeginString = txtBeginString.Text;
            gp.DataDictionary = txtDataDictionary.Text;
            gp.FileStore = txtFileStore.Text;
            gp.Workbook = txtWorkbook.Text;
            gp.EnableFiltering = chkEnableFiltering.Checked;
            gp.AutoParsing = chkAutoParsing.Checked;
            // Turns the selected name back into its enum value.
            gp.LoggingLevel = (Logger.LogLevel)Enum.Parse( typeof( Logger.LogLevel ), (string)cmbLoggingLevel.SelectedItem );
            gp.HttpAcceptPort = Convert.ToInt32( txtHttpAcceptPort.Text );
        }

        public GeneralProperties Properties { get { return this.gp; } }

        /// <summary>
        /// Compares the stored path with the current text, so this is true after typing or browsing
        /// even before anything is stored.
        /// </summary>
        public bool DataDictionaryHasChanged
        {
            get { return gp.DataDictionary != txtDataDictionary.Text; }
        }

        /// <summary>
        /// Returns true at the first field that differs. Values are compared as text, so a stored
        /// port of 0 against a box holding 00 counts as a change. BeginString is not compared,
        /// since it changes only with the dictionary.
        /// </summary>
        public bool PropertiesChanged
        {
            get
            {
                if( DataDictionaryHasChanged )
                    return true;
                if( gp.FileStore != txtFileStore.Text )
                    return true;
                if( gp.Workbook != txtWorkbook.Text )
                    return true;
                if( gp.EnableFiltering != chkEnableFiltering.Checked )
                    return true;
                if( gp.AutoParsing != chkAutoParsing.Checked )
                    return true;
                if( Enum.GetName( typeof( Logger.LogLevel ), gp.LoggingLevel ) != (string)cmbLoggingLevel.SelectedItem )
                    return true;
                if( gp.HttpAcceptPort.ToString() != txtHttpAcceptPort.Text )
                    return true;
                return false;
            }
        }

        /// <summary>
        /// The filter is set on every click because the same dialog also serves workbook browsing.
        /// The chosen file is read as a FieldDictionary to fill in its version.
        /// </summary>
        private void btnBrowseDict_Click( object sender, EventArgs e )
        {
            openFileDialog1.Filter = "XML files (*.xml)|*.xml";
            if( openFileDialog1.ShowDialog() == DialogResult.OK )
            {
                this.txtDataDictionary.Text = this.openFileDialog1.FileName;
                //set the begin string to the chosen data dictionary
                FieldDictionary dict = new FieldDictionary( txtDataDictionary.Text );
                this.txtBeginString.Text = dict.GetVersion;
            }
        }

        private void btnBrowseFileStore_Click( object sender, EventArgs e )
        {
            this.folderBrowserDialog1.Description = "Please choose a folder for the file store";
            // A cancelled dialog leaves the current folder text as it was.
            if( this.folderBrowserDialog1.ShowDialog() == DialogResult.OK )
            {
                this.txtFileStore.Text = this.folderBrowserDialog1.SelectedPath;
            }
        }

        private void btnBrowseWorkbook_Click( object sender, EventArgs e )
        {
            // Resets the shared dialog's filter to Excel files before showing it.
            openFileDialog1.Filter = "Excel files (*.xls)|*.xls";
            if( openFileDialog1.ShowDialog() == DialogResult.OK )
            {
                this.txtWorkbook.Text = this.openFileDialog1.FileName;
            }
        }
	}
}
