/*
 * Shows a logon screen whose credentials can be remembered in the current user's registry. The
 * Logon button starts a BackgroundWorker that checks internet access, then tries Guard.Logon up to
 * five times and stores the result in Global.bLicensed. While it runs, progress is forwarded to
 * the parent FormMain's progress display. On completion, back on the UI thread, it either opens
 * the home view and connects data, opens the user form when a session exists, or shows an error.
 * The IFusionForm members it implements do no work and report success.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Threading;
using Microsoft.Win32;
using System.Windows.Forms;
using CynoNo.Util.Interop;
using DevExpress.XtraEditors;
using System.Diagnostics;

namespace CynoNo.Fusion.Studio
{
	/// <summary>
	/// Handlers cast ParentForm to FormMain, so the form expects to be hosted by one.
	/// </summary>
	public class FormLogon : DevExpress.XtraEditors.XtraForm, IFusionForm
	{
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.LabelControl labelControl20;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.SimpleButton buttonExit;
		private System.Windows.Forms.LinkLabel linkPrivacy;
		private DevExpress.XtraEditors.TextEdit textEditLogin;
		private DevExpress.XtraEditors.TextEdit textEditPass;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.SimpleButton buttonLogon;
		private DevExpress.XtraEditors.SimpleButton buttonSubscribe;
		private System.Windows.Forms.LinkLabel linkAccount;
		private DevExpress.XtraEditors.CheckEdit checkRemember;
		private DevExpress.XtraEditors.LabelControl labelError;
		private DevExpress.XtraEditors.PanelControl panelLogonCenter;
		private DevExpress.XtraEditors.PanelControl panelLogonMain;
		private System.Windows.Forms.Panel panel1;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private System.ComponentModel.BackgroundWorker threadLogon;
		private DevExpress.XtraEditors.SimpleButton buttonTour;

		public FormLogon()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Replaces the designer's "Error" text, so an empty label means no message has been
			// written yet; RunWorkerCompleted adds its generic message only then.
			labelError.Text = "";
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLogon));
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.linkPrivacy = new System.Windows.Forms.LinkLabel();
			this.textEditLogin = new DevExpress.XtraEditors.TextEdit();
			this.textEditPass = new DevExpress.XtraEditors.TextEdit();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.linkAccount = new System.Windows.Forms.LinkLabel();
			this.checkRemember = new DevExpress.XtraEditors.CheckEdit();
			this.labelError = new DevExpress.XtraEditors.LabelControl();
			this.panelLogonCenter = new DevExpress.XtraEditors.PanelControl();
			this.buttonTour = new DevExpress.XtraEditors.SimpleButton();
			this.buttonSubscribe = new DevExpress.XtraEditors.SimpleButton();
			this.buttonLogon = new DevExpress.XtraEditors.SimpleButton();
			this.panelLogonMain = new DevExpress.XtraEditors.PanelControl();
			this.buttonExit = new DevExpress.XtraEditors.SimpleButton();
			this.threadLogon = new System.ComponentModel.BackgroundWorker();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditLogin.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditPass.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkRemember.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelLogonCenter)).BeginInit();
			this.panelLogonCenter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelLogonMain)).BeginInit();
			this.panelLogonMain.SuspendLayout();
			this.SuspendLayout();
			//
			// panelControl1
			//
			this.panelControl1.Controls.Add(this.labelControl3);
			this.panelControl1.Controls.Add(this.panel1);
			this.panelControl1.Controls.Add(this.labelControl20);
			this.panelControl1.Controls.Add(this.labelControl1);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl1.Location = new System.Drawing.Point(0, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(615, 142);
			this.panelControl1.TabIndex = 12;
			this.panelControl1.Text = "panelControl1";
			//
			// labelControl3
			//
			this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
			this.labelControl3.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
			this.labelControl3.Appearance.Options.UseFont = true;
			this.labelControl3.Appearance.Options.UseForeColor = true;
			this.labelControl3.Location = new System.Drawing.Point(155, 65);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(489, 32);
			this.labelControl3.TabIndex = 9;
			this.labelControl3.Text = "Please check your internet connection before logging into the system.\r\nContact our technical support in case you have any trouble logging onto your account.";
			//
			// panel1
			//
			this.panel1.BackgroundImage = Properties.Resources.SFPaperSign;
			this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.panel1.Location = new System.Drawing.Point(5, 5);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(132, 132);
			this.panel1.TabIndex = 8;
			//
			// labelControl20
			//
			this.labelControl20.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
			this.labelControl20.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
			this.labelControl20.Appearance.Options.UseFont = true;
			this.labelControl20.Appearance.Options.UseForeColor = true;
			this.labelControl20.Location = new System.Drawing.Point(155, 43);
			this.labelControl20.Name = "labelControl20";
			this.labelControl20.Size = new System.Drawing.Size(350, 16);
			this.labelControl20.TabIndex = 7;
			this.labelControl20.Text = "You need to provide valid user credentials to access services.";
			//
			// labelControl1
			//
			this.labelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
			this.labelControl1.Appearance.ForeColor = System.Drawing.Color.SlateGray;
			this.labelControl1.Appearance.Options.UseBackColor = true;
			this.labelControl1.Appearance.Options.UseFont = true;
			this.labelControl1.Appearance.Options.UseForeColor = true;
			this.labelControl1.Location = new System.Drawing.Point(155, 12);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(64, 25);
			this.labelControl1.TabIndex = 5;
			this.labelControl1.Text = "Logon";
			//
			// linkPrivacy
			//
			this.linkPrivacy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.linkPrivacy.AutoSize = true;
			this.linkPrivacy.Location = new System.Drawing.Point(12, 663);
			this.linkPrivacy.Name = "linkPrivacy";
			this.linkPrivacy.Size = new System.Drawing.Size(94, 13);
			this.linkPrivacy.TabIndex = 28;
			this.linkPrivacy.TabStop = true;
			this.linkPrivacy.Text = "Privacy statement";
			this.linkPrivacy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Privacy);
			//
			// textEditLogin
			//
			this.textEditLogin.EditValue = "";
			this.textEditLogin.Location = new System.Drawing.Point(139, 77);
			this.textEditLogin.Name = "textEditLogin";
			this.textEditLogin.Size = new System.Drawing.Size(255, 20);
			this.textEditLogin.TabIndex = 23;
			//
			// textEditPass
			//
			this.textEditPass.EditValue = "";
			this.textEditPass.Location = new System.Drawing.Point(139, 113);
			this.textEditPass.Name = "textEditPass";
			this.textEditPass.Properties.PasswordChar = '*';
			this.textEditPass.Size = new System.Drawing.Size(255, 20);
			this.textEditPass.TabIndex = 24;
			//
			// labelControl2
			//
			this.labelControl2.Location = new System.Drawing.Point(74, 78);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(29, 13);
			this.labelControl2.TabIndex = 25;
			this.labelControl2.Text = "Login:";
			//
			// labelControl4
			//
			this.labelControl4.Location = new System.Drawing.Point(53, 114);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(50, 13);
			this.labelControl4.TabIndex = 26;
			this.labelControl4.Text = "Password:";
			//
			// linkAccount
			//
			this.linkAccount.AutoSize = true;
			this.linkAccount.Location = new System.Drawing.Point(316, 193);
			this.linkAccount.Name = "linkAccount";
			this.linkAccount.Size = new System.Drawing.Size(76, 13);
			this.linkAccount.TabIndex = 30;
			this.linkAccount.TabStop = true;
			this.linkAccount.Text = "Lost password";
			this.linkAccount.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LostPassword);
			//
			// checkRemember
			//
			this.checkRemember.Location = new System.Drawing.Point(139, 193);
			this.checkRemember.Name = "checkRemember";
			this.checkRemember.Properties.Caption = "Remember me";
			this.checkRemember.Size = new System.Drawing.Size(113, 19);
			this.checkRemember.TabIndex = 32;
			//
			// labelError
			//
			this.labelError.Appearance.ForeColor = System.Drawing.Color.Red;
			this.labelError.Appearance.Options.UseForeColor = true;
			this.labelError.Appearance.Options.UseTextOptions = true;
			this.labelError.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.labelError.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.labelError.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelError.Location = new System.Drawing.Point(139, 229);
			this.labelError.Name = "labelError";
			this.labelError.Size = new System.Drawing.Size(255, 96);
			this.labelError.TabIndex = 33;
			this.labelError.Text = "Error";
			//
			// panelLogonCenter
			//
			this.panelLogonCenter.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.panelLogonCenter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelLogonCenter.Controls.Add(this.buttonTour);
			this.panelLogonCenter.Controls.Add(this.labelError);
			this.panelLogonCenter.Controls.Add(this.checkRemember);
			this.panelLogonCenter.Controls.Add(this.linkAccount);
			this.panelLogonCenter.Controls.Add(this.buttonSubscribe);
			this.panelLogonCenter.Controls.Add(this.buttonLogon);
			this.panelLogonCenter.Controls.Add(this.labelControl4);
			this.panelLogonCenter.Controls.Add(this.labelControl2);
			this.panelLogonCenter.Controls.Add(this.textEditPass);
			this.panelLogonCenter.Controls.Add(this.textEditLogin);
			this.panelLogonCenter.Location = new System.Drawing.Point(41, 180);
			this.panelLogonCenter.Name = "panelLogonCenter";
			this.panelLogonCenter.Size = new System.Drawing.Size(536, 335);
			this.panelLogonCenter.TabIndex = 34;
			this.panelLogonCenter.Text = "panelControl2";
			//
			// buttonTour
			//
			this.buttonTour.Appearance.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
			this.buttonTour.Appearance.ForeColor = System.Drawing.Color.SlateGray;
			this.buttonTour.Appearance.Options.UseFont = true;
			this.buttonTour.Appearance.Options.UseForeColor = true;
			this.buttonTour.Image = ((System.Drawing.Image)(resources.GetObject("buttonTour.Image")));
			this.buttonTour.Location = new System.Drawing.Point(139, 19);
			this.buttonTour.Name = "buttonTour";
			this.buttonTour.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.buttonTour.Size = new System.Drawing.Size(255, 40);
			this.buttonTour.TabIndex = 34;
			this.buttonTour.Text = "Quick start tour";
			this.buttonTour.Click += new System.EventHandler(this.buttonTour_Click);
			//
			// buttonSubscribe
			//
			this.buttonSubscribe.Image = ((System.Drawing.Image)(resources.GetObject("buttonSubscribe.Image")));
			this.buttonSubscribe.Location = new System.Drawing.Point(139, 151);
			this.buttonSubscribe.Name = "buttonSubscribe";
			this.buttonSubscribe.Size = new System.Drawing.Size(113, 23);
			this.buttonSubscribe.TabIndex = 29;
			this.buttonSubscribe.Text = "Sign Up";
			this.buttonSubscribe.Click += new System.EventHandler(this.buttonSubscribe_Click);
			//
			// buttonLogon
			//
			this.buttonLogon.Image = ((System.Drawing.Image)(resources.GetObject("buttonLogon.Image")));
			this.buttonLogon.Location = new System.Drawing.Point(281, 151);
			this.buttonLogon.Name = "buttonLogon";
			this.buttonLogon.Size = new System.Drawing.Size(113, 23);
			this.buttonLogon.TabIndex = 27;
			this.buttonLogon.Text = "Logon";
			this.buttonLogon.Click += new System.EventHandler(this.buttonLogon_Click);
			//
			// panelLogonMain
			//
			this.panelLogonMain.Controls.Add(this.panelLogonCenter);
			this.panelLogonMain.Controls.Add(this.buttonExit);
			this.panelLogonMain.Controls.Add(this.linkPrivacy);
			this.panelLogonMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelLogonMain.Location = new System.Drawing.Point(0, 142);
			this.panelLogonMain.Name = "panelLogonMain";
			this.panelLogonMain.Size = new System.Drawing.Size(615, 688);
			this.panelLogonMain.TabIndex = 35;
			this.panelLogonMain.Text = "panelControl2";
			//
			// buttonExit
			//
			this.buttonExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonExit.Image = ((System.Drawing.Image)(resources.GetObject("buttonExit.Image")));
			this.buttonExit.Location = new System.Drawing.Point(490, 653);
			this.buttonExit.Name = "buttonExit";
			this.buttonExit.Size = new System.Drawing.Size(113, 23);
			this.buttonExit.TabIndex = 31;
			this.buttonExit.Text = "Exit";
			this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
			//
			// threadLogon
			//
			this.threadLogon.WorkerReportsProgress = true;
			this.threadLogon.DoWork += new System.ComponentModel.DoWorkEventHandler(this.threadLogon_DoWork);
			this.threadLogon.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.threadLogon_RunWorkerCompleted);
			this.threadLogon.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.threadLogon_ProgressChanged);
			//
			// FormLogon
			//
			this.ClientSize = new System.Drawing.Size(615, 830);
			this.ControlBox = false;
			this.Controls.Add(this.panelLogonMain);
			this.Controls.Add(this.panelControl1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormLogon";
			this.Text = "Logon";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClose);
			this.Load += new System.EventHandler(this.OnFormLoad);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditLogin.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditPass.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkRemember.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelLogonCenter)).EndInit();
			this.panelLogonCenter.ResumeLayout(false);
			this.panelLogonCenter.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelLogonMain)).EndInit();
			this.panelLogonMain.ResumeLayout(false);
			this.panelLogonMain.PerformLayout();
			this.ResumeLayout(false);
		}

        /// <summary>
        /// IFusionForm members with nothing to do on this form; each reports success.
        /// </summary>
        public bool UpdateForm(EUpdateMode type)
        {
            return true;
        }
        public bool SearchForm(string lookup)
        {
            return true;
        }

		private void OnFormLoad(object sender, System.EventArgs e)
		{
			LoadSettings();
		}

		/// <summary>
		/// Only a user-initiated close ends the application, and only while no license has been
		/// confirmed.
		/// </summary>
		private void OnFormClose(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
            if (e.CloseReason == CloseReason.UserClosing) 
			    if (!Global.bLicensed) 
				    Application.Exit();
		}
		
		/// <summary>
		/// CreateSubKey opens the Logon key, or creates it if absent. Login and password are
		/// restored only when Store reads "True", the string form in which SaveSettings' boolean is
		/// stored. If Store is absent, the exception from the comparison is caught and the fields
		/// keep their defaults.
		/// </summary>
		private void LoadSettings()
		{
			try
			{
				string sDataKey = "Software\\CynoNo\\StockFusion\\Studio";
				sDataKey += "\\Logon";

				using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(sDataKey))
				if (rk != null)
				{
					Object okey = rk.GetValue("Store");
					checkRemember.Checked = okey.Equals("True");
					if (checkRemember.Checked)
					{
						textEditLogin.Text = rk.GetValue("Login").ToString();
						string sPass = rk.GetValue("Password").ToString();
						// Same key string as SaveSettings; the false flag reverses the encryption
						// applied there.
						textEditPass.Text = Crypt.Blowfish(sPass, "Software\\CynoNo\\StockFusion\\Studio", false);
						Global.Login = textEditLogin.Text;
					}
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Login and password are always written; the Store flag alone decides whether LoadSettings
		/// restores them.
		/// </summary>
		private void SaveSettings()
		{
			try
			{
				string sDataKey = "Software\\CynoNo\\StockFusion\\Studio";
				sDataKey += "\\Logon";

				using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(sDataKey))
				if (rk != null)
				{
					rk.SetValue("Store", checkRemember.Checked);
					string sPass = textEditPass.Text;
					sPass = Crypt.Blowfish(sPass, "Software\\CynoNo\\StockFusion\\Studio", true);
					rk.SetValue("Password", sPass);
					rk.SetValue("Login", textEditLogin.Text);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// IsBusy ignores clicks while a check runs, and disabling the form blocks input until
		/// RunWorkerCompleted re-enables it.
		/// </summary>
		private void buttonLogon_Click(object sender, System.EventArgs e)
		{
			if (!threadLogon.IsBusy)
			{
				threadLogon.RunWorkerAsync();
				this.Enabled = false;
			}
		}

		/// <summary>
		/// If the parent is not a FormMain, the cast throws and the exception is swallowed.
		/// </summary>
		private void buttonSubscribe_Click(object sender, System.EventArgs e)
		{
			try
			{
				FormMain formx = (FormMain)this.ParentForm;
				formx.ShowFormUser(true);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Modal dialog owned by this form; failures are swallowed.
		/// </summary>
		private void LostPassword(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				FormPassword form = new FormPassword();
				form.ShowDialog(this);
			}
			catch
			{
			}
		}

		private void Privacy(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Process.Start("http://www.vendor.example/privacy.html");
			}
			catch
			{
			}
		}

		/// <summary>
		/// Ends the whole application, not just this form.
		/// </summary>
		private void buttonExit_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}
		
		/// <summary>
		/// Runs on the worker thread; OnFormClose and RunWorkerCompleted read the flag it sets.
		/// </summary>
		private void threadLogon_DoWork(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker worker = sender as BackgroundWorker;
			Global.bLicensed = VerifyLicense(worker);
		}

		private void threadLogon_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			FormMain formx = (FormMain)this.ParentForm;
			formx.ShowProgress("Connecting...", e.ProgressPercentage);
		}

		/// <summary>
		/// Licensed: show home, save settings, hide this form, clear progress with -1, maximize the
		/// parent and connect data, then return early. Not licensed but Global.Session non-empty:
		/// show the user form with false instead. Otherwise keep any message VerifyLicense wrote.
		/// The last two paths fall through to the final progress reset.
		/// </summary>
		private void threadLogon_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			this.Enabled = true;
			if (Global.bLicensed)
			{
				FormMain formx = (FormMain)this.ParentForm;
                formx.ShowFormHome();
				SaveSettings();
				this.Hide();
				formx.ShowProgress("", -1);
				formx.WindowState = FormWindowState.Maximized;

				formx.ConnectData();
				return;
            }
			else if (Global.Session.Length > 0)
			{
				FormMain formx = (FormMain)this.ParentForm;
				formx.ShowFormUser(false);
				SaveSettings();
				this.Hide();
				formx.ShowProgress("", -1);
			}
			else if (labelError.Text.Length == 0)
			{
				labelError.Text = "Error with license verification. ";
				labelError.Text += "Make sure that you have correctly entered your username and password. ";
				labelError.Text += "If you do not have account yet, Click [Sign Up] to create one, it is free.";
			}
			FormMain form = (FormMain)this.ParentForm;
			form.ShowProgress("", -1);
		}
		private bool VerifyLicense(BackgroundWorker worker)
		{
			worker.ReportProgress(0);
			// A null reply, or one shorter than 100 characters, is taken as no connectivity, and
			// no logon is attempted.
			string html = Util.Net.LoadWebPage("http://www.google.com/");
			if (html == null || html.Length < 100)
			{
				labelError.Text = "Error accessing internet. ";
				labelError.Text += "Please check your internet settings or contact your internet provider. ";
				labelError.Text += "Please repeat the attempt after problem is resolved.";
				return false;
			}
			string login = textEditLogin.Text;
			string password = textEditPass.Text;
			string note = "User: " + login + "; Version: " + Global.AppBuildDate.ToShortDateString();
			bool bLicensed = false;
			// Stops at the first success and reports 20 per attempt. For example, success on the
			// second try reports 0, 20, 40; five failures end at 100.
			for (int i = 0; i < 5 && !bLicensed; i ++)
			{
				bLicensed = Guard.Logon("StockFusion Studio", login, password);
				worker.ReportProgress((i + 1) * 20);
			}
			if (bLicensed)
			{
				Global.Login = login;
				return true;
			}
			else
			{
				// On failure, the credentials still go to Global.Logon, which can set the Session
				// that RunWorkerCompleted tests. A "Not licensed" event is logged with the user
				// and build date.
				Global.Logon(login, password);
				Util.Net.LogEventWeb(login, "StockFusion Studio", "Not licensed", note);
				return false;
			}
		}

		/// <summary>
		/// Reports 0, then 0, 2, 4, 6, 8 at 100 ms intervals, then 100, and always returns true.
		/// </summary>
		private bool VerifyProgress(BackgroundWorker worker)
		{
			worker.ReportProgress(0);
			// Task progress
			for (int progress = 0; progress < 5; progress ++)
			{
				System.Threading.Thread.Sleep(100);
				worker.ReportProgress(Convert.ToInt32(progress * 2));
			}
			worker.ReportProgress(100);
			return true;
		}
		
        /// <summary>
        /// Opens the tour page with the shell's default handler; failures are swallowed.
        /// </summary>
        private void buttonTour_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("http://www.vendor.example/tour/tour.html");
            }
            catch
            {
            }
        }
		/// <summary>
		/// Export members with no content to write; sFile is ignored and each reports success.
		/// </summary>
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
