/*
 * Shows the application's debug log as a numbered, read-only grid, and downloads and launches an
 * application update. FillData reads Debug.LogText, turns it into rows through LogData and binds
 * the table to the grid; the Activated handler calls it through UpdateForm, so the grid is rebuilt
 * each time the form gains focus. DownloadUpdate starts a DownloadThread on a new thread and
 * receives progress and completion callbacks. The completion callback saves the bytes, asks the
 * user, then starts a copy of the updater and exits. A non-null DlThread marks a download in
 * progress.
 */
namespace CynoNo.Fusion.Studio {
  using System;
  using System.Data;
  using System.Text;
  using System.Diagnostics;
  using System.IO;
  using System.Windows.Forms;
  using System.ComponentModel;
  using System.Collections.Generic;

  using DevExpress.Data;
  using DevExpress.XtraEditors;
  using DevExpress.XtraEditors.Controls;
  using DevExpress.Utils;
  using DevExpress.XtraGrid;
  using DevExpress.XtraGrid.Views.Grid;
  using DevExpress.XtraGrid.Columns;

  using CynoNo.Util;
  using CynoNo.Util.Data;
  using CynoNo.Fusion.Studio.Properties;

  using Debug = CynoNo.Util.Debug;

  public class FormLog : DevExpress.XtraEditors.XtraForm, IFusionForm {
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.PanelControl panelTop;
    private DevExpress.XtraEditors.LabelControl labelTable;
    private DevExpress.XtraGrid.GridControl gridTable;
    private DevExpress.XtraGrid.Views.Grid.GridView gridViewTable;
    private DevExpress.XtraEditors.LabelControl labelControl2;
    private DevExpress.XtraEditors.SimpleButton buttonSend;
    private DevExpress.XtraEditors.SimpleButton buttonTest;
    private DevExpress.XtraEditors.PanelControl panelDownload;
    private DevExpress.XtraEditors.PanelControl panelLog;
    private System.Windows.Forms.Panel panel5;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.PanelControl panelControl1;
    private DevExpress.XtraEditors.SimpleButton buttonCancelDownload;
    private DevExpress.XtraEditors.ProgressBarControl progressDownload;
    /// <summary>
    /// Holds the table most recently bound to the grid; each FillData call replaces it.
    /// </summary>
    private System.Data.DataTable DataLog;
    /// <summary>
    /// Set by DownloadUpdate and cleared by DownloadCompleteCallback; while it is non-null,
    /// DownloadUpdate refuses to start another download.
    /// </summary>
    private DownloadThread DlThread;

    /// <summary>
    /// Full target path under Global.DownloadPath, set when a download starts and used by the
    /// completion callback both to write the file and to pass its name to the updater.
    /// </summary>
    string     sDownloadFile = "";
    
    public FormLog() {
      InitializeComponent();
    }

