/*
 * Lets a user view and edit one session's settings, held in a SessionProperties object named sp,
 * through a four-tab form with a sequence-number panel below it. A caller first supplies sp
 * through one of the SetSessionProperties overloads, which sets the tooltips and copies every
 * value into the controls through retrieveSessionProperties. storeSessionProperties validates the
 * controls and then copies them back into sp, and PropertiesChanged compares the two without
 * writing anything. Sequence numbers reach sp by a separate path: the Reset and Apply buttons in
 * the lower group write to it directly after a confirmation box. Validation errors are shown with
 * an ErrorProvider, both on individual fields and on small labels above the tabs that switch to
 * the matching tab when clicked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace QuickFix
{
	/// <summary>
	/// Summary description for SessionPropertiesForm.
	/// </summary>
	public class SessionPropertiesForm : System.Windows.Forms.Form
	{
    private System.Windows.Forms.Label Label12;
    private System.Windows.Forms.Label Label10;
    private System.Windows.Forms.RadioButton rdoInitiator;
    private System.Windows.Forms.RadioButton rdoAcceptor;
    private System.Windows.Forms.Label Label8;
    private System.Windows.Forms.Label Label7;
    private System.Windows.Forms.Label Label6;
    private System.Windows.Forms.Label Label1;
    private System.Windows.Forms.Label Label4;
    private System.Windows.Forms.Label Label3;
    private System.Windows.Forms.Label Label2;
    private System.Windows.Forms.Label Label11;
    private System.Windows.Forms.TextBox txtDataDictionary;
    private System.Windows.Forms.TextBox txtEndTime;
    private System.Windows.Forms.TextBox txtHost;
    private System.Windows.Forms.TextBox txtSenderCompId;
    private System.Windows.Forms.TextBox txtTargetCompId;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.CheckBox chxResendPossDups;
    private System.Windows.Forms.Label label14;
    private System.Windows.Forms.Label label16;
    internal System.Windows.Forms.Button btnApply;
    internal System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Label label18;
    private System.Windows.Forms.Label label19;
    private System.Windows.Forms.Button btnBrowseDict;
    private System.Windows.Forms.CheckBox chxSocketReuse;
    private System.Windows.Forms.CheckBox chxResetOnDisconnect;
    private System.Windows.Forms.CheckBox chxResetOnLogout;
    private System.Windows.Forms.ComboBox cbxStartDay;
    private System.Windows.Forms.ComboBox cbxEndDay;
    private System.Windows.Forms.CheckBox chxTCPNoDelay;
    private System.Windows.Forms.TextBox txtStartTime;
    private System.Windows.Forms.ErrorProvider errorProvider1;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.OpenFileDialog openFileDialog1;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label label20;
    private System.Windows.Forms.TextBox txtBeginString;
		/// <summary>
		/// The properties object the form displays and edits. It stays null until a
		/// SetSessionProperties overload runs, and retrieve, store, validate, PropertiesChanged and
		/// the sequence-number buttons all dereference it.
		/// </summary>
		private SessionProperties sp;

    /// <summary>
    /// Cached copy of nudIncomingSeqNum, taken when that spinner loses focus.
    /// retrieveSessionProperties resets it to 0, and the spinner's minimum is 1, so 0 means the
    /// spinner has not been left since the last load.
    /// </summary>
    private int incomingSeqNum = 0;
    private int outgoingSeqNum = 0;
    private System.Windows.Forms.NumericUpDown nudIncomingSeqNum;
    private System.Windows.Forms.NumericUpDown nudOutgoingSeqNum;
    /// <summary>
    /// Holds sp.Name as of the last retrieve or store, and is returned by the Label property.
    /// </summary>
    private string label;
    private System.Windows.Forms.NumericUpDown nudPort;
    private System.Windows.Forms.NumericUpDown nudReconnectInt;
    private System.Windows.Forms.NumericUpDown nudLogonTimeOut;
    private System.Windows.Forms.NumericUpDown nudMaxLatency;
    private System.Windows.Forms.NumericUpDown nudHeartBtInt;
    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage tabPage1;
    private System.Windows.Forms.TabPage tabPage2;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.TabPage tabPage3;
    private System.Windows.Forms.Label lblBasicErr;
    private System.Windows.Forms.Label lblAdvancedErr;
    private System.Windows.Forms.Label lblAdminTagsErr;
    private System.Windows.Forms.TabPage tabPage4;
    private System.Windows.Forms.Label lblEMXErr;
    internal System.Windows.Forms.Button btnBrowse2;
    private System.Windows.Forms.Label Label15;
    internal System.Windows.Forms.TextBox txtLogOnTags;
    private System.Windows.Forms.Label label17;
    internal System.Windows.Forms.TextBox txtLogoutTags;
    private System.Windows.Forms.Label label21;
    internal System.Windows.Forms.TextBox txtTestRequestTags;
    private System.Windows.Forms.Label label22;
    internal System.Windows.Forms.TextBox txtHeartbeatTags;
    private System.Windows.Forms.Label label23;
    internal System.Windows.Forms.TextBox txtResendRequestTags;
    private System.Windows.Forms.Label label24;
    private System.Windows.Forms.Label label25;
    internal System.Windows.Forms.Button btnLogoutTagsRng;
    internal System.Windows.Forms.Button btnTestRequestTagsRng;
    internal System.Windows.Forms.Button btnHeartbeatTagsRng;
    internal System.Windows.Forms.Button btnResendRequestTagsRng;
    internal System.Windows.Forms.Button btnSequenceResetTagsRng;
    internal System.Windows.Forms.Button btnRejectTagsRng;
    internal System.Windows.Forms.TextBox txtSequenceResetTags;
    internal System.Windows.Forms.TextBox txtRejectTags;
    private System.Windows.Forms.Button btnReset;
    private System.Windows.Forms.Button btnApplySeqNums;

    private System.Windows.Forms.ListView lvCertificates;
    private System.Windows.Forms.ColumnHeader chIssuedFrom;
    private System.Windows.Forms.ColumnHeader chIssueTo;
    private System.Windows.Forms.ColumnHeader chSerialNo;
    private System.Windows.Forms.ColumnHeader chExpiration;
    private System.Windows.Forms.ColumnHeader chDetails;
    private System.Windows.Forms.CheckBox chxRejectUndefinedFields;

    /// <summary>
    /// Only builds the controls; sp is still null here, so a SetSessionProperties overload must be
    /// called before the form is used.
    /// </summary>
    public SessionPropertiesForm()
		{
			InitializeComponent();
    }

		/// <summary>
		/// Keeps the supplied object as sp, then sets the tooltips and fills the controls from it.
		/// </summary>
		public void SetSessionProperties(SessionProperties sp)
		{
			this.sp = sp;
      setFormToolTips();
			retrieveSessionProperties();
		}
    /// <summary>
    /// A true viewOnly disables every editing control and button listed here, and false enables
    /// them again. txtBeginString is not in the list; it stays disabled as InitializeComponent left
    /// it. The tab control and error labels are not touched either, so tabs can still be browsed in
    /// view-only mode.
    /// </summary>
    public void EnableControls(bool viewOnly)
    {
      nudHeartBtInt.Enabled = !viewOnly;
      nudIncomingSeqNum.Enabled = !viewOnly;
      nudLogonTimeOut.Enabled = !viewOnly;
      nudMaxLatency.Enabled = !viewOnly;
      nudOutgoingSeqNum.Enabled = !viewOnly;
      nudPort.Enabled = !viewOnly;
      nudReconnectInt.Enabled = !viewOnly;
      txtDataDictionary.Enabled = !viewOnly;
      txtEndTime.Enabled = !viewOnly;
      txtHost.Enabled = !viewOnly;
      txtLogOnTags.Enabled = !viewOnly;
      txtLogoutTags.Enabled = !viewOnly;
      txtResendRequestTags.Enabled = !viewOnly;
      txtSequenceResetTags.Enabled = !viewOnly;
      txtHeartbeatTags.Enabled = !viewOnly;
      txtTestRequestTags.Enabled = !viewOnly;
      txtRejectTags.Enabled = !viewOnly;
      txtSenderCompId.Enabled = !viewOnly;
      txtStartTime.Enabled = !viewOnly;
      txtTargetCompId.Enabled = !viewOnly;
      cbxEndDay.Enabled = !viewOnly;
      cbxStartDay.Enabled = !viewOnly;
      chxResendPossDups.Enabled = !viewOnly;
      chxRejectUndefinedFields.Enabled = !viewOnly;
      chxResetOnDisconnect.Enabled = !viewOnly;
      chxResetOnLogout.Enabled = !viewOnly;
      chxSocketReuse.Enabled = !viewOnly;
      chxTCPNoDelay.Enabled = !viewOnly;
      rdoAcceptor.Enabled = !viewOnly;
      rdoInitiator.Enabled = !viewOnly;
      btnApply.Enabled = !viewOnly;
      btnBrowse2.Enabled = !viewOnly;
      btnLogoutTagsRng.Enabled = !viewOnly;
      btnTestRequestTagsRng.Enabled = !viewOnly;
      btnHeartbeatTagsRng.Enabled = !viewOnly;
      btnResendRequestTagsRng.Enabled = !viewOnly;
      btnSequenceResetTagsRng.Enabled = !viewOnly;
      btnRejectTagsRng.Enabled = !viewOnly;
      btnBrowseDict.Enabled = !viewOnly;
      btnCancel.Enabled = !viewOnly;
      btnReset.Enabled = !viewOnly;
      btnApplySeqNums.Enabled = !viewOnly;
      lvCertificates.Enabled = !viewOnly;
    }

		/// <summary>
		/// Builds a fresh SessionProperties from the XML parent node, the three identifying strings
		/// and the field dictionaries, then loads it exactly as the other overload does.
		/// </summary>
		public void SetSessionProperties(System.Xml.XmlNode parent, 
			string beginString, string senderCompID, string targetCompID,
      FieldDictionaries fds)
		{
			sp = new SessionProperties(parent, beginString,
				senderCompID, targetCompID, fds);
			setFormToolTips();
			retrieveSessionProperties();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a managed dispose releases the components container, which owns the tooltip;
			// base disposal runs in both cases.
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
		/// Creates and lays out all controls: the Basic, Advanced, Admin Tags and Certs tabs inside
		/// the Session Properties group, and the sequence-number group below them. The spinner
		/// limits set here are the ranges the rest of the code relies on: sequence numbers 1 to
		/// 999999999, port 0 to 65535, reconnect interval 30 to 3600, logon timeout 10 to 60, max
		/// latency 0 to 600, and heartbeat 1 to 3600.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SessionPropertiesForm));
      this.Label12 = new System.Windows.Forms.Label();
      this.Label10 = new System.Windows.Forms.Label();
      this.rdoInitiator = new System.Windows.Forms.RadioButton();
      this.rdoAcceptor = new System.Windows.Forms.RadioButton();
      this.Label8 = new System.Windows.Forms.Label();
      this.Label7 = new System.Windows.Forms.Label();
      this.Label6 = new System.Windows.Forms.Label();
      this.Label1 = new System.Windows.Forms.Label();
      this.Label4 = new System.Windows.Forms.Label();
      this.Label3 = new System.Windows.Forms.Label();
      this.Label2 = new System.Windows.Forms.Label();
      this.Label11 = new System.Windows.Forms.Label();
      this.txtDataDictionary = new System.Windows.Forms.TextBox();
      this.txtEndTime = new System.Windows.Forms.TextBox();
      this.txtHost = new System.Windows.Forms.TextBox();
      this.txtSenderCompId = new System.Windows.Forms.TextBox();
      this.txtTargetCompId = new System.Windows.Forms.TextBox();
      this.btnBrowseDict = new System.Windows.Forms.Button();
      this.label5 = new System.Windows.Forms.Label();
      this.label9 = new System.Windows.Forms.Label();
      this.label13 = new System.Windows.Forms.Label();
      this.chxSocketReuse = new System.Windows.Forms.CheckBox();
      this.chxResendPossDups = new System.Windows.Forms.CheckBox();
      this.label14 = new System.Windows.Forms.Label();
      this.label16 = new System.Windows.Forms.Label();
      this.chxResetOnDisconnect = new System.Windows.Forms.CheckBox();
      this.chxResetOnLogout = new System.Windows.Forms.CheckBox();
      this.btnApply = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.label18 = new System.Windows.Forms.Label();
      this.label19 = new System.Windows.Forms.Label();
      this.cbxStartDay = new System.Windows.Forms.ComboBox();
      this.cbxEndDay = new System.Windows.Forms.ComboBox();
      this.chxTCPNoDelay = new System.Windows.Forms.CheckBox();
      this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
      this.txtStartTime = new System.Windows.Forms.TextBox();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
      this.txtBeginString = new System.Windows.Forms.TextBox();
      this.label20 = new System.Windows.Forms.Label();
      this.nudIncomingSeqNum = new System.Windows.Forms.NumericUpDown();
      this.nudOutgoingSeqNum = new System.Windows.Forms.NumericUpDown();
      this.nudPort = new System.Windows.Forms.NumericUpDown();
      this.nudReconnectInt = new System.Windows.Forms.NumericUpDown();
      this.nudLogonTimeOut = new System.Windows.Forms.NumericUpDown();
      this.nudMaxLatency = new System.Windows.Forms.NumericUpDown();
      this.nudHeartBtInt = new System.Windows.Forms.NumericUpDown();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tabPage1 = new System.Windows.Forms.TabPage();
      this.chxRejectUndefinedFields = new System.Windows.Forms.CheckBox();
      this.tabPage2 = new System.Windows.Forms.TabPage();
      this.tabPage4 = new System.Windows.Forms.TabPage();
      this.btnRejectTagsRng = new System.Windows.Forms.Button();
      this.label25 = new System.Windows.Forms.Label();
      this.txtRejectTags = new System.Windows.Forms.TextBox();
      this.btnSequenceResetTagsRng = new System.Windows.Forms.Button();
      this.label24 = new System.Windows.Forms.Label();
      this.txtSequenceResetTags = new System.Windows.Forms.TextBox();
      this.btnResendRequestTagsRng = new System.Windows.Forms.Button();
      this.label23 = new System.Windows.Forms.Label();
      this.txtResendRequestTags = new System.Windows.Forms.TextBox();
      this.btnHeartbeatTagsRng = new System.Windows.Forms.Button();
      this.label22 = new System.Windows.Forms.Label();
      this.txtHeartbeatTags = new System.Windows.Forms.TextBox();
      this.btnTestRequestTagsRng = new System.Windows.Forms.Button();
      this.label21 = new System.Windows.Forms.Label();
      this.txtTestRequestTags = new System.Windows.Forms.TextBox();
      this.btnLogoutTagsRng = new System.Windows.Forms.Button();
      this.label17 = new System.Windows.Forms.Label();
      this.txtLogoutTags = new System.Windows.Forms.TextBox();
      this.btnBrowse2 = new System.Windows.Forms.Button();
      this.Label15 = new System.Windows.Forms.Label();
      this.txtLogOnTags = new System.Windows.Forms.TextBox();
      this.tabPage3 = new System.Windows.Forms.TabPage();
      this.lvCertificates = new System.Windows.Forms.ListView();
      this.chSerialNo = (new System.Windows.Forms.ColumnHeader());
      this.chIssueTo = (new System.Windows.Forms.ColumnHeader());
      this.chIssuedFrom = (new System.Windows.Forms.ColumnHeader());
      this.chExpiration = (new System.Windows.Forms.ColumnHeader());
      this.chDetails = (new System.Windows.Forms.ColumnHeader());
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.btnApplySeqNums = new System.Windows.Forms.Button();
      this.btnReset = new System.Windows.Forms.Button();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.lblEMXErr = new System.Windows.Forms.Label();
      this.lblAdminTagsErr = new System.Windows.Forms.Label();
      this.lblAdvancedErr = new System.Windows.Forms.Label();
      this.lblBasicErr = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.nudIncomingSeqNum)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudOutgoingSeqNum)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudPort)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudReconnectInt)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudLogonTimeOut)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudMaxLatency)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudHeartBtInt)).BeginInit();
      this.tabControl1.SuspendLayout();
      this.tabPage1.SuspendLayout();
      this.tabPage2.SuspendLayout();
      this.tabPage4.SuspendLayout();
      this.tabPage3.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.SuspendLayout();
      // 
      // Label12
      // 
      this.Label12.Location = new System.Drawing.Point(8, 14);
      this.Label12.Name = "Label12";
      this.Label12.Size = new System.Drawing.Size(147, 20);
      this.Label12.TabIndex = 42;
      this.Label12.Text = "Digital Certificate:";
      this.Label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // Label10
      // 
      this.Label10.Location = new System.Drawing.Point(8, 187);
      this.Label10.Name = "Label10";
      this.Label10.Size = new System.Drawing.Size(112, 20);
      this.Label10.TabIndex = 19;
      this.Label10.Text = "Heartbeat Interval:";
      this.Label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // rdoInitiator
      // 
      this.rdoInitiator.Location = new System.Drawing.Point(232, 125);
      this.rdoInitiator.Name = "rdoInitiator";
      this.rdoInitiator.Size = new System.Drawing.Size(60, 21);
      this.rdoInitiator.TabIndex = 5;
      this.rdoInitiator.Text = "initiator";
      // 
      // rdoAcceptor
      // 
      this.rdoAcceptor.Location = new System.Drawing.Point(152, 125);
      this.rdoAcceptor.Name = "rdoAcceptor";
      this.rdoAcceptor.Size = new System.Drawing.Size(66, 21);
      this.rdoAcceptor.TabIndex = 4;
      this.rdoAcceptor.Text = "acceptor";
      // 
      // Label8
      // 
      this.Label8.Location = new System.Drawing.Point(16, 83);
      this.Label8.Name = "Label8";
      this.Label8.Size = new System.Drawing.Size(88, 20);
      this.Label8.TabIndex = 13;
      this.Label8.Text = "Data Dictionary:";
      this.Label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // Label7
      // 
      this.Label7.Location = new System.Drawing.Point(8, 76);
      this.Label7.Name = "Label7";
      this.Label7.Size = new System.Drawing.Size(96, 20);
      this.Label7.TabIndex = 15;
      this.Label7.Text = "End Time:";
      this.Label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // Label6
      // 
      this.Label6.Location = new System.Drawing.Point(8, 35);
      this.Label6.Name = "Label6";
      this.Label6.Size = new System.Drawing.Size(96, 20);
      this.Label6.TabIndex = 13;
      this.Label6.Text = "Start Time:";
      this.Label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // Label1
      // 
      this.Label1.Location = new System.Drawing.Point(16, 166);
      this.Label1.Name = "Label1";
      this.Label1.Size = new System.Drawing.Size(88, 20);
      this.Label1.TabIndex = 17;
      this.Label1.Text = "Acceptor Port:";
      this.Label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // Label4
      // 
      this.Label4.Location = new System.Drawing.Point(16, 146);
      this.Label4.Name = "Label4";
      this.Label4.Size = new System.Drawing.Size(88, 20);
      this.Label4.TabIndex = 16;
      this.Label4.Text = "Acceptor Host:";
      this.Label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // Label3
      // 
      this.Label3.Location = new System.Drawing.Point(16, 125);
      this.Label3.Name = "Label3";
      this.Label3.Size = new System.Drawing.Size(96, 20);
      this.Label3.TabIndex = 15;
      this.Label3.Text = "Connection Type:";
      this.Label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // Label2
      // 
      this.Label2.Location = new System.Drawing.Point(16, 42);
      this.Label2.Name = "Label2";
      this.Label2.Size = new System.Drawing.Size(88, 20);
      this.Label2.TabIndex = 11;
      this.Label2.Text = "Sender CompID:";
      this.Label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // Label11
      // 
      this.Label11.Location = new System.Drawing.Point(16, 62);
      this.Label11.Name = "Label11";
      this.Label11.Size = new System.Drawing.Size(88, 20);
      this.Label11.TabIndex = 12;
      this.Label11.Text = "Target CompID:";
      this.Label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // txtDataDictionary
      // 
      this.txtDataDictionary.Location = new System.Drawing.Point(136, 83);
      this.txtDataDictionary.Name = "txtDataDictionary";
      this.txtDataDictionary.ReadOnly = true;
      this.txtDataDictionary.Size = new System.Drawing.Size(136, 20);
      this.txtDataDictionary.TabIndex = 18;
      this.txtDataDictionary.Text = "";
      // 
      // txtEndTime
      // 
      this.txtEndTime.Location = new System.Drawing.Point(120, 76);
      this.txtEndTime.Name = "txtEndTime";
      this.txtEndTime.Size = new System.Drawing.Size(168, 20);
      this.txtEndTime.TabIndex = 3;
      this.txtEndTime.Text = "";
      // 
      // txtHost
      // 
      this.txtHost.Location = new System.Drawing.Point(136, 146);
      this.txtHost.Name = "txtHost";
      this.txtHost.Size = new System.Drawing.Size(152, 20);
      this.txtHost.TabIndex = 6;
      this.txtHost.Text = "";
      // 
      // txtSenderCompId
      // 
      this.txtSenderCompId.Location = new System.Drawing.Point(136, 42);
      this.txtSenderCompId.Name = "txtSenderCompId";
      this.txtSenderCompId.Size = new System.Drawing.Size(152, 20);
      this.txtSenderCompId.TabIndex = 0;
      this.txtSenderCompId.Text = "";
      // 
      // txtTargetCompId
      // 
      this.txtTargetCompId.Location = new System.Drawing.Point(136, 62);
      this.txtTargetCompId.Name = "txtTargetCompId";
      this.txtTargetCompId.Size = new System.Drawing.Size(152, 20);
      this.txtTargetCompId.TabIndex = 1;
      this.txtTargetCompId.Text = "";
      // 
      // btnBrowseDict
      // 
      this.btnBrowseDict.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnBrowseDict.Image = ((System.Drawing.Image)(resources.GetObject("btnBrowseDict.Image")));
      this.btnBrowseDict.Location = new System.Drawing.Point(272, 83);
      this.btnBrowseDict.Name = "btnBrowseDict";
      this.btnBrowseDict.Size = new System.Drawing.Size(20, 20);
      this.btnBrowseDict.TabIndex = 2;
      this.btnBrowseDict.Text = "_";
      this.btnBrowseDict.Click += new System.EventHandler(this.btnBrowseDict_Click);
      // 
      // label5
      // 
      this.label5.Location = new System.Drawing.Point(8, 55);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(96, 20);
      this.label5.TabIndex = 14;
      this.label5.Text = "End Day:";
      this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // label9
      // 
      this.label9.Location = new System.Drawing.Point(8, 14);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(96, 20);
      this.label9.TabIndex = 12;
      this.label9.Text = "Start Day:";
      this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // label13
      // 
      this.label13.Location = new System.Drawing.Point(8, 166);
      this.label13.Name = "label13";
      this.label13.Size = new System.Drawing.Size(96, 20);
      this.label13.TabIndex = 18;
      this.label13.Text = "Max Latency:";
      this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // chxSocketReuse
      // 
      this.chxSocketReuse.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.chxSocketReuse.Location = new System.Drawing.Point(8, 216);
      this.chxSocketReuse.Name = "chxSocketReuse";
      this.chxSocketReuse.Size = new System.Drawing.Size(128, 21);
      this.chxSocketReuse.TabIndex = 10;
      this.chxSocketReuse.Text = "Socket Reuse:";
      // 
      // chxResendPossDups
      // 
      this.chxResendPossDups.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.chxResendPossDups.Location = new System.Drawing.Point(120, 194);
      this.chxResendPossDups.Name = "chxResendPossDups";
      this.chxResendPossDups.Size = new System.Drawing.Size(173, 21);
      this.chxResendPossDups.TabIndex = 8;
      this.chxResendPossDups.Text = "Resend Possible Duplicates:";
      this.chxResendPossDups.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label14
      // 
      this.label14.Location = new System.Drawing.Point(8, 146);
      this.label14.Name = "label14";
      this.label14.Size = new System.Drawing.Size(96, 20);
      this.label14.TabIndex = 17;
      this.label14.Text = "Logon Timeout:";
      this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // label16
      // 
      this.label16.Location = new System.Drawing.Point(8, 125);
      this.label16.Name = "label16";
      this.label16.Size = new System.Drawing.Size(120, 20);
      this.label16.TabIndex = 16;
      this.label16.Text = "Reconnect Interval:";
      this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // chxResetOnDisconnect
      // 
      this.chxResetOnDisconnect.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.chxResetOnDisconnect.Location = new System.Drawing.Point(152, 97);
      this.chxResetOnDisconnect.Name = "chxResetOnDisconnect";
      this.chxResetOnDisconnect.Size = new System.Drawing.Size(136, 21);
      this.chxResetOnDisconnect.TabIndex = 5;
      this.chxResetOnDisconnect.Text = "Reset on Disconnect:";
      this.chxResetOnDisconnect.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // chxResetOnLogout
      // 
      this.chxResetOnLogout.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.chxResetOnLogout.Location = new System.Drawing.Point(8, 97);
      this.chxResetOnLogout.Name = "chxResetOnLogout";
      this.chxResetOnLogout.Size = new System.Drawing.Size(128, 21);
      this.chxResetOnLogout.TabIndex = 4;
      this.chxResetOnLogout.Text = "Reset on Logout:";
      // 
      // btnApply
      // 
      this.btnApply.Location = new System.Drawing.Point(248, 320);
      this.btnApply.Name = "btnApply";
      this.btnApply.Size = new System.Drawing.Size(63, 20);
      this.btnApply.TabIndex = 5;
      this.btnApply.Text = "Apply";
      // 
      // btnCancel
      // 
      this.btnCancel.Location = new System.Drawing.Point(184, 320);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(62, 20);
      this.btnCancel.TabIndex = 4;
      this.btnCancel.Text = "Cancel";
      // 
      // label18
      // 
      this.label18.Location = new System.Drawing.Point(144, 8);
      this.label18.Name = "label18";
      this.label18.Size = new System.Drawing.Size(66, 16);
      this.label18.TabIndex = 2;
      this.label18.Text = "Incoming:";
      this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // label19
      // 
      this.label19.Location = new System.Drawing.Point(224, 8);
      this.label19.Name = "label19";
      this.label19.Size = new System.Drawing.Size(66, 16);
      this.label19.TabIndex = 3;
      this.label19.Text = "Outgoing:";
      this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // cbxStartDay
      // 
      this.cbxStartDay.Location = new System.Drawing.Point(120, 14);
      this.cbxStartDay.Name = "cbxStartDay";
      this.cbxStartDay.Size = new System.Drawing.Size(168, 21);
      this.cbxStartDay.TabIndex = 0;
      this.cbxStartDay.DropDown += new System.EventHandler(this.cbxStartDay_DropDown);
      // 
      // cbxEndDay
      // 
      this.cbxEndDay.Location = new System.Drawing.Point(120, 55);
      this.cbxEndDay.Name = "cbxEndDay";
      this.cbxEndDay.Size = new System.Drawing.Size(168, 21);
      this.cbxEndDay.TabIndex = 2;
      this.cbxEndDay.DropDown += new System.EventHandler(this.cbxEndDay_DropDown);
      // 
      // chxTCPNoDelay
      // 
      this.chxTCPNoDelay.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.chxTCPNoDelay.Location = new System.Drawing.Point(168, 216);
      this.chxTCPNoDelay.Name = "chxTCPNoDelay";
      this.chxTCPNoDelay.Size = new System.Drawing.Size(120, 21);
      this.chxTCPNoDelay.TabIndex = 11;
      this.chxTCPNoDelay.Text = "TCP No Delay:";
      this.chxTCPNoDelay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // errorProvider1
      // 
      this.errorProvider1.ContainerControl = this;
      // 
      // txtStartTime
      // 
      this.txtStartTime.Location = new System.Drawing.Point(120, 35);
      this.txtStartTime.Name = "txtStartTime";
      this.txtStartTime.Size = new System.Drawing.Size(168, 20);
      this.txtStartTime.TabIndex = 1;
      this.txtStartTime.Text = "";
      // 
      // toolTip1
      // 
      this.toolTip1.ShowAlways = true;
      // 
      // txtBeginString
      // 
      this.txtBeginString.Enabled = false;
      this.txtBeginString.Location = new System.Drawing.Point(136, 21);
      this.txtBeginString.Name = "txtBeginString";
      this.txtBeginString.Size = new System.Drawing.Size(152, 20);
      this.txtBeginString.TabIndex = 9;
      this.txtBeginString.Text = "";
      // 
      // label20
      // 
      this.label20.Location = new System.Drawing.Point(16, 21);
      this.label20.Name = "label20";
      this.label20.Size = new System.Drawing.Size(88, 20);
      this.label20.TabIndex = 10;
      this.label20.Text = "FIX Version:";
      this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // nudIncomingSeqNum
      // 
      this.nudIncomingSeqNum.Location = new System.Drawing.Point(144, 24);
      this.nudIncomingSeqNum.Maximum = new decimal(new int[] {
                                                               999999999,
                                                               0,
                                                               0,
                                                               0});
      this.nudIncomingSeqNum.Minimum = new decimal(new int[] {
                                                               1,
                                                               0,
                                                               0,
                                                               0});
      this.nudIncomingSeqNum.Name = "nudIncomingSeqNum";
      this.nudIncomingSeqNum.Size = new System.Drawing.Size(80, 20);
      this.nudIncomingSeqNum.TabIndex = 0;
      this.nudIncomingSeqNum.Value = new decimal(new int[] {
                                                             1,
                                                             0,
                                                             0,
                                                             0});
      this.nudIncomingSeqNum.Leave += new System.EventHandler(this.nudIncomingSeqNum_Leave);
      // 
      // nudOutgoingSeqNum
      // 
      this.nudOutgoingSeqNum.Location = new System.Drawing.Point(224, 24);
      this.nudOutgoingSeqNum.Maximum = new decimal(new int[] {
                                                               999999999,
                                                               0,
                                                               0,
                                                               0});
      this.nudOutgoingSeqNum.Minimum = new decimal(new int[] {
                                                               1,
                                                               0,
                                                               0,
                                                               0});
      this.nudOutgoingSeqNum.Name = "nudOutgoingSeqNum";
      this.nudOutgoingSeqNum.Size = new System.Drawing.Size(80, 20);
      this.nudOutgoingSeqNum.TabIndex = 1;
      this.nudOutgoingSeqNum.Value = new decimal(new int[] {
                                                             1,
                                                             0,
                                                             0,
                                                             0});
      this.nudOutgoingSeqNum.Leave += new System.EventHandler(this.nudOutgoingSeqNum_Leave);
      // 
      // nudPort
      // 
      this.nudPort.Location = new System.Drawing.Point(136, 166);
      this.nudPort.Maximum = new decimal(new int[] {
                                                     65535,
                                                     0,
                                                     0,
                                                     0});
      this.nudPort.Name = "nudPort";
      this.nudPort.Size = new System.Drawing.Size(152, 20);
      this.nudPort.TabIndex = 7;
      this.nudPort.Value = new decimal(new int[] {
                                                   10000,
                                                   0,
                                                   0,
                                                   0});
      // 
      // nudReconnectInt
      // 
      this.nudReconnectInt.Location = new System.Drawing.Point(120, 125);
      this.nudReconnectInt.Maximum = new decimal(new int[] {
                                                             3600,
                                                             0,
                                                             0,
                                                             0});
      this.nudReconnectInt.Minimum = new decimal(new int[] {
                                                             30,
                                                             0,
                                                             0,
                                                             0});
      this.nudReconnectInt.Name = "nudReconnectInt";
      this.nudReconnectInt.Size = new System.Drawing.Size(168, 20);
      this.nudReconnectInt.TabIndex = 6;
      this.nudReconnectInt.Value = new decimal(new int[] {
                                                           30,
                                                           0,
                                                           0,
                                                           0});
      // 
      // nudLogonTimeOut
      // 
      this.nudLogonTimeOut.Location = new System.Drawing.Point(120, 146);
      this.nudLogonTimeOut.Maximum = new decimal(new int[] {
                                                             60,
                                                             0,
                                                             0,
                                                             0});
      this.nudLogonTimeOut.Minimum = new decimal(new int[] {
                                                             10,
                                                             0,
                                                             0,
                                                             0});
      this.nudLogonTimeOut.Name = "nudLogonTimeOut";
      this.nudLogonTimeOut.Size = new System.Drawing.Size(168, 20);
      this.nudLogonTimeOut.TabIndex = 7;
      this.nudLogonTimeOut.Value = new decimal(new int[] {
                                                           10,
                                                           0,
                                                           0,
                                                           0});
      // 
      // nudMaxLatency
      // 
      this.nudMaxLatency.Location = new System.Drawing.Point(120, 166);
      this.nudMaxLatency.Maximum = new decimal(new int[] {
                                                           600,
                                                           0,
                                                           0,
                                                           0});
      this.nudMaxLatency.Name = "nudMaxLatency";
      this.nudMaxLatency.Size = new System.Drawing.Size(168, 20);
      this.nudMaxLatency.TabIndex = 8;
      // 
      // nudHeartBtInt
      // 
      this.nudHeartBtInt.Location = new System.Drawing.Point(120, 187);
      this.nudHeartBtInt.Maximum = new decimal(new int[] {
                                                           3600,
                                                           0,
                                                           0,
                                                           0});
      this.nudHeartBtInt.Minimum = new decimal(new int[] {
                                                           1,
                                                           0,
                                                           0,
                                                           0});
      this.nudHeartBtInt.Name = "nudHeartBtInt";
      this.nudHeartBtInt.Size = new System.Drawing.Size(168, 20);
      this.nudHeartBtInt.TabIndex = 9;
      this.nudHeartBtInt.Value = new decimal(new int[] {
                                                         30,
                                                         0,
                                                         0,
                                                         0});
      // 
      // tabControl1
      // 
      this.tabControl1.Controls.Add(this.tabPage1);
      this.tabControl1.Controls.Add(this.tabPage2);
      this.tabControl1.Controls.Add(this.tabPage4);
      this.tabControl1.Controls.Add(this.tabPage3);
      this.tabControl1.Location = new System.Drawing.Point(7, 32);
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.tabControl1.Size = new System.Drawing.Size(313, 272);
      this.tabControl1.TabIndex = 0;
      // 
      // tabPage1
      // 
      this.tabPage1.Controls.Add(this.chxRejectUndefinedFields);
      this.tabPage1.Controls.Add(this.txtSenderCompId);
      this.tabPage1.Controls.Add(this.txtTargetCompId);
      this.tabPage1.Controls.Add(this.btnBrowseDict);
      this.tabPage1.Controls.Add(this.Label8);
      this.tabPage1.Controls.Add(this.Label2);
      this.tabPage1.Controls.Add(this.Label11);
      this.tabPage1.Controls.Add(this.txtDataDictionary);
      this.tabPage1.Controls.Add(this.label20);
      this.tabPage1.Controls.Add(this.txtBeginString);
      this.tabPage1.Controls.Add(this.nudPort);
      this.tabPage1.Controls.Add(this.rdoInitiator);
      this.tabPage1.Controls.Add(this.rdoAcceptor);
      this.tabPage1.Controls.Add(this.Label3);
      this.tabPage1.Controls.Add(this.txtHost);
      this.tabPage1.Controls.Add(this.Label1);
      this.tabPage1.Controls.Add(this.Label4);
      this.tabPage1.Controls.Add(this.chxResendPossDups);
      this.tabPage1.Location = new System.Drawing.Point(4, 22);
      this.tabPage1.Name = "tabPage1";
      this.tabPage1.Size = new System.Drawing.Size(305, 246);
      this.tabPage1.TabIndex = 0;
      this.tabPage1.Text = " Basic       ";
      // 
      // chxRejectUndefinedFields
      // 
      this.chxRejectUndefinedFields.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.chxRejectUndefinedFields.Location = new System.Drawing.Point(120, 216);
      this.chxRejectUndefinedFields.Name = "chxRejectUndefinedFields";
      this.chxRejectUndefinedFields.Size = new System.Drawing.Size(173, 21);
      this.chxRejectUndefinedFields.TabIndex = 19;
      this.chxRejectUndefinedFields.Text = "Validate User Defined Fields:";
      this.chxRejectUndefinedFields.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tabPage2
      // 
      this.tabPage2.Controls.Add(this.label9);
      this.tabPage2.Controls.Add(this.chxResetOnDisconnect);
      this.tabPage2.Controls.Add(this.chxResetOnLogout);
      this.tabPage2.Controls.Add(this.cbxStartDay);
      this.tabPage2.Controls.Add(this.cbxEndDay);
      this.tabPage2.Controls.Add(this.Label7);
      this.tabPage2.Controls.Add(this.Label6);
      this.tabPage2.Controls.Add(this.txtStartTime);
      this.tabPage2.Controls.Add(this.txtEndTime);
      this.tabPage2.Controls.Add(this.label5);
      this.tabPage2.Controls.Add(this.label13);
      this.tabPage2.Controls.Add(this.chxSocketReuse);
      this.tabPage2.Controls.Add(this.nudReconnectInt);
      this.tabPage2.Controls.Add(this.nudLogonTimeOut);
      this.tabPage2.Controls.Add(this.nudMaxLatency);
      this.tabPage2.Controls.Add(this.nudHeartBtInt);
      this.tabPage2.Controls.Add(this.label14);
      this.tabPage2.Controls.Add(this.label16);
      this.tabPage2.Controls.Add(this.chxTCPNoDelay);
      this.tabPage2.Controls.Add(this.Label10);
      this.tabPage2.Location = new System.Drawing.Point(4, 22);
      this.tabPage2.Name = "tabPage2";
      this.tabPage2.Size = new System.Drawing.Size(305, 246);
      this.tabPage2.TabIndex = 1;
      this.tabPage2.Text = " Advanced       ";
      // 
      // tabPage4
      // 
      this.tabPage4.Controls.Add(this.btnRejectTagsRng);
      this.tabPage4.Controls.Add(this.label25);
      this.tabPage4.Controls.Add(this.txtRejectTags);
      this.tabPage4.Controls.Add(this.btnSequenceResetTagsRng);
      this.tabPage4.Controls.Add(this.label24);
      this.tabPage4.Controls.Add(this.txtSequenceResetTags);
      this.tabPage4.Controls.Add(this.btnResendRequestTagsRng);
      this.tabPage4.Controls.Add(this.label23);
      this.tabPage4.Controls.Add(this.txtResendRequestTags);
      this.tabPage4.Controls.Add(this.btnHeartbeatTagsRng);
      this.tabPage4.Controls.Add(this.label22);
      this.tabPage4.Controls.Add(this.txtHeartbeatTags);
      this.tabPage4.Controls.Add(this.btnTestRequestTagsRng);
      this.tabPage4.Controls.Add(this.label21);
      this.tabPage4.Controls.Add(this.txtTestRequestTags);
      this.tabPage4.Controls.Add(this.btnLogoutTagsRng);
      this.tabPage4.Controls.Add(this.label17);
      this.tabPage4.Controls.Add(this.txtLogoutTags);
      this.tabPage4.Controls.Add(this.btnBrowse2);
      this.tabPage4.Controls.Add(this.Label15);
      this.tabPage4.Controls.Add(this.txtLogOnTags);
      this.tabPage4.Location = new System.Drawing.Point(4, 22);
      this.tabPage4.Name = "tabPage4";
      this.tabPage4.Size = new System.Drawing.Size(305, 246);
      this.tabPage4.TabIndex = 3;
      this.tabPage4.Text = "Admin Tags       ";
      // 
      // btnRejectTagsRng
      // 
      this.btnRejectTagsRng.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnRejectTagsRng.Image = ((System.Drawing.Image)(resources.GetObject("btnRejectTagsRng.Image")));
      this.btnRejectTagsRng.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.btnRejectTagsRng.Location = new System.Drawing.Point(270, 159);
      this.btnRejectTagsRng.Name = "btnRejectTagsRng";
      this.btnRejectTagsRng.Size = new System.Drawing.Size(20, 20);
      this.btnRejectTagsRng.TabIndex = 38;
      // 
      // label25
      // 
      this.label25.Location = new System.Drawing.Point(12, 159);
      this.label25.Name = "label25";
      this.label25.Size = new System.Drawing.Size(108, 20);
      this.label25.TabIndex = 39;
      this.label25.Text = "Reject Tags:";
      this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // txtRejectTags
      // 
      this.txtRejectTags.Location = new System.Drawing.Point(143, 159);
      this.txtRejectTags.Name = "txtRejectTags";
      this.txtRejectTags.ReadOnly = true;
      this.txtRejectTags.Size = new System.Drawing.Size(127, 20);
      this.txtRejectTags.TabIndex = 40;
      this.txtRejectTags.Text = "";
      // 
      // btnSequenceResetTagsRng
      // 
      this.btnSequenceResetTagsRng.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnSequenceResetTagsRng.Image = ((System.Drawing.Image)(resources.GetObject("btnSequenceResetTagsRng.Image")));
      this.btnSequenceResetTagsRng.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.btnSequenceResetTagsRng.Location = new System.Drawing.Point(270, 134);
      this.btnSequenceResetTagsRng.Name = "btnSequenceResetTagsRng";
      this.btnSequenceResetTagsRng.Size = new System.Drawing.Size(20, 20);
      this.btnSequenceResetTagsRng.TabIndex = 35;
      // 
      // label24
      // 
      this.label24.Location = new System.Drawing.Point(12, 134);
      this.label24.Name = "label24";
      this.label24.Size = new System.Drawing.Size(120, 20);
      this.label24.TabIndex = 36;
      this.label24.Text = "SequenceReset Tags:";
      this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // txtSequenceResetTags
      // 
      this.txtSequenceResetTags.Location = new System.Drawing.Point(143, 134);
      this.txtSequenceResetTags.Name = "txtSequenceResetTags";
      this.txtSequenceResetTags.ReadOnly = true;
      this.txtSequenceResetTags.Size = new System.Drawing.Size(127, 20);
      this.txtSequenceResetTags.TabIndex = 37;
      this.txtSequenceResetTags.Text = "";
      // 
      // btnResendRequestTagsRng
      // 
      this.btnResendRequestTagsRng.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnResendRequestTagsRng.Image = ((System.Drawing.Image)(resources.GetObject("btnResendRequestTagsRng.Image")));
      this.btnResendRequestTagsRng.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.btnResendRequestTagsRng.Location = new System.Drawing.Point(270, 110);
      this.btnResendRequestTagsRng.Name = "btnResendRequestTagsRng";
      this.btnResendRequestTagsRng.Size = new System.Drawing.Size(20, 20);
      this.btnResendRequestTagsRng.TabIndex = 32;
      // 
      // label23
      // 
      this.label23.Location = new System.Drawing.Point(12, 110);
      this.label23.Name = "label23";
      this.label23.Size = new System.Drawing.Size(120, 20);
      this.label23.TabIndex = 33;
      this.label23.Text = "ResendRequest Tags:";
      this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // txtResendRequestTags
      // 
      this.txtResendRequestTags.Location = new System.Drawing.Point(143, 110);
      this.txtResendRequestTags.Name = "txtResendRequestTags";
      this.txtResendRequestTags.ReadOnly = true;
      this.txtResendRequestTags.Size = new System.Drawing.Size(127, 20);
      this.txtResendRequestTags.TabIndex = 34;
      this.txtResendRequestTags.Text = "";
      // 
      // btnHeartbeatTagsRng
      // 
      this.btnHeartbeatTagsRng.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnHeartbeatTagsRng.Image = ((System.Drawing.Image)(resources.GetObject("btnHeartbeatTagsRng.Image")));
      this.btnHeartbeatTagsRng.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.btnHeartbeatTagsRng.Location = new System.Drawing.Point(270, 88);
      this.btnHeartbeatTagsRng.Name = "btnHeartbeatTagsRng";
      this.btnHeartbeatTagsRng.Size = new System.Drawing.Size(20, 19);
      this.btnHeartbeatTagsRng.TabIndex = 29;
      // 
      // label22
      // 
      this.label22.Location = new System.Drawing.Point(12, 88);
      this.label22.Name = "label22";
      this.label22.Size = new System.Drawing.Size(108, 19);
      this.label22.TabIndex = 30;
      this.label22.Text = "Heartbeat Tags:";
      this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // txtHeartbeatTags
      // 
      this.txtHeartbeatTags.Location = new System.Drawing.Point(143, 88);
      this.txtHeartbeatTags.Name = "txtHeartbeatTags";
      this.txtHeartbeatTags.ReadOnly = true;
      this.txtHeartbeatTags.Size = new System.Drawing.Size(127, 20);
      this.txtHeartbeatTags.TabIndex = 31;
      this.txtHeartbeatTags.Text = "";
      // 
      // btnTestRequestTagsRng
      // 
      this.btnTestRequestTagsRng.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnTestRequestTagsRng.Image = ((System.Drawing.Image)(resources.GetObject("btnTestRequestTagsRng.Image")));
      this.btnTestRequestTagsRng.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.btnTestRequestTagsRng.Location = new System.Drawing.Point(270, 64);
      this.btnTestRequestTagsRng.Name = "btnTestRequestTagsRng";
      this.btnTestRequestTagsRng.Size = new System.Drawing.Size(20, 20);
      this.btnTestRequestTagsRng.TabIndex = 26;
      // 
      // label21
      // 
      this.label21.Location = new System.Drawing.Point(12, 64);
      this.label21.Name = "label21";
      this.label21.Size = new System.Drawing.Size(108, 20);
      this.label21.TabIndex = 27;
      this.label21.Text = "TestRequest Tags:";
      this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // txtTestRequestTags
      // 
      this.txtTestRequestTags.Location = new System.Drawing.Point(143, 64);
      this.txtTestRequestTags.Name = "txtTestRequestTags";
      this.txtTestRequestTags.ReadOnly = true;
      this.txtTestRequestTags.Size = new System.Drawing.Size(127, 20);
      this.txtTestRequestTags.TabIndex = 28;
      this.txtTestRequestTags.Text = "";
      // 
      // btnLogoutTagsRng
      // 
      this.btnLogoutTagsRng.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnLogoutTagsRng.Image = ((System.Drawing.Image)(resources.GetObject("btnLogoutTagsRng.Image")));
      this.btnLogoutTagsRng.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.btnLogoutTagsRng.Location = new System.Drawing.Point(270, 41);
      this.btnLogoutTagsRng.Name = "btnLogoutTagsRng";
      this.btnLogoutTagsRng.Size = new System.Drawing.Size(20, 20);
      this.btnLogoutTagsRng.TabIndex = 23;
      // 
      // label17
      // 
      this.label17.Location = new System.Drawing.Point(12, 41);
      this.label17.Name = "label17";
      this.label17.Size = new System.Drawing.Size(108, 20);
      this.label17.TabIndex = 24;
      this.label17.Text = "Logout Tags:";
      this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // txtLogoutTags
      // 
      this.txtLogoutTags.Location = new System.Drawing.Point(143, 41);
      this.txtLogoutTags.Name = "txtLogoutTags";
      this.txtLogoutTags.ReadOnly = true;
      this.txtLogoutTags.Size = new System.Drawing.Size(127, 20);
      this.txtLogoutTags.TabIndex = 25;
      this.txtLogoutTags.Text = "";
      // 
      // btnBrowse2
      // 
      this.btnBrowse2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnBrowse2.Image = ((System.Drawing.Image)(resources.GetObject("btnBrowse2.Image")));
      this.btnBrowse2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.btnBrowse2.Location = new System.Drawing.Point(270, 17);
      this.btnBrowse2.Name = "btnBrowse2";
      this.btnBrowse2.Size = new System.Drawing.Size(20, 20);
      this.btnBrowse2.TabIndex = 20;
      // 
      // Label15
      // 
      this.Label15.Location = new System.Drawing.Point(12, 17);
      this.Label15.Name = "Label15";
      this.Label15.Size = new System.Drawing.Size(108, 20);
      this.Label15.TabIndex = 21;
      this.Label15.Text = "Logon Tags:";
      this.Label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // txtLogOnTags
      // 
      this.txtLogOnTags.Location = new System.Drawing.Point(143, 17);
      this.txtLogOnTags.Name = "txtLogOnTags";
      this.txtLogOnTags.ReadOnly = true;
      this.txtLogOnTags.Size = new System.Drawing.Size(127, 20);
      this.txtLogOnTags.TabIndex = 22;
      this.txtLogOnTags.Text = "";
      // 
      // tabPage3
      // 
      this.tabPage3.Controls.Add(this.lvCertificates);
      this.tabPage3.Controls.Add(this.Label12);
      this.tabPage3.Location = new System.Drawing.Point(4, 22);
      this.tabPage3.Name = "tabPage3";
      this.tabPage3.Size = new System.Drawing.Size(305, 246);
      this.tabPage3.TabIndex = 2;
      this.tabPage3.Text = "Certs         ";
      // 
      // lvCertificates
      // 
      this.lvCertificates.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                      this.chSerialNo,
                                                                                      this.chIssueTo,
                                                                                      this.chIssuedFrom,
                                                                                      this.chExpiration,
                                                                                      this.chDetails});
      this.lvCertificates.FullRowSelect = true;
      this.lvCertificates.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.lvCertificates.HideSelection = false;
      this.lvCertificates.Location = new System.Drawing.Point(8, 40);
      this.lvCertificates.MultiSelect = false;
      this.lvCertificates.Name = "lvCertificates";
      this.lvCertificates.Size = new System.Drawing.Size(288, 184);
      this.lvCertificates.TabIndex = 44;
      this.lvCertificates.View = System.Windows.Forms.View.Details;
      // 
      // chSerialNo
      // 
      this.chSerialNo.Text = "Serial No.";
      this.chSerialNo.Width = 62;
      // 
      // chIssueTo
      // 
      this.chIssueTo.Text = "Issued To";
      this.chIssueTo.Width = 152;
      // 
      // chIssuedFrom
      // 
      this.chIssuedFrom.Text = "Issued From";
      this.chIssuedFrom.Width = 70;
      // 
      // chExpiration
      // 
      this.chExpiration.Text = "Expiration";
      // 
      // chDetails
      // 
      this.chDetails.Text = "Details";
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.btnApplySeqNums);
      this.groupBox1.Controls.Add(this.btnReset);
      this.groupBox1.Controls.Add(this.nudIncomingSeqNum);
      this.groupBox1.Controls.Add(this.nudOutgoingSeqNum);
      this.groupBox1.Controls.Add(this.label18);
      this.groupBox1.Controls.Add(this.label19);
      this.groupBox1.Location = new System.Drawing.Point(7, 368);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(329, 59);
      this.groupBox1.TabIndex = 1;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Sequence Numbers";
      // 
      // btnApplySeqNums
      // 
      this.btnApplySeqNums.Location = new System.Drawing.Point(80, 24);
      this.btnApplySeqNums.Name = "btnApplySeqNums";
      this.btnApplySeqNums.Size = new System.Drawing.Size(63, 20);
      this.btnApplySeqNums.TabIndex = 6;
      this.btnApplySeqNums.Text = "Apply";
      this.btnApplySeqNums.Click += new System.EventHandler(this.btnApplySeqNums_Click);
      // 
      // btnReset
      // 
      this.btnReset.Location = new System.Drawing.Point(16, 24);
      this.btnReset.Name = "btnReset";
      this.btnReset.Size = new System.Drawing.Size(62, 20);
      this.btnReset.TabIndex = 5;
      this.btnReset.Text = "Reset";
      this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this.lblEMXErr);
      this.groupBox2.Controls.Add(this.lblAdminTagsErr);
      this.groupBox2.Controls.Add(this.lblAdvancedErr);
      this.groupBox2.Controls.Add(this.lblBasicErr);
      this.groupBox2.Controls.Add(this.btnApply);
      this.groupBox2.Controls.Add(this.btnCancel);
      this.groupBox2.Controls.Add(this.tabControl1);
      this.groupBox2.Location = new System.Drawing.Point(7, 7);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(329, 353);
      this.groupBox2.TabIndex = 0;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "Session Properties";
      // 
      // lblEMXErr
      // 
      this.lblEMXErr.Location = new System.Drawing.Point(256, 16);
      this.lblEMXErr.Name = "lblEMXErr";
      this.lblEMXErr.Size = new System.Drawing.Size(7, 7);
      this.lblEMXErr.TabIndex = 6;
      this.lblEMXErr.Click += new System.EventHandler(this.lblEMXErr_Click);
      // 
      // lblAdminTagsErr
      // 
      this.lblAdminTagsErr.Location = new System.Drawing.Point(176, 16);
      this.lblAdminTagsErr.Name = "lblAdminTagsErr";
      this.lblAdminTagsErr.Size = new System.Drawing.Size(8, 7);
      this.lblAdminTagsErr.TabIndex = 3;
      this.lblAdminTagsErr.Click += new System.EventHandler(this.lblAdminTagsErr_Click);
      // 
      // lblAdvancedErr
      // 
      this.lblAdvancedErr.Location = new System.Drawing.Point(96, 16);
      this.lblAdvancedErr.Name = "lblAdvancedErr";
      this.lblAdvancedErr.Size = new System.Drawing.Size(6, 7);
      this.lblAdvancedErr.TabIndex = 2;
      this.lblAdvancedErr.Click += new System.EventHandler(this.lblAdvancedErr_Click);
      // 
      // lblBasicErr
      // 
      this.lblBasicErr.BackColor = System.Drawing.Color.Transparent;
      this.lblBasicErr.Location = new System.Drawing.Point(24, 16);
      this.lblBasicErr.Name = "lblBasicErr";
      this.lblBasicErr.Size = new System.Drawing.Size(6, 7);
      this.lblBasicErr.TabIndex = 1;
      this.lblBasicErr.Click += new System.EventHandler(this.lblBasicErr_Click);
      // 
      // SessionPropertiesForm
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(344, 440);
      this.ControlBox = false;
      this.Controls.Add(this.groupBox2);
      this.Controls.Add(this.groupBox1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Name = "SessionPropertiesForm";
      this.ShowInTaskbar = false;
      ((System.ComponentModel.ISupportInitialize)(this.nudIncomingSeqNum)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudOutgoingSeqNum)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudPort)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudReconnectInt)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudLogonTimeOut)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudMaxLatency)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudHeartBtInt)).EndInit();
      this.tabControl1.ResumeLayout(false);
      this.tabPage1.ResumeLayout(false);
      this.tabPage2.ResumeLayout(false);
      this.tabPage4.ResumeLayout(false);
      this.tabPage3.ResumeLayout(false);
      this.groupBox1.ResumeLayout(false);
      this.groupBox2.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Attaches hover help to the editable fields and browse buttons. Both SetSessionProperties
    /// overloads call it before the controls are loaded.
    /// </summary>
    private void setFormToolTips()
    {
      toolTip1.SetToolTip(txtTargetCompId, "Enter the agreed computer identifier for the FIX counterparty");
      toolTip1.SetToolTip(txtSenderCompId, "Enter the agreed computer identifier for your FIX engine");
      toolTip1.SetToolTip(txtDataDictionary, "Click the button on the right to select a Data Dictionary (e.g. FIX40.XML)");
      toolTip1.SetToolTip(btnBrowseDict, "Click this button to select a Data Dictionary (e.g. FIX40.XML)");
      toolTip1.SetToolTip(txtStartTime, "Enter the StartTime for the session (e.g. 05:00:00)");
      toolTip1.SetToolTip(cbxStartDay, "Select the StartDay from the drop down list. Use 'Any' for one day sessions.");
      toolTip1.SetToolTip(txtEndTime, "Enter the EndTime for the session (e.g. 23:30:00)");
      toolTip1.SetToolTip(cbxEndDay, "Select the EndDay from the drop down list. Use 'Any' for one day sessions.");
      toolTip1.SetToolTip(chxResetOnLogout, "Reset sequence numbers on logout.");
      toolTip1.SetToolTip(chxResetOnDisconnect, "Reset sequence numbers on disconnect.");
      toolTip1.SetToolTip(rdoAcceptor, "Select Acceptor if your FIX engine will be the acceptor for the connection.");
      toolTip1.SetToolTip(rdoInitiator, "Select Initiator if your FIX engine will be the initiator of the connection.");
      
      toolTip1.SetToolTip(txtLogOnTags, "Click the button on the right to select the range containing additional Logon tags.");
      toolTip1.SetToolTip(txtLogoutTags, "Click the button on the right to select the range containing additional Logout tags.");
      toolTip1.SetToolTip(txtRejectTags, "Click the button on the right to select the range containing additional Reject tags.");
      toolTip1.SetToolTip(txtResendRequestTags, "Click the button on the right to select the range containing additional ResendRequest tags.");
      toolTip1.SetToolTip(txtSequenceResetTags, "Click the button on the right to select the range containing additional SequenceReset tags.");
      toolTip1.SetToolTip(txtTestRequestTags, "Click the button on the right to select the range containing additional TestRequest tags.");
      toolTip1.SetToolTip(txtHeartbeatTags, "Click the button on the right to select the range containing additional Heartbeat tags.");

      toolTip1.SetToolTip(btnBrowse2, "Click this button to select the range containing additional Logon tags.");
      toolTip1.SetToolTip(btnLogoutTagsRng, "Click this button to select the range containing additional Logout tags.");
      toolTip1.SetToolTip(btnTestRequestTagsRng, "Click this button to select the range containing additional TestRequest tags.");
      toolTip1.SetToolTip(btnHeartbeatTagsRng, "Click this button to select the range containing additional Heartbeat tags.");
      toolTip1.SetToolTip(btnResendRequestTagsRng, "Click this button to select the range containing additional ResendRequest tags.");
      toolTip1.SetToolTip(btnSequenceResetTagsRng, "Click this button to select the range containing additional SequenceReset tags.");
      toolTip1.SetToolTip(btnRejectTagsRng, "Click this button to select the range containing additional Reject tags.");
      
      toolTip1.SetToolTip(txtHost, "Enter the Hostname or IP Address of the Acceptor (e.g. Localhost if you are the Acceptor)");
      toolTip1.SetToolTip(nudMaxLatency, "Enter the maximum latency permitted (leave blank if message latency is not to be checked)");
      toolTip1.SetToolTip(chxSocketReuse, "Reuse socket when starting Acceptor");
      toolTip1.SetToolTip(chxTCPNoDelay, "Disable Nagle algorithm (i.e. don't delay messages to improve bandwidth usage)");
      toolTip1.SetToolTip(chxResendPossDups, "Resend business messages flagged with the PossDupFlag");
      toolTip1.SetToolTip(chxRejectUndefinedFields, "Reject messages with fields that are not defined in the Data Dictionary");
    }

   /// <summary>
   /// Clears the error text on every control that validateSessionProperties can flag, so that
   /// messages from an earlier run do not linger after the input has been corrected.
   /// </summary>
   private void resetErrorProvider()
    {
      errorProvider1.SetError(this.lblBasicErr, "");
      errorProvider1.SetError(this.lblAdvancedErr, "");
      errorProvider1.SetError(this.lblEMXErr, "");
      errorProvider1.SetError(txtBeginString, "");
      errorProvider1.SetError(txtTargetCompId, "");
      errorProvider1.SetError(txtSenderCompId, "");
      errorProvider1.SetError(btnBrowseDict, "");
      errorProvider1.SetError(nudIncomingSeqNum, "");
      errorProvider1.SetError(nudOutgoingSeqNum, "");
      errorProvider1.SetError(txtStartTime, "");
      errorProvider1.SetError(cbxStartDay, "");
      errorProvider1.SetError(txtEndTime, "");
      errorProvider1.SetError(cbxEndDay, "");
      errorProvider1.SetError(rdoAcceptor, "");
      errorProvider1.SetError(rdoInitiator, "");
      errorProvider1.SetError(txtHost, "");
      errorProvider1.SetError(this.nudMaxLatency, "");
      errorProvider1.SetError(lvCertificates, "");
    }

    /// <summary>
    /// Runs every check in its own try block, so one failure does not stop the checks after it and
    /// all problems are shown at once. valid tracks the overall result, valid2 the Basic tab and
    /// valid3 the Advanced tab. For example, an empty start time together with an empty host clears
    /// both valid2 and valid3, flags both tab labels, and ends in a thrown exception. Callers must
    /// catch that exception.
    /// </summary>
    public void validateSessionProperties()
    {
      bool valid = true;
      bool valid2 = true;
      bool valid3 = true;
      bool valid4 = true;
      resetErrorProvider();

      // The session name is built as BeginString-Sender-Target. For example, "FIX.4.2", "ABC" and
      // "XYZ" give "FIX.4.2-ABC-XYZ", which must not match the name of any other session node.
      string sessionName = this.txtBeginString.Text + "-" + this.txtSenderCompId.Text + "-" + this.txtTargetCompId.Text;
      // Ensure sessionName is unique
      try
      {
        if (sessionNameExists(sessionName))
          throw new Exception();
      }
      catch
      {
        valid = false;
        valid2 = false;
        errorProvider1.SetError(this.txtBeginString, "Session name must be unique, " + sessionName + " is already in use.");
      }

      // Validate TargetCompID
      try
      {
        // Both an empty box and the placeholder text "<target>" count as unset; the sender check
        // below applies the same rule with "<sender>".
        if (txtTargetCompId.Text.Equals(string.Empty))
          throw new Exception();
        if (txtTargetCompId.Text.Equals("<target>"))
          throw new Exception();
      }
      catch
      {
        valid=false;
        valid2=false;
        errorProvider1.SetError(this.txtTargetCompId, "TargetCompID must be set (e.g. 'XYZ')");
      }

      // Validate SenderCompID
      try
      {
        if(txtSenderCompId.Text.Equals(string.Empty))
          throw new Exception();
        if(txtSenderCompId.Text.Equals("<sender>"))
          throw new Exception();
      }
      catch
      {
        valid=false;
        valid2=false;
        errorProvider1.SetError(this.txtSenderCompId, "SenderCompID must be set (e.g. 'XYZ')");
      }

      //--- Check BeginString corresponds to DataDictionary FixVersion
      try
      {
        // This check only applies once a dictionary is chosen. A negative result from
        // string.Compare means the dictionary's version text sorts after GeneralBeginString. For
        // example, "FIX.4.2" against "FIX.4.4" is rejected. The exception message becomes the
        // error text shown on the browse button.
        if(!txtDataDictionary.Text.Equals(string.Empty))
        {
          int compare = string.Compare(sp.GeneralBeginString, this.txtBeginString.Text);
          if(compare<0)
          {
            throw new Exception("FIX version must be less than or equal to " + sp.GeneralBeginString);
          }
          // An empty BeginString passes the comparison above, because any non-empty string sorts
          // after it, so it is caught separately here.
          if(txtBeginString.Text.Equals(string.Empty))
          {
            throw new Exception("A valid dictionary must be selected");
          }
        }
      }
      catch(Exception ex)
      {
        valid=false;
        valid2=false;
        errorProvider1.SetError(btnBrowseDict, ex.Message);
      }


      //--- Check the StartTime ---//
      try
      {
        if (txtStartTime.Text.Equals(string.Empty))
         throw new Exception();
        // DateTime.Parse accepts any time text the current culture understands, and on success the
        // box is rewritten in 24-hour form. For example, "5:00 PM" becomes "17:00:00". Validation
        // therefore also normalises the text that store later saves.
        DateTime parsedTime = DateTime.Parse(this.txtStartTime.Text);
        this.txtStartTime.Text = parsedTime.ToString("HH:mm:ss");
      }
      catch
      {
        valid=false;
        valid3=false;
        errorProvider1.SetError(txtStartTime, "Start Time must be set and in the format 'HH:mm:ss' (e.g. '05:00:00')");
      }

      //--- Check the StartDay ---//
      try
      {
        // Enum.Parse throws unless the combo text matches a Day name (case-sensitive). That
        // failure is how an empty or free-typed day is rejected.
        SessionProperties.Day startDay =(SessionProperties.Day) Enum.Parse(typeof(SessionProperties.Day),this.cbxStartDay.Text);
      }
      catch
      {
        valid=false;
        valid3=false;
        errorProvider1.SetError(this.cbxStartDay, "Start Day must be selected and must be one of the values in the drop down list");
      }

      //--- Check the EndTime ---//
      try
      {
        if(txtEndTime.Text.Equals(string.Empty))
          throw new Exception();
        DateTime parsedTime = DateTime.Parse(this.txtEndTime.Text);
        this.txtEndTime.Text = parsedTime.ToString("HH:mm:ss");
      }
      catch
      {
        valid=false;
        valid3=false;
        errorProvider1.SetError(txtEndTime, "End Time must be set and in the format 'HH:mm:ss' (e.g. '23:30:00')");
      }

      //--- Check the EndDay ---//
      try
      {
        SessionProperties.Day startDay =(SessionProperties.Day) Enum.Parse(typeof(SessionProperties.Day),this.cbxEndDay.Text);
      }
      catch
      {
        valid=false;
        valid3=false;
        errorProvider1.SetError(this.cbxEndDay, "End Day must be selected and must be one of the values in the drop down list");
      }


      //--- Check connection type set ---//
      try
      {
        if(!rdoInitiator.Checked && !rdoAcceptor.Checked)
          throw new Exception();
      }
      catch
      {
        valid=false;
        valid2=false;
        errorProvider1.SetError(rdoInitiator, "Connection type must be specified");
      }

      //--- Check Acceptor host ---//
      try
      {
        // A host is required for both connection types, not only when acceptor is chosen.
        if(txtHost.Text.Equals(string.Empty))
          throw new Exception();
      }
      catch
      {
        valid=false;
        valid2=false;
        errorProvider1.SetError(this.txtHost, "Acceptor host must be entered.");
      }

      // Tab-level markers are placed on the small labels above the tabs; clicking one of them
      // opens the tab it belongs to.
      if (!valid2)
      {
        errorProvider1.SetError(lblBasicErr, "Please check basic properties!");
      }
      if (!valid3)
      {
        errorProvider1.SetError(lblAdvancedErr, "Please check advanced properties!");
      }
      if (!valid4)
      {
        errorProvider1.SetError(lblEMXErr, "Please check EMX properties!");
      }
      // The exception is thrown only after all markers are set, so the form already shows every
      // problem when the caller catches it.
      if(!valid)
      {
        throw new Exception("Invalid Session Properties");
      }
    }

		/// <summary>
		/// Copies sp into the controls and resets both cached sequence numbers to 0. Assigning a
		/// spinner a value outside the range set in InitializeComponent makes NumericUpDown throw
		/// ArgumentOutOfRangeException. For example, a LogonTimeout of 5 is below that spinner's
		/// minimum of 10.
		/// </summary>
		public void retrieveSessionProperties()
		{
      incomingSeqNum = 0;
      outgoingSeqNum = 0;

      this.txtBeginString.Text        = sp.BeginString;

      this.txtDataDictionary.Text     = sp.DataDictionary;

      // Without a dictionary, the version box shows GeneralBeginString instead of sp.BeginString,
      // which matches what btnBrowseDict_Click does when its dialog is cancelled.
      if (this.txtDataDictionary.Text.Equals(string.Empty))
      {
        this.txtBeginString.Text = sp.GeneralBeginString;
      }


      this.txtLogOnTags.Text              = sp.LogonTags;
      this.txtLogoutTags.Text             = sp.LogoutTags;
      this.txtHeartbeatTags.Text          = sp.HeartbeatTags;
      this.txtResendRequestTags.Text      = sp.ResendRequestTags;
      this.txtSequenceResetTags.Text      = sp.SequenceResetTags;
      this.txtTestRequestTags.Text        = sp.TestRequestTags;
      this.txtRejectTags.Text             = sp.RejectTags;

      this.txtTargetCompId.Text       = sp.TargetCompID;
      this.txtSenderCompId.Text       = sp.SenderCompID;
      this.txtStartTime.Text          = sp.StartTime;
      this.txtEndTime.Text            = sp.EndTime;
      this.nudHeartBtInt.Value        = sp.HeartBtInt;
      this.txtHost.Text               = sp.SocketConnectHost;
      this.nudPort.Value              = sp.SocketAcceptPort;
      this.nudLogonTimeOut.Value      = sp.LogonTimeout;
      this.nudMaxLatency.Value        = sp.MaxLatency;
      this.nudReconnectInt.Value      = sp.ReconnectInterval;
      // The day combos have no items until they are dropped down, so the enum name is written
      // straight into their text.
      this.cbxStartDay.Text           = sp.StartDay.ToString();
      this.cbxEndDay.Text             = sp.EndDay.ToString();
      
      // Rebuilds the certificate list and preselects the row whose full subject matches the saved
      // certificate name, or the "N/A" row if there is no match.
      this.addCertsToListView(lvCertificates, this.sp.EMXCertificateName);
      this.chxResendPossDups.Checked  = sp.ResendPossDups;
      this.chxRejectUndefinedFields.Checked   = sp.RejectUndefinedFields;
      this.chxResetOnDisconnect.Checked       = sp.ResetOnDisconnect;
      this.chxResetOnLogout.Checked           = sp.ResetOnLogout;
      this.chxSocketReuse.Checked             = sp.SocketReuseAddress;
      this.chxTCPNoDelay.Checked              = sp.SocketNodelay;
      this.nudIncomingSeqNum.Value    = sp.IncomingSeqNum;
      this.nudOutgoingSeqNum.Value    = sp.OutgoingSeqNum;
      
      // Any connection type other than acceptor is shown as initiator.
      if(sp.ConnectionType == SessionProperties.SocketConnectionType.acceptor)
      {
        rdoAcceptor.Checked =true;
        rdoInitiator.Checked =false;
      }
      else
      {
        rdoAcceptor.Checked =false;
        rdoInitiator.Checked =true;
      }
      this.label=sp.Name;      
		}

    /// <summary>
    /// validateSessionProperties runs first. If any check fails, its exception propagates and sp is
    /// left unchanged. txtBeginString and the sequence numbers are not copied here; sequence
    /// numbers reach sp only through the Reset and Apply buttons.
    /// </summary>
    public void storeSessionProperties()
    {
      //--- Checks that all values are in the correct format ---//
      validateSessionProperties();
      sp.DataDictionary =this.txtDataDictionary.Text;
      sp.LogonTags              =this.txtLogOnTags.Text;
      sp.LogoutTags             =this.txtLogoutTags.Text;
      sp.TestRequestTags        =this.txtTestRequestTags.Text;
      sp.HeartbeatTags          =this.txtHeartbeatTags.Text;
      sp.ResendRequestTags      =this.txtResendRequestTags.Text;
      sp.SequenceResetTags      =this.txtSequenceResetTags.Text;
      sp.RejectTags             =this.txtRejectTags.Text;

      sp.TargetCompID           =this.txtTargetCompId.Text;
      sp.SenderCompID           =this.txtSenderCompId.Text;
      sp.StartTime              =this.txtStartTime.Text;
      sp.EndTime                =this.txtEndTime.Text;
      // The spinners hold whole numbers within int range, so these conversions keep the exact
      // value shown.
      sp.HeartBtInt             =System.Convert.ToInt32(this.nudHeartBtInt.Value);
      sp.SocketConnectHost      =this.txtHost.Text;
      sp.SocketAcceptPort       =System.Convert.ToInt32(this.nudPort.Value);
      sp.LogonTimeout           =System.Convert.ToInt32(this.nudLogonTimeOut.Value);
      sp.MaxLatency             =System.Convert.ToInt32(this.nudMaxLatency.Value);
      sp.ReconnectInterval      =System.Convert.ToInt32(this.nudReconnectInt.Value);
      // Validation has already confirmed that both combo texts are Day names, so these parses
      // succeed.
      sp.StartDay               =(SessionProperties.Day)System.
                                 Enum.Parse(typeof(SessionProperties.Day), this.cbxStartDay.Text);
      sp.EndDay                 =(SessionProperties.Day)System.
                                 Enum.Parse(typeof(SessionProperties.Day), this.cbxEndDay.Text);
      // Index 4 is the Details column, which holds the certificate's full subject name. With no
      // row selected, SelectedItems[0] throws and "N/A" is saved. The "N/A" row itself also
      // carries "N/A" in that column.
      try
      {
        // Save the name of the selected certificate if none selected ensure N/A is written to XML.
        sp.EMXCertificateName     =lvCertificates.SelectedItems[0].SubItems[4].Text;
      }
      catch
      {
        sp.EMXCertificateName     ="N/A";
      }
      sp.ResendPossDups         =this.chxResendPossDups.Checked;
      sp.RejectUndefinedFields  =this.chxRejectUndefinedFields.Checked;
      sp.ResetOnDisconnect      =this.chxResetOnDisconnect.Checked;
      sp.ResetOnLogout          =this.chxResetOnLogout.Checked;
      sp.SocketReuseAddress     =this.chxSocketReuse.Checked;
      sp.SocketNodelay          =this.chxTCPNoDelay.Checked;
      if(rdoAcceptor.Checked)
        sp.ConnectionType =SessionProperties.SocketConnectionType.acceptor;
      else
        sp.ConnectionType =SessionProperties.SocketConnectionType.initiator;
      // Refreshes the cached name after the edited identifiers have been written to sp.
      this.label=sp.Name;      
    }


		public SessionProperties Properties
		{
			get{return sp;}
		}

		/// <summary>
		/// Determine if the values shown on the form differs from those in the current
		/// SessionProperties
		/// </summary>
		public bool PropertiesChanged
		{
			// Compares the form with sp field by field and returns true at the first difference.
			// It does not compare the version box, the admin tag boxes or the sequence numbers.
			// Times are compared as text, so "5:00" against a stored "05:00:00" counts as a
			// change. A day combo holding text that is not a Day name makes Enum.Parse throw out
			// of this getter.
			get
			{
			  if(sp.TargetCompID!=this.txtTargetCompId.Text)
				  return true;
			  if(sp.SenderCompID!=this.txtSenderCompId.Text)
				  return true;
			  if(sp.DataDictionary!=this.txtDataDictionary.Text)
				  return true;
			  if(sp.StartTime!=this.txtStartTime.Text)
				  return true;
			  if(sp.EndTime!=this.txtEndTime.Text)
				  return true;
			  // The int on the left is widened to decimal before being compared with the spinner
			  // value.
			  if(sp.HeartBtInt!=this.nudHeartBtInt.Value)
				  return true;
			  if(sp.SocketConnectHost!=this.txtHost.Text)
				  return true;
			  if(sp.SocketAcceptPort!=this.nudPort.Value)
				  return true;
			  if(sp.LogonTimeout!=this.nudLogonTimeOut.Value)
				  return true;
			  if(sp.MaxLatency!=this.nudMaxLatency.Value)
				  return true;
			  if(sp.ReconnectInterval!=this.nudReconnectInt.Value)
				  return true;
			  if(sp.StartDay!=(SessionProperties.Day)System.
				  Enum.Parse(typeof(SessionProperties.Day), this.cbxStartDay.Text))
				  return true;
			  if(sp.EndDay!=(SessionProperties.Day)System.
				  Enum.Parse(typeof(SessionProperties.Day), this.cbxEndDay.Text))
				  return true;
			  // With no certificate row selected, the exception is swallowed and the certificate
			  // counts as unchanged.
			  try
        {
          if(sp.EMXCertificateName!=lvCertificates.SelectedItems[0].SubItems[4].Text)
				    return true;
        }
        catch
        {
        }
			  if(sp.ResendPossDups!=this.chxResendPossDups.Checked)
				  return true;
			  if(sp.RejectUndefinedFields!=this.chxRejectUndefinedFields.Checked)
				  return true;
			  if(sp.ResetOnDisconnect!=this.chxResetOnDisconnect.Checked)
				  return true;
			  if(sp.ResetOnLogout!=this.chxResetOnLogout.Checked)
				  return true;
			  if(sp.SocketReuseAddress!=this.chxSocketReuse.Checked)
				  return true;
			  if(sp.SocketNodelay!=this.chxTCPNoDelay.Checked)
				  return true;
			  // The connection type is read the same way store writes it: acceptor if that button
			  // is checked, otherwise initiator.
			  if(rdoAcceptor.Checked)
			  {
				  if(sp.ConnectionType!=SessionProperties.SocketConnectionType.acceptor)
					  return true;
			  }
			  else
			  {
				  if(sp.ConnectionType!=SessionProperties.SocketConnectionType.initiator)
					  return true;
			  }
			  return false;
			}
		}

		/// <summary>
		/// Refills the list from the Day enum names every time it opens. BeginUpdate and EndUpdate
		/// hold back redrawing while the items are cleared and re-added.
		/// </summary>
		private void cbxStartDay_DropDown(object sender, System.EventArgs e)
		{
			this.cbxStartDay.BeginUpdate();
      this.cbxStartDay.Items.Clear();
			foreach(string s in System.Enum.GetNames(typeof(SessionProperties.Day)))
			  this.cbxStartDay.Items.Add(s);
			this.cbxStartDay.EndUpdate();
		}

		private void cbxEndDay_DropDown(object sender, System.EventArgs e)
		{
			this.cbxEndDay.BeginUpdate();
      this.cbxEndDay.Items.Clear();
			foreach(string s in System.Enum.GetNames(typeof(SessionProperties.Day)))
			  this.cbxEndDay.Items.Add(s);
			this.cbxEndDay.EndUpdate();
		}
    /// <summary>
    /// On OK, the chosen path is shown and also becomes the tooltip, and the file is loaded as a
    /// FieldDictionary to read its version into the version box. Cancelling does not keep an
    /// earlier choice: it clears the dictionary and restores GeneralBeginString and the default
    /// tooltip.
    /// </summary>
    private void btnBrowseDict_Click(object sender, System.EventArgs e)
    {
      this.openFileDialog1.Filter ="XML files (*.xml)|*.xml";
      if(this.openFileDialog1.ShowDialog() == DialogResult.OK)
      {
        this.txtDataDictionary.Text = this.openFileDialog1.FileName;
        toolTip1.SetToolTip(txtDataDictionary, this.txtDataDictionary.Text);
        FieldDictionary fd = new FieldDictionary(this.txtDataDictionary.Text);
        this.txtBeginString.Text=fd.GetVersion;	
      }
      else
      {
        this.txtDataDictionary.Text=string.Empty;
        this.txtBeginString.Text=this.sp.GeneralBeginString;
        toolTip1.SetToolTip(txtDataDictionary, "Click the button on the right to select a Data Dictionary (e.g. FIX40.XML)");
      }
    }

		public string Label
		{
			get{return label;}
		}
		/// <summary>
		/// Looks for "session" elements that are siblings of this session's own XML node, skipping
		/// that node so a session never clashes with its own name, and compares each sibling's name
		/// with the one given. Any exception while walking the XML is swallowed and the result is
		/// false.
		/// </summary>
		public bool sessionNameExists(string name)
		{
			try
			{
				System.Xml.XmlNode parent = sp.GetSessionElement.Node.ParentNode;
				System.Xml.XmlNodeList nl = sp.GetSessionElement.Node.ParentNode.SelectNodes("session");
				foreach (System.Xml.XmlNode sessionNode in nl)
				{
					if (sessionNode != sp.GetSessionElement.Node)
					{
						SessionElement se = new SessionElement(sessionNode);
						if (name.Equals(se.GetName))
						{
							return true;
						}
					}
				}
			}
			catch {}
			return false;
		}
    /// <summary>
    /// Returns the cached value, which is 0 until the incoming spinner has been left after the last
    /// load.
    /// </summary>
    public int IncomingSeqNum
    {
      get{return incomingSeqNum;}
    }
    public int OutgoingSeqNum
    {
      get{return outgoingSeqNum;}
    }

    /// <summary>
    /// Updates the cache whenever focus leaves the spinner; any conversion error is ignored and the
    /// old value is kept.
    /// </summary>
    private void nudIncomingSeqNum_Leave(object sender, System.EventArgs e)
    {
      try
      {
        incomingSeqNum=System.Convert.ToInt32(this.nudIncomingSeqNum.Value);	
      }
      catch{}
    }
    private void nudOutgoingSeqNum_Leave(object sender, System.EventArgs e)
    {
      try
      {
        outgoingSeqNum=System.Convert.ToInt32(this.nudOutgoingSeqNum.Value);	
      }
      catch{}
    }

    /// <summary>
    /// After OK, both sequence numbers are set to 1 directly in sp and in the spinners, bypassing
    /// validation and storeSessionProperties. The cached incomingSeqNum and outgoingSeqNum fields
    /// are not changed here. Any exception is swallowed.
    /// </summary>
    private void btnReset_Click(object sender, System.EventArgs e)
    {
      try
      {
        System.Windows.Forms.DialogResult dr;
        dr = MessageBox.Show("Resetting Sequence Numbers", "Session Properies", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

        if (dr == System.Windows.Forms.DialogResult.OK)
        {
          sp.IncomingSeqNum = System.Convert.ToInt32(1);
          this.nudIncomingSeqNum.Value = 1;
          sp.OutgoingSeqNum = System.Convert.ToInt32(1);
          this.nudOutgoingSeqNum.Value = 1;
        }
     }
      catch{}
    }

    /// <summary>
    /// After OK, the spinner values are written straight into sp; Cancel leaves sp as it was. Any
    /// exception is swallowed.
    /// </summary>
    private void btnApplySeqNums_Click(object sender, System.EventArgs e)
    {
      try
      {
        System.Windows.Forms.DialogResult dr;
        dr = MessageBox.Show("Changing Sequence Numbers", "Session Properies", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

        if(dr==System.Windows.Forms.DialogResult.OK)
        {
          sp.IncomingSeqNum=System.Convert.ToInt32(this.nudIncomingSeqNum.Value);
          sp.OutgoingSeqNum=System.Convert.ToInt32(this.nudOutgoingSeqNum.Value);
        }
     }
      catch{}
    }

    /// <summary>
    /// Each error marker label switches to its own tab: Basic here, then Advanced, Admin Tags and
    /// Certs in the handlers that follow.
    /// </summary>
    private void lblBasicErr_Click(object sender, EventArgs e)
    {
      this.tabControl1.SelectedTab = this.tabPage1;
    }

    private void lblAdvancedErr_Click(object sender, EventArgs e)
    {
      this.tabControl1.SelectedTab = this.tabPage2;
    }

    private void lblAdminTagsErr_Click(object sender, EventArgs e)
    {
      this.tabControl1.SelectedTab = this.tabPage4;
    }

    private void lblEMXErr_Click(object sender, EventArgs e)
    {
      this.tabControl1.SelectedTab = this.tabPage3;
    }

    /// <summary>
    /// Clears the list and reads the current user's "My" certificate store through the WSE X509
    /// classes. An "N/A" row is added first and selected, and serves as the no-certificate choice.
    /// Each certificate then adds a row: serial number, subject CN, issuer CN, expiration and full
    /// subject name. A certificate that throws while its row is being built is skipped, although
    /// any row already added for it remains.
    /// </summary>
    private void addCertsToListView(ListView lv, string certName)
    {
      lv.BeginUpdate();
      lv.Items.Clear();

      Microsoft.Web.Services.Security.X509.X509CertificateStore store = Microsoft.Web.Services.Security.X509.X509CertificateStore.CurrentUserStore("My");
      store.OpenRead();

      // The four "N/A" subitems keep this row's columns aligned with the certificate rows, so
      // index 4 is valid for it in store and PropertiesChanged.
      ListViewItem lvi = lv.Items.Add("N/A");
      lvi.SubItems.Add("N/A");
      lvi.SubItems.Add("N/A");
      lvi.SubItems.Add("N/A");
      lvi.SubItems.Add("N/A");
      lvi.Selected = true;

      foreach (Microsoft.Web.Services.Security.X509.X509Certificate cert in store.Certificates)
      {
        try
        {
          lvi = lv.Items.Add(cert.GetSerialNumberString());
          string st = ",";
          string st2 = " ";
          char[] delimiter = st.ToCharArray();
          char[] delimiter2 = st2.ToCharArray();
          // Distinguished names are split on commas, and each part is trimmed of leading spaces
          // before the "CN=" test. For example, "CN=Test Client, O=Example" gives "Test Client".
          // If several parts match, the last one wins, and if none match the value stays "n/k".
          string[] split = cert.GetIssuerName().Split(delimiter);
          string issuedFrom = "n/k";
          string[] split2 = cert.GetName().Split(delimiter);
          string issueTo = "n/k";
          for(int i=0;i<split2.Length;i++)
          {
            if (split2[i].TrimStart(delimiter2).StartsWith("CN="))
            {
              issueTo = split2[i].TrimStart(delimiter2).Substring(3);
            }
          }
          lvi.SubItems.Add(issueTo);
          for(int i=0;i<split.Length;i++)
          {
            if (split[i].TrimStart(delimiter2).StartsWith("CN="))
            {
              issuedFrom = split[i].TrimStart(delimiter2).Substring(3);
            }
          }
          lvi.SubItems.Add(issuedFrom);

          lvi.SubItems.Add(cert.GetExpirationDateString());
          lvi.SubItems.Add(cert.GetName());

          // A width of -1 makes each column fit its longest item; it is reapplied after every row
          // so the final widths match the whole list.
          chSerialNo.Width = -1;
          chIssueTo.Width = -1;
          chIssuedFrom.Width = -1;
          chDetails.Width = -1;
          chExpiration.Width = -1;

          // Matching is done against the full subject name, the same text that store saves from
          // column 4. Because the list allows only one selection, selecting the matching row
          // replaces the "N/A" selection, and the row is scrolled into view.
          if (certName.Equals(cert.GetName()))
          {
            lvi.Selected = true;
            lv.EnsureVisible(lvi.Index);
          }
        }        
        catch{}
      }
      // Closes the store after all rows are built, then ends the batched update so the list
      // redraws once.
      store.Close();
      lv.EndUpdate();
    }
  }
}
