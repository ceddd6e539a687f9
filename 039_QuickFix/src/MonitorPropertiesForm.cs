/*
 * Edits one monitored session's settings in a borderless form. A session properties object is
 * loaded into text boxes, and the user changes the IDs and picks a data dictionary, a monitor file
 * and an archive folder through dialogs. The values are written back only after validation passes.
 * Either SetSessionProperties overload must run before validation, storing or PropertiesChanged,
 * because all of them dereference the shared sp field. The error provider marks each field that
 * fails, and validation throws to tell the caller it failed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace QuickFix
{
	public class MonitorPropertiesForm : System.Windows.Forms.Form
	{
        internal System.Windows.Forms.Label Label8;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Label Label11;
        internal System.Windows.Forms.TextBox txtDataDictionary;
        internal System.Windows.Forms.TextBox txtSenderCompId;
        internal System.Windows.Forms.TextBox txtTargetCompId;
        internal System.Windows.Forms.Button btnApply;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.Button btnBrowseDict;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.Label label20;
        internal System.Windows.Forms.TextBox txtBeginString;
        /// <summary>
        /// The session being edited. Either SetSessionProperties overload sets it, and loading,
        /// storing, the change check and the dictionary check all read it.
        /// </summary>
        private SessionProperties sp;
        internal System.Windows.Forms.TextBox txtMonitorFile;
        internal System.Windows.Forms.Button btnBrowseFile;
        internal System.Windows.Forms.Label label1;
        internal System.Windows.Forms.Label label3;
        internal System.Windows.Forms.TextBox txtArchive;
        internal System.Windows.Forms.Button btnBrowseArchive;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        /// <summary>
        /// Session name copied from sp on load and after each store, and returned by Label.
        /// </summary>
        private string label = null;

        public MonitorPropertiesForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
        }

        /// <summary>
        /// Keeps a reference to the caller's object, so storeSessionProperties later writes into
        /// that same object. Tooltips are set before the fields are filled.
        /// </summary>
        public void SetSessionProperties(SessionProperties sp)
        {
            this.sp = sp;
            setFormToolTips();
            retrieveSessionProperties();
        }

        /// <summary>
        /// When viewOnly is true, every editable field, all three browse buttons and both Apply and
        /// Cancel are disabled, leaving the form display-only. txtBeginString stays disabled as the
        /// designer set it.
        /// </summary>
        public void EnableControls(bool viewOnly)
        {
            txtDataDictionary.Enabled = !viewOnly;
            txtSenderCompId.Enabled = !viewOnly;
            txtTargetCompId.Enabled = !viewOnly;
            txtMonitorFile.Enabled = !viewOnly;
            txtArchive.Enabled = !viewOnly;
            btnApply.Enabled = !viewOnly;
            btnBrowseDict.Enabled = !viewOnly;
            btnCancel.Enabled = !viewOnly;
            btnBrowseFile.Enabled = !viewOnly;
            btnBrowseArchive.Enabled = !viewOnly;
        }

        /// <summary>
        /// Builds a new SessionProperties from the XML parent node, the three identifying strings
        /// and the field dictionaries, then loads it the same way as the other overload.
        /// </summary>
        public void SetSessionProperties(XmlNode parent, string beginString, string senderCompID, string targetCompID, FieldDictionaries fds  )
        {
            this.sp = new SessionProperties(parent, beginString, senderCompID, targetCompID, fds);
            setFormToolTips();
            retrieveSessionProperties();
        }
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( MonitorPropertiesForm ) );
            this.Label8 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label11 = new System.Windows.Forms.Label();
            this.txtDataDictionary = new System.Windows.Forms.TextBox();
            this.txtSenderCompId = new System.Windows.Forms.TextBox();
            this.txtTargetCompId = new System.Windows.Forms.TextBox();
            this.btnBrowseDict = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
            this.toolTip1 = new System.Windows.Forms.ToolTip( this.components );
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.txtBeginString = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtMonitorFile = new System.Windows.Forms.TextBox();
            this.btnBrowseFile = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtArchive = new System.Windows.Forms.TextBox();
            this.btnBrowseArchive = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // Label8
            // 
            this.Label8.Location = new System.Drawing.Point( 16, 88 );
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size( 104, 23 );
            this.Label8.TabIndex = 12;
            this.Label8.Text = "Data Dictionary:";
            this.Label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label2
            // 
            this.Label2.Location = new System.Drawing.Point( 16, 40 );
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size( 104, 23 );
            this.Label2.TabIndex = 10;
            this.Label2.Text = "Sender CompID:";
            this.Label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label11
            // 
            this.Label11.Location = new System.Drawing.Point( 16, 64 );
            this.Label11.Name = "Label11";
            this.Label11.Size = new System.Drawing.Size( 104, 23 );
            this.Label11.TabIndex = 11;
            this.Label11.Text = "Target CompID:";
            this.Label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDataDictionary
            // 
            this.txtDataDictionary.Location = new System.Drawing.Point( 136, 88 );
            this.txtDataDictionary.Name = "txtDataDictionary";
            this.txtDataDictionary.ReadOnly = true;
            this.txtDataDictionary.Size = new System.Drawing.Size( 152, 22 );
            this.txtDataDictionary.TabIndex = 4;
            this.txtDataDictionary.Text = "";
            // 
            // txtSenderCompId
            // 
            this.txtSenderCompId.Location = new System.Drawing.Point( 136, 40 );
            this.txtSenderCompId.Name = "txtSenderCompId";
            this.txtSenderCompId.Size = new System.Drawing.Size( 176, 22 );
            this.txtSenderCompId.TabIndex = 0;
            this.txtSenderCompId.Text = "";
            // 
            // txtTargetCompId
            // 
            this.txtTargetCompId.Location = new System.Drawing.Point( 136, 64 );
            this.txtTargetCompId.Name = "txtTargetCompId";
            this.txtTargetCompId.Size = new System.Drawing.Size( 176, 22 );
            this.txtTargetCompId.TabIndex = 1;
            this.txtTargetCompId.Text = "";
            // 
            // btnBrowseDict
            // 
            this.btnBrowseDict.Font = new System.Drawing.Font( "Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btnBrowseDict.Image = ( (System.Drawing.Image)( resources.GetObject( "btnBrowseDict.Image" ) ) );
            this.btnBrowseDict.Location = new System.Drawing.Point( 288, 88 );
            this.btnBrowseDict.Name = "btnBrowseDict";
            this.btnBrowseDict.Size = new System.Drawing.Size( 24, 23 );
            this.btnBrowseDict.TabIndex = 2;
            this.btnBrowseDict.Text = "_";
            this.btnBrowseDict.Click += new System.EventHandler( this.btnBrowseDict_Click );
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point( 232, 176 );
            this.btnApply.Name = "btnApply";
            this.btnApply.TabIndex = 7;
            this.btnApply.Text = "Apply";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point( 152, 176 );
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // txtBeginString
            // 
            this.txtBeginString.Enabled = false;
            this.txtBeginString.Location = new System.Drawing.Point( 136, 16 );
            this.txtBeginString.Name = "txtBeginString";
            this.txtBeginString.Size = new System.Drawing.Size( 176, 22 );
            this.txtBeginString.TabIndex = 8;
            this.txtBeginString.Text = "";
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point( 16, 16 );
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size( 104, 23 );
            this.label20.TabIndex = 9;
            this.label20.Text = "FIX Version:";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtMonitorFile
            // 
            this.txtMonitorFile.Location = new System.Drawing.Point( 136, 112 );
            this.txtMonitorFile.Name = "txtMonitorFile";
            this.txtMonitorFile.ReadOnly = true;
            this.txtMonitorFile.Size = new System.Drawing.Size( 152, 22 );
            this.txtMonitorFile.TabIndex = 5;
            this.txtMonitorFile.Text = "";
            // 
            // btnBrowseFile
            // 
            this.btnBrowseFile.Font = new System.Drawing.Font( "Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btnBrowseFile.Image = ( (System.Drawing.Image)( resources.GetObject( "btnBrowseFile.Image" ) ) );
            this.btnBrowseFile.Location = new System.Drawing.Point( 288, 112 );
            this.btnBrowseFile.Name = "btnBrowseFile";
            this.btnBrowseFile.Size = new System.Drawing.Size( 24, 23 );
            this.btnBrowseFile.TabIndex = 3;
            this.btnBrowseFile.Text = "_";
            this.btnBrowseFile.Click += new System.EventHandler( this.btnBrowseFile_Click );
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point( 16, 112 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 104, 23 );
            this.label1.TabIndex = 13;
            this.label1.Text = "File:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtArchive
            // 
            this.txtArchive.Location = new System.Drawing.Point( 136, 136 );
            this.txtArchive.Name = "txtArchive";
            this.txtArchive.ReadOnly = true;
            this.txtArchive.Size = new System.Drawing.Size( 152, 22 );
            this.txtArchive.TabIndex = 15;
            this.txtArchive.Text = "";
            // 
            // btnBrowseArchive
            // 
            this.btnBrowseArchive.Font = new System.Drawing.Font( "Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.btnBrowseArchive.Image = ( (System.Drawing.Image)( resources.GetObject( "btnBrowseArchive.Image" ) ) );
            this.btnBrowseArchive.Location = new System.Drawing.Point( 288, 136 );
            this.btnBrowseArchive.Name = "btnBrowseArchive";
            this.btnBrowseArchive.Size = new System.Drawing.Size( 24, 23 );
            this.btnBrowseArchive.TabIndex = 14;
            this.btnBrowseArchive.Text = "_";
            this.btnBrowseArchive.Click += new System.EventHandler( this.btnBrowseArchive_Click );
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point( 16, 136 );
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size( 104, 23 );
            this.label3.TabIndex = 16;
            this.label3.Text = "Archive Folder:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MonitorPropertiesForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size( 6, 15 );
            this.ClientSize = new System.Drawing.Size( 350, 216 );
            this.ControlBox = false;
            this.Controls.Add( this.label3 );
            this.Controls.Add( this.txtArchive );
            this.Controls.Add( this.btnBrowseArchive );
            this.Controls.Add( this.txtMonitorFile );
            this.Controls.Add( this.txtBeginString );
            this.Controls.Add( this.txtDataDictionary );
            this.Controls.Add( this.txtSenderCompId );
            this.Controls.Add( this.txtTargetCompId );
            this.Controls.Add( this.btnBrowseFile );
            this.Controls.Add( this.label1 );
            this.Controls.Add( this.label20 );
            this.Controls.Add( this.btnApply );
            this.Controls.Add( this.btnCancel );
            this.Controls.Add( this.btnBrowseDict );
            this.Controls.Add( this.Label8 );
            this.Controls.Add( this.Label2 );
            this.Controls.Add( this.Label11 );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MonitorPropertiesForm";
            this.ShowInTaskbar = false;
            this.ResumeLayout( false );

        }
		#endregion

        /// <summary>
        /// Static hover text. The browse handlers later swap the text-box tooltips for the chosen
        /// path, or for a prompt when the dialog is cancelled.
        /// </summary>
        private void setFormToolTips()
        {
            toolTip1.SetToolTip( this.txtTargetCompId, "Enter the agreed computer identifier for the FIX counterparty" );
            toolTip1.SetToolTip( this.txtSenderCompId, "Enter the agreed computer identifier for your FIX engine" );
            toolTip1.SetToolTip( this.txtDataDictionary, "Click the button on the right to select a Data Dictionary (e.g. FIX40.XML)" );
            toolTip1.SetToolTip( this.btnBrowseDict, "Click this button to select a Data Dictionary (e.g. FIX40.XML)" );
            toolTip1.SetToolTip( this.txtMonitorFile, "Click the button on the right to select a file to monitor" );
            toolTip1.SetToolTip( this.btnBrowseFile, "Click this button to select a file to monitor" );
            toolTip1.SetToolTip( this.btnBrowseArchive, "Click this button to select a folder for storing HTML archive tables for parsed messages" );
            toolTip1.SetToolTip( this.txtArchive, "Click the button on the right to select a folder for storing HTML archive tables for parsed messages" );
        }

        /// <summary>
        /// Clears every mark validation can set, so marks from an earlier failed attempt don't
        /// linger next to fields that are now valid.
        /// </summary>
        private void resetErrorProvider()
        {
            errorProvider1.SetError( txtBeginString, "" );
            errorProvider1.SetError( txtTargetCompId, "" );
            errorProvider1.SetError( txtSenderCompId, "" );
            errorProvider1.SetError( btnBrowseFile, "" );
            errorProvider1.SetError( btnBrowseDict, "" );
            errorProvider1.SetError( btnBrowseArchive, "" );
        }

        /// <exception cref="System.Exception"> if validation fails. </exception>
        public void validateSessionProperties()
        {
            //determine if form fields are valid
            bool ok = true;
            // Validation runs in two stages. The name, ID, file and archive checks all run, each
            // setting its own mark, and any failure throws before the dictionary is checked. Each
            // check throws inside its own try, so its catch records the error and processing moves
            // on to the next check.
            resetErrorProvider();

            //must be a unique
            string sessionName = txtBeginString.Text + "-" + txtSenderCompId.Text + "-" + txtTargetCompId.Text;
            // The built name is compared with the name of every other session element under the
            // same XML parent. A match sets the mark on the FIX version box.
            try
            {
                if( sessionNameExists( sessionName ) )
                {
                    throw new System.Exception();
                }
            }
            catch
            {
                ok = false;
                errorProvider1.SetError( txtBeginString, "Session name must be unique, " + sessionName + " is already in use." );
            }

            //target comp id must be present, and not default
            try
            {
                if( txtTargetCompId.Text.Equals( String.Empty ) )
                {
                    throw new System.Exception();
                }
                // The placeholder values "<target>" and "<sender>" count as unset, just like an
                // empty box.
                if( txtTargetCompId.Text.Equals( "<target>" ) )
                {
                    throw new System.Exception();
                }
            }
            catch
            {
                ok = false;
                errorProvider1.SetError( txtTargetCompId, "TargetCompID must be set (e.g. 'XYZ')" );
            }

            //sender comp id must be present, and not default
            try
            {
                if( txtSenderCompId.Text.Equals( String.Empty ) )
                {
                    throw new System.Exception();
                }
                if( txtSenderCompId.Text.Equals( "<sender>" ) )
                {
                    throw new System.Exception();
                }
            }
            catch
            {
                ok = false;
                errorProvider1.SetError( txtSenderCompId, "SenderCompID must be set (e.g. 'XYZ')" );
            }

            //a file must be selected
            try
            {
                // Cancelling the file dialog empties this box, so a cancelled browse fails here.
                if( txtMonitorFile.Text.Equals( String.Empty ) )
                {
                    throw new System.Exception();
                }
            }
            catch
            {
                ok = false;
                errorProvider1.SetError( btnBrowseFile, "Filename must be specified" );
            }

            //an archive folder may be selected
            try
            {
                // The archive folder is optional: an empty box passes, but a non-empty path must
                // name a directory that exists at the moment validation runs.
                if( !txtArchive.Text.Equals( String.Empty ) && !System.IO.Directory.Exists( txtArchive.Text ) )
                {
                    throw new System.Exception();
                }
            }
            catch
            {
                ok = false;
                errorProvider1.SetError( btnBrowseArchive, "This folder doesn't exist." );
            }
            // A first-stage failure throws here, so the dictionary check never runs and its mark
            // stays cleared.
            if( !ok )
            {
                throw new System.Exception( "Invalid Monitor Properties" );
            }

            //dd name cannot be empty or non-existant, and cannot be later version than the general dd
            try
            {
                // Runs only when a dictionary is chosen. The comparison is a culture-aware string
                // comparison, not a numeric one: with general "FIX.4.2" and chosen "FIX.4.4",
                // Compare returns a negative value and the dictionary is rejected; equal strings
                // pass. An empty begin string compares below a non-empty general one, so it gets
                // past the first test and is caught by the second.
                if( !txtDataDictionary.Text.Equals( String.Empty ) )
                {
                    int sv = String.Compare( this.sp.GeneralBeginString, txtBeginString.Text );
                    if( sv < 0 )
                    {
                        throw new System.Exception( "FIX version must be less than or equal to " + this.sp.GeneralBeginString );
                    }

                    // txtBeginString comes from sp on load or from the chosen dictionary's version
                    // in btnBrowseDict_Click. If it is empty while a dictionary is set, the
                    // selection is rejected.
                    if( txtBeginString.Text.Equals( String.Empty ) )
                    {
                        throw new System.Exception( "A valid dictionary must be selected" );
                    }
                }
            }

            catch( System.Exception ex )
            {
                ok = false;
                errorProvider1.SetError( btnBrowseDict, ex.Message );
            }

            if( !ok )
            {
                throw new System.Exception( "Invalid Session Properties" );
            }
        }

        /// <summary>
        /// Fills every field from sp. When the session has no dictionary of its own, the FIX
        /// version box shows the general begin string instead of the session's own value. Error
        /// marks are not cleared here.
        /// </summary>
        public void retrieveSessionProperties()
        {
            txtBeginString.Text = this.sp.BeginString;
            txtDataDictionary.Text = this.sp.DataDictionary;
            if( this.txtDataDictionary.Text.Equals( String.Empty ) )//if this session has an empty value for dd, then use the general dd
            {
                txtBeginString.Text = this.sp.GeneralBeginString;	//since no dd, then use general
            }
            txtMonitorFile.Text = this.sp.MonitorFilename;
            txtArchive.Text = this.sp.Archive;
            txtTargetCompId.Text = this.sp.TargetCompID;
            txtSenderCompId.Text = this.sp.SenderCompID;
            label = this.sp.Name;
        }

        public void storeSessionProperties()
        {
            //we validate properties and retreive them immediately.
            //this is to prevent modifying the xml node then and it is not saved to disk because of a form data entry error.
            validateSessionProperties();
            // Only these five values are written back. The FIX version box is validated but never
            // copied into sp.
            sp.DataDictionary = txtDataDictionary.Text;
            sp.TargetCompID = txtTargetCompId.Text;
            sp.SenderCompID = txtSenderCompId.Text;
            sp.MonitorFilename = txtMonitorFile.Text;
            sp.Archive = txtArchive.Text;
            label = this.sp.Name;
        }

        public SessionProperties Properties { get { return this.sp; } }
           
        /// <summary>
        /// Compares the same five fields that storeSessionProperties writes and returns on the
        /// first difference. BeginString is left out, so a dictionary change shows up only through
        /// DataDictionary.
        /// </summary>
        public bool PropertiesChanged
        {
            get
            {
                if( sp.TargetCompID != txtTargetCompId.Text )
                    return true;
                if( sp.SenderCompID != txtSenderCompId.Text )
                    return true;
                if( sp.DataDictionary != txtDataDictionary.Text )
                    return true;
                if( sp.MonitorFilename != txtMonitorFile.Text )
                    return true;
                if( sp.Archive != txtArchive.Text )
                    return true;
                return false;
            }
        }

        /// <summary>
        /// On OK, the chosen file is loaded as a FieldDictionary so its version fills the FIX
        /// version box. Cancelling clears any earlier choice and falls back to the general begin
        /// string, the same fallback retrieveSessionProperties uses when there is no dictionary.
        /// </summary>
        private void btnBrowseDict_Click( object sender, EventArgs e )
        {
            openFileDialog1.Filter = "XML files (*.xml)|*.xml";
            if( openFileDialog1.ShowDialog() == DialogResult.OK )
            {
                this.txtDataDictionary.Text = this.openFileDialog1.FileName;
                this.toolTip1.SetToolTip( this.txtDataDictionary, this.txtDataDictionary.Text );
                //set the begin string to the chosen data dictionary
                FieldDictionary dict = new FieldDictionary( txtDataDictionary.Text );
                this.txtBeginString.Text = dict.GetVersion;
            }
            else
            {
                this.txtDataDictionary.Text = String.Empty;
                this.txtBeginString.Text = this.sp.GeneralBeginString;
                this.toolTip1.SetToolTip( this.txtDataDictionary, "Click the button on the right to select a Data Dictionary (e.g. FIX40.XML)" );
            }
        }

        private void btnBrowseFile_Click( object sender, EventArgs e )
        {
            // "All files" comes first in the filter, so it is the filter selected when the dialog
            // opens.
            this.openFileDialog1.Filter = "All files (*.*)|*.*|txt files (*.txt)|*.txt|log files (*.log)|*.log";
            if( this.openFileDialog1.ShowDialog() == DialogResult.OK )
            {
                this.txtMonitorFile.Text = this.openFileDialog1.FileName;
                this.toolTip1.SetToolTip( this.txtMonitorFile, this.txtMonitorFile.Text );
            }
            else
            {
                // Cancelling discards the previous selection instead of keeping it.
                this.txtMonitorFile.Text = String.Empty;
                this.toolTip1.SetToolTip( this.txtMonitorFile, "Click the button on the right to select a file to monitor" );
            }
        }

        private void btnBrowseArchive_Click( object sender, EventArgs e )
        {
            this.folderBrowserDialog1.Description = "Please choose a folder for the file store";
            if( this.folderBrowserDialog1.ShowDialog() == DialogResult.OK )
            {
                this.txtArchive.Text = this.folderBrowserDialog1.SelectedPath;
                this.toolTip1.SetToolTip( this.txtArchive, this.txtArchive.Text );
            }
            else
            {
                // A cancelled browse clears the path, which validation then accepts as no archive.
                this.txtArchive.Text = String.Empty;
                this.toolTip1.SetToolTip( this.txtArchive, "Click the button on the right to select a root filestore folder" );
            }
        }
        /// <summary>
        /// Reflects the value read when the form was loaded or last stored, not unsaved edits.
        /// </summary>
        public String Label { get { return this.label; } }

        /// <summary>
        /// Walks the session elements that are siblings of the edited session's node and returns
        /// true on the first name match. Any exception while walking the XML is swallowed and
        /// reported as false, meaning no conflict.
        /// </summary>
        public bool sessionNameExists( String name )
        {
            try
            {
                System.Xml.XmlNode parentNode = this.sp.GetSessionElement.Node.ParentNode;
                XmlNodeList sessions = this.sp.GetSessionElement.Node.ParentNode.SelectNodes( "session" );

                foreach( XmlNode n in sessions )
                {
                    // Reference comparison: the node being edited is skipped, so re-saving a
                    // session under its own unchanged name does not count as a duplicate.
                    if( n != this.sp.GetSessionElement.Node )//when editing, don't compare to itself
                    {
                        SessionElement se = new SessionElement( n );
                        if( name.Equals( se.GetName ) )
                        {
                            return true;
                        }
                    }
                }

            }
            catch
            {}

            return false;
        }

    }
}