    protected override void Dispose(bool disposing) {
      if (disposing && components != null)
        components.Dispose();

      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      DevExpress.XtraGrid.Views.Grid.GridView gridViewAll;
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLog));
      gridTable            = new DevExpress.XtraGrid.GridControl();
      gridViewTable        = new DevExpress.XtraGrid.Views.Grid.GridView();
      progressDownload     = new DevExpress.XtraEditors.ProgressBarControl();
      panelTop             = new DevExpress.XtraEditors.PanelControl();
      buttonTest           = new DevExpress.XtraEditors.SimpleButton();
      buttonSend           = new DevExpress.XtraEditors.SimpleButton();
      labelControl2        = new DevExpress.XtraEditors.LabelControl();
      labelTable           = new DevExpress.XtraEditors.LabelControl();
      panelDownload        = new DevExpress.XtraEditors.PanelControl();
      tableLayoutPanel1    = new System.Windows.Forms.TableLayoutPanel();
      panelControl1        = new DevExpress.XtraEditors.PanelControl();
      buttonCancelDownload = new DevExpress.XtraEditors.SimpleButton();
      labelControl1        = new DevExpress.XtraEditors.LabelControl();
      panel5               = new System.Windows.Forms.Panel();
      panelLog             = new DevExpress.XtraEditors.PanelControl();
      gridViewAll          = new DevExpress.XtraGrid.Views.Grid.GridView();
      ((System.ComponentModel.ISupportInitialize)gridViewAll).BeginInit();
      ((System.ComponentModel.ISupportInitialize)gridTable).BeginInit();
      ((System.ComponentModel.ISupportInitialize)gridViewTable).BeginInit();
      ((System.ComponentModel.ISupportInitialize)progressDownload.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)panelTop).BeginInit();
      panelTop.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)panelDownload).BeginInit();
      panelDownload.SuspendLayout();
      tableLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)panelControl1).BeginInit();
      panelControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)panelLog).BeginInit();
      panelLog.SuspendLayout();
      SuspendLayout();
      // 
      // gridViewAll
      // 
      gridViewAll.GridControl                                 = gridTable;
      gridViewAll.Name                                        = "gridViewAll";
      gridViewAll.OptionsBehavior.Editable                    = false;
      gridViewAll.OptionsCustomization.AllowColumnMoving      = false;
      gridViewAll.OptionsCustomization.AllowFilter            = false;
      gridViewAll.OptionsCustomization.AllowGroup             = false;
      gridViewAll.OptionsCustomization.AllowSort              = false;
      gridViewAll.OptionsLayout.Columns.AddNewColumns         = false;
      gridViewAll.OptionsLayout.Columns.RemoveOldColumns      = false;
      gridViewAll.OptionsView.ShowFooter                      = true;
      gridViewAll.OptionsView.ShowGroupPanel                  = false;
      gridViewAll.OptionsView.ShowHorzLines                   = false;
      gridViewAll.OptionsView.ShowIndicator                   = false;
      // 
      // gridTable
      // 
      gridTable.Dock                    = System.Windows.Forms.DockStyle.Fill;
      gridTable.EmbeddedNavigator.Name  = "";
      gridTable.Location                = new System.Drawing.Point(0, 0);
      gridTable.MainView                = gridViewTable;
      gridTable.Name                    = "gridTable";
      gridTable.Size                    = new System.Drawing.Size(1011, 304);
      gridTable.TabIndex                = 5;
      gridTable.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewTable, gridViewAll });
      // 
      // gridViewTable
      // 
      gridViewTable.GridControl                               = gridTable;
      gridViewTable.Name                                      = "gridViewTable";
      gridViewTable.OptionsBehavior.Editable                  = false;
      gridViewTable.OptionsCustomization.AllowColumnMoving    = false;
      gridViewTable.OptionsCustomization.AllowFilter          = false;
      gridViewTable.OptionsCustomization.AllowGroup           = false;
      gridViewTable.OptionsCustomization.AllowSort            = false;
      gridViewTable.OptionsLayout.Columns.AddNewColumns       = false;
      gridViewTable.OptionsLayout.Columns.RemoveOldColumns    = false;
      gridViewTable.OptionsView.ColumnAutoWidth               = false;
      gridViewTable.OptionsView.ShowGroupPanel                = false;
      gridViewTable.OptionsView.ShowHorzLines                 = false;
      gridViewTable.OptionsView.ShowIndicator                 = false;
      // 
      // progressDownload
      // 
      progressDownload.Dock     = System.Windows.Forms.DockStyle.Fill;
      progressDownload.Location = new System.Drawing.Point(13, 60);
      progressDownload.Name     = "progressDownload";
      progressDownload.Size     = new System.Drawing.Size(894, 21);
      progressDownload.TabIndex = 0;
      // 
      // panelTop
      // 
      panelTop.Controls.Add(buttonTest);
      panelTop.Controls.Add(buttonSend);
      panelTop.Controls.Add(labelControl2);
      panelTop.Controls.Add(labelTable);
      panelTop.Dock     = System.Windows.Forms.DockStyle.Top;
      panelTop.Location = new System.Drawing.Point(0, 0);
      panelTop.Name     = "panelTop";
      panelTop.Size     = new System.Drawing.Size(1011, 66);
      panelTop.TabIndex = 4;
      panelTop.Text     = "panelControl2";
      // 
      // buttonTest
      // 
      buttonTest.Anchor   = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      buttonTest.Location = new System.Drawing.Point(924, 40);
      buttonTest.Name     = "buttonTest";
      buttonTest.Size     = new System.Drawing.Size(75, 23);
      buttonTest.TabIndex = 12;
      buttonTest.Text     = "Test";
      buttonTest.Visible  = false;
      buttonTest.Click   += new System.EventHandler(buttonTest_Click);
      // 
      // buttonSend
      // 
      buttonSend.Anchor   = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      buttonSend.Image    = Resources.mail_add_16;
      buttonSend.Location = new System.Drawing.Point(924, 10);
      buttonSend.Name     = "buttonSend";
      buttonSend.Size     = new System.Drawing.Size(75, 23);
      buttonSend.TabIndex = 11;
      buttonSend.Text     = "Send";
      buttonSend.Click   += new System.EventHandler(buttonSend_Click);
      // 
      // labelControl2
      // 
      labelControl2.Appearance.Font                 = new System.Drawing.Font("Tahoma", 10F);
      labelControl2.Appearance.ForeColor            = System.Drawing.Color.DarkSlateGray;
      labelControl2.Appearance.Options.UseFont      = true;
      labelControl2.Appearance.Options.UseForeColor = true;
      labelControl2.Location = new System.Drawing.Point(10, 41);
      labelControl2.Name     = "labelControl2";
      labelControl2.Size     = new System.Drawing.Size(460, 16);
      labelControl2.TabIndex = 10;
      labelControl2.Text     = "System log messages. Please send to technical support in case of any problems.";
      // 
      // labelTable
      // 
      labelTable.Appearance.BackColor            = System.Drawing.Color.Transparent;
      labelTable.Appearance.Font                 = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
      labelTable.Appearance.ForeColor            = System.Drawing.Color.SlateGray;
      labelTable.Appearance.Options.UseBackColor = true;
      labelTable.Appearance.Options.UseFont      = true;
      labelTable.Appearance.Options.UseForeColor = true;
      labelTable.Location = new System.Drawing.Point(10, 10);
      labelTable.Name     = "labelTable";
      labelTable.Size     = new System.Drawing.Size(115, 25);
      labelTable.TabIndex = 7;
      labelTable.Text     = "System log";
      // 
      // panelDownload
      // 
      panelDownload.BorderStyle = BorderStyles.NoBorder;
      panelDownload.Controls.Add(tableLayoutPanel1);
      panelDownload.Controls.Add(panel5);
      panelDownload.Dock     = System.Windows.Forms.DockStyle.Bottom;
      panelDownload.Location = new System.Drawing.Point(0, 370);
      panelDownload.Name     = "panelDownload";
      panelDownload.Size     = new System.Drawing.Size(1011, 94);
      panelDownload.TabIndex = 6;
      panelDownload.Text     = "panelControl1";
      panelDownload.Visible  = false;
      // 
      // tableLayoutPanel1
      // 
      tableLayoutPanel1.ColumnCount = 1;
      tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      tableLayoutPanel1.Controls.Add(progressDownload, 0, 1);
      tableLayoutPanel1.Controls.Add(panelControl1, 0, 0);
      tableLayoutPanel1.Dock     = System.Windows.Forms.DockStyle.Fill;
      tableLayoutPanel1.Location = new System.Drawing.Point(91, 0);
      tableLayoutPanel1.Name     = "tableLayoutPanel1";
      tableLayoutPanel1.Padding  = new System.Windows.Forms.Padding(10);
      tableLayoutPanel1.RowCount = 2;
      tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 64.86487F));
      tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 35.13514F));
      tableLayoutPanel1.Size     = new System.Drawing.Size(920, 94);
      tableLayoutPanel1.TabIndex = 25;
      // 
      // panelControl1
      // 
      panelControl1.BorderStyle = BorderStyles.NoBorder;
      panelControl1.Controls.Add(buttonCancelDownload);
      panelControl1.Controls.Add(labelControl1);
      panelControl1.Dock     = System.Windows.Forms.DockStyle.Fill;
      panelControl1.Location = new System.Drawing.Point(13, 13);
      panelControl1.Name     = "panelControl1";
      panelControl1.Size     = new System.Drawing.Size(894, 41);
      panelControl1.TabIndex = 1;
      panelControl1.Text     = "panelControl1";
      // 
      // buttonCancelDownload
      // 
      buttonCancelDownload.Anchor   = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      buttonCancelDownload.Image    = Resources.delete2;
      buttonCancelDownload.Location = new System.Drawing.Point(816, 3);
      buttonCancelDownload.Name     = "buttonCancelDownload";
      buttonCancelDownload.Size     = new System.Drawing.Size(75, 23);
      buttonCancelDownload.TabIndex = 12;
      buttonCancelDownload.Text     = "Cancel";
      buttonCancelDownload.Click   += new System.EventHandler(buttonCancelDownload_Click);
      // 
      // labelControl1
      // 
      labelControl1.Appearance.Font                 = new System.Drawing.Font("Tahoma", 10F);
      labelControl1.Appearance.ForeColor            = System.Drawing.Color.DarkSlateGray;
      labelControl1.Appearance.Options.UseFont      = true;
      labelControl1.Appearance.Options.UseForeColor = true;
      labelControl1.Location = new System.Drawing.Point(3, 3);
      labelControl1.Name     = "labelControl1";
      labelControl1.Size     = new System.Drawing.Size(771, 32);
      labelControl1.TabIndex = 11;
      labelControl1.Text     = resources.GetString("labelControl1.Text");
      // 
      // panel5
      // 
      panel5.BackgroundImage       = (System.Drawing.Image)resources.GetObject("panel5.BackgroundImage");
      panel5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      panel5.Dock                  = System.Windows.Forms.DockStyle.Left;
      panel5.Location              = new System.Drawing.Point(0, 0);
      panel5.Name                  = "panel5";
      panel5.Size                  = new System.Drawing.Size(91, 94);
      panel5.TabIndex              = 24;
      // 
      // panelLog
      // 
      panelLog.BorderStyle = BorderStyles.NoBorder;
      panelLog.Controls.Add(gridTable);
      panelLog.Dock     = System.Windows.Forms.DockStyle.Fill;
      panelLog.Location = new System.Drawing.Point(0, 66);
      panelLog.Name     = "panelLog";
      panelLog.Size     = new System.Drawing.Size(1011, 304);
      panelLog.TabIndex = 7;
      panelLog.Text     = "panelControl1";
      // 
      // FormLog
      // 
      ClientSize = new System.Drawing.Size(1011, 464);
      Controls.Add(panelLog);
      Controls.Add(panelDownload);
      Controls.Add(panelTop);
      Name       = "FormLog";
      Text       = "System log";
      Activated += new System.EventHandler(FormTrade_Activated);
      ((System.ComponentModel.ISupportInitialize)gridViewAll).EndInit();
      ((System.ComponentModel.ISupportInitialize)gridTable).EndInit();
      ((System.ComponentModel.ISupportInitialize)gridViewTable).EndInit();
      ((System.ComponentModel.ISupportInitialize)progressDownload.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)panelTop).EndInit();
      panelTop.ResumeLayout(false);
      panelTop.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)panelDownload).EndInit();
      panelDownload.ResumeLayout(false);
      tableLayoutPanel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)panelControl1).EndInit();
      panelControl1.ResumeLayout(false);
      panelControl1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)panelLog).EndInit();
      panelLog.ResumeLayout(false);
      ResumeLayout(false);
    }

    public bool FillForm() { return FillData(); }
    /// <summary>
    /// Any exception returns false and leaves the grid bound to its previous source.
    /// PopulateColumns builds the N and Message columns from the new table, and BestFitColumns
    /// sizes them to their content.
    /// </summary>
    public bool FillData() {
      try {
        string sLog  = Debug.LogText;
        DataLog      = LogData(sLog);

        gridTable.DataSource = DataLog;
        gridTable.DefaultView.PopulateColumns();
        gridViewTable.BestFitColumns();

      } catch { return false; }

      return true;
    }

    public System.Data.DataTable LogData(string sLog) {
      System.Data.DataTable tLog = new System.Data.DataTable();

      tLog.BeginInit();
      tLog.AddColumn("N",       typeof(int),    true);
      tLog.AddColumn("Message", typeof(string), true);
      tLog.EndInit();

      // A null or empty log still returns the two-column table with no rows, so the grid shows
      // only its headers.
      if (sLog == null || sLog.Length == 0)
        return tLog;

      // Splitting on '\n' alone leaves a trailing '\r' on CRLF lines. Pieces shorter than two
      // characters are skipped and use no number. For example, "a1\r\n\r\nb2" gives the pieces
      // "a1\r", "\r" and "b2", which become rows 1 "a1\r" and 2 "b2".
      string[] sLog2 = sLog.Split('\n');
      int n = 0;

      // BeginLoadData and EndLoadData bracket the bulk row adds.
      tLog.BeginLoadData();
      foreach (string s in sLog2) {
        if (s.Length >= 2) {
          DataRow r = tLog.NewRow();
          n++;
          r[0] = n.ToString();
          r[1] = s;

          tLog.Rows.Add(r);
        }
      }

      tLog.EndLoadData();

      return tLog;
    }

    public void DownloadUpdate(string link) {
      if (DlThread != null) {
        Global.ShowMessage(this, "Download already runs!", "Error", MessageBoxButtons.OK);
        return;
      }

      Debug.Log("Download started");

      // The panel is shown and painted before the download thread starts. Calling DoEvents lets
      // the layout change render right away.
      panelDownload.Visible = true;
      FillData();
      Update();
      Application.DoEvents();

      string fileName = Path.GetFileName(link);

      sDownloadFile = Path.Combine(Global.DownloadPath, fileName);

      DlThread = new DownloadThread();
      DlThread.DownloadUrl       = link;
      DlThread.CompleteCallback += new DownloadCompleteHandler(DownloadCompleteCallback);
      DlThread.ProgressCallback += new DownloadProgressHandler(DownloadProgressCallback);

      // The thread object is not kept. Cancelling goes only through the Cancelled flag on
      // DlThread.Downloader.
      System.Threading.Thread thDownload = new System.Threading.Thread(new System.Threading.ThreadStart(DlThread.Download));
      thDownload.Start();
    }

    private void DownloadProgressCallback(int bytesSoFar, int totalBytes) {
      if (totalBytes > 0) {
        // The long cast keeps bytesSoFar * 100 from overflowing int for files over about 21 MB.
        // For example, 1,500,000 of 3,000,000 bytes gives position 50. An unknown total of 0 skips
        // the update.
        progressDownload.Position = (int)((long)bytesSoFar * 100 / totalBytes);
      }
    }

    private void DownloadCompleteCallback(byte[] dataDownloaded) {
      bool bCancelled = false;

      try {
        // Cancelled must be read before DlThread is cleared below. Any exception while reading it
        // counts as not cancelled.
        bCancelled = DlThread.Downloader.Cancelled;
      } catch {}
      // Cleared before any outcome is handled, so a new download can start whatever happens next.
      DlThread = null;

      if (bCancelled) {
        Debug.Log("Download cancelled!");
        Global.ShowMessage(this, "Download cancelled!", "Error", MessageBoxButtons.OK);
        panelDownload.Visible = false;
        return;
      }

      // An empty array is the failure signal. The bar stays where it was and the panel is hidden.
      if (dataDownloaded.Length == 0) {
        Debug.Log("Download failed!");
        Global.ShowMessage(this, "Download failed!", "Error", MessageBoxButtons.OK);
        panelDownload.Visible = false;
        return;
      }

      try {
        progressDownload.Position = progressDownload.Properties.Maximum - 1;

        // Any earlier file with the same name is replaced.
        if (File.Exists(sDownloadFile))
          File.Delete(sDownloadFile);

        FileStream fs            = File.Create(sDownloadFile);
        BinaryWriter ffDownloads = new BinaryWriter(fs);

        ffDownloads.Write(dataDownloaded);

        fs.Close();

        Debug.Log("Saved downloaded update to the disk.");

      } catch (Exception ex) {
        Debug.Log("Error saving downloaded update to the disk." + ex.Message);
        Global.ShowMessage(this, ex.Message, "Error", MessageBoxButtons.OK);
        panelDownload.Visible = false;
        return;
      }

      string sQuestion = "Update download was successful. ";
      sQuestion += "Do you want to install this update? If you choose [Yes], application will exit and restart.";

      DialogResult result = Global.ShowMessage(this, sQuestion, "Update application", MessageBoxButtons.YesNo, MessageBoxIcon.Information);

      if (result != DialogResult.Yes) {
        Debug.Log("Installation of update has been cancelled.");
        Global.ShowMessage(this, "Installation of update has been cancelled.", "Error", MessageBoxButtons.OK);
        panelDownload.Visible = false;
        return;
      }
 
      Debug.Log("Installing update...");

      try {
        // EEUpdate.exe, which sits beside the running assembly, is copied into the download folder
        // and run from there. It receives two quoted arguments: a fixed product name and the bare
        // file name of the download.
        string exePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
        exePath        = Path.GetDirectoryName(exePath);
        exePath       += "\\EEUpdate.exe";

        string exeCopyPath = Path.Combine(Global.DownloadPath, "EEUpdate.exe");

        if (File.Exists(exeCopyPath))
          File.Delete(exeCopyPath);

        File.Copy(exePath, exeCopyPath);

        string fileName       = Path.GetFileName(sDownloadFile);
        string arguments      = " \"StockFusion Studio\" \"" + fileName + "\"";
        Process processCopied = Process.Start(exeCopyPath, arguments);

        // The application exits only when Process.Start returns a process. Otherwise the code
        // falls through and hides the panel.
        if (processCopied != null)
          Application.Exit();

      } catch (Exception ex) {
        Debug.Log("Error installing update." + ex.Message);
        Global.ShowMessage(this, ex.Message, "Error", MessageBoxButtons.OK);
        panelDownload.Visible = false;
        return;
      }

      panelDownload.Visible = false;
    }
    /// <summary>
    /// Sets the flag that DownloadCompleteCallback checks later. The panel is hidden at once, even
    /// when no download is running.
    /// </summary>
    private void buttonCancelDownload_Click(object sender, EventArgs e) {
      if (DlThread != null) {
        try {
          WebDownload DLoader = DlThread.Downloader;
          if (DLoader != null)
            DLoader.Cancelled = true;
        } catch { }
      }
      panelDownload.Visible = false;
    }

    private void buttonSend_Click(object sender, EventArgs e) {
      // This handler only sets Global.bSendLogs and then shows its message.
      Global.bSendLogs = true;

      string sMessage = "Thank you! Log was sent successfully. Technical support will contact you soon.";
      Global.ShowMessage(this, sMessage, "Log will be sent", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    private void buttonTest_Click(object sender, EventArgs e) {
      Global.MainForm.ShowForm<FormWave>();
    }

    /// <summary>
    /// Re-reads the log each time the form is activated.
    /// </summary>
    private void FormTrade_Activated(object sender, EventArgs e) {
      UpdateForm(EUpdateMode.User);
    }

    #region IFusionForm Members

    public bool UpdateForm(EUpdateMode type) { return FillForm(); }
    
    /// <summary>
    /// The search and export members of IFusionForm do nothing and report success.
    /// </summary>
    public bool SearchForm(string lookup) { return true; }
    public bool SaveAsWord(string sFile) { return true; }
    public bool SaveAsExcel(string sFile) { return true; }
    public bool SaveAsText(string sFile) { return true; }
    public bool SaveAsPDF(string sFile) { return true; }
    public bool SaveAsHTML(string sFile) { return true; }
    public bool SaveAsMHT(string sFile) { return true; }
    public bool SaveAsImage(string sFile) { return true; }

    #endregion
  }
}
