/*
 * Edits and runs a FIX session configuration held in one XML document, with general settings, a
 * list of sessions and a list of monitors. The left tree mirrors the document's session and
 * monitor elements by name, and the sessionStatus and monitorStatus hashtables map those same
 * names to executor objects whose state changes are marshalled back to the UI thread to recolour
 * list rows and tree icons. Sent and received FIX messages arrive through AppBaseEvents handlers,
 * are passed on to subscribers, get certificate fields added when configured, and are queued into
 * the Tables collection. A background refresh thread drains those queues and raises RefreshTables.
 * A file must be created or opened before anything starts, and closing stops monitors and then
 * sessions on a worker thread before all state is cleared on the UI thread.
 */
using System;
using System.Drawing;
using System.Collections;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Threading;
using System.Text;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using Microsoft.Web.Services.Security.X509;
using Microsoft.Web.Services;

namespace QuickFix
{

	/// <summary>
	/// Main window. The node selected in treeViewMain decides which child form (general properties,
	/// session or monitor properties, the two status lists or the log viewer) is docked into
	/// panelMain. The context and main menus are re-enabled from that node's tag and its executor's
	/// state before every popup.
	/// </summary>
	public class SessionManagerForm : System.Windows.Forms.Form
	{
		#region Delegates

		/// <summary>
		/// Signatures used with Invoke and BeginInvoke to move work onto the UI thread or a
		/// thread-pool thread. StopDelegate is also reused for setStatusText, and CloseFormDelegate
		/// for any parameterless member such as clearConfiguration and disableGeneralControls.
		/// </summary>
		private delegate void StopDelegate(string reason);
		private delegate void CloseDelegate(bool exitApp);
		private delegate void CloseFormDelegate();
		private delegate void SetSessionStatusDelegate(string sessionName, string sessionState, string stateColor);
		private delegate void SetMonitorStatusDelegate(string sessionName, string sessionState, string stateColor);
		private delegate void SendMessagesDelegate(System.Array table, bool notify);

		#endregion delegates

		#region enums

		/// <summary>
		/// Stored in every TreeNode.Tag. Each tree and menu handler casts Tag to this enum and
		/// switches on it, so any node added to treeViewMain must be given one, or the cast fails.
		/// </summary>
		private enum TreeTag
		{
			Root,
			GeneralRoot, 
			SessionsRoot, 
			Session, 
			MonitorsRoot, 
			Monitor, 
			Log };

		#endregion enums

		#region private variables

		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.MenuItem menuFile;
		private System.Windows.Forms.MenuItem menuFileOpen;
		private System.Windows.Forms.MenuItem menuFileClose;
		private System.Windows.Forms.MenuItem menuFileSave;
		private System.Windows.Forms.MenuItem menuFileSaveAs;
		private System.Windows.Forms.MenuItem menuFileExit;
		private System.Windows.Forms.MenuItem menuEdit;
		private System.Windows.Forms.MenuItem menuFileNew;
		private System.Windows.Forms.MenuItem menuFileSeparator1;
		private System.Windows.Forms.MenuItem menuFileSeparator2;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.StatusBar statusBarMain;
		private System.Windows.Forms.TreeView treeViewMain;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panelMain;
		/// <summary>
		/// Creates empty XmlDocument instances for newFile and openFile.
		/// </summary>
		private XmlImplementation xmlImp;
		/// <summary>
		/// The open configuration. Null means no file is open; newFile, openFile, closeFile and the
		/// Closing handler all branch on that.
		/// </summary>
		private XmlDocument xmlDoc;
		/// <summary>
		/// Stays null until a file is opened or saved under a name, in which case Save falls back
		/// to the Save As dialog.
		/// </summary>
		private string configFilename;
		/// <summary>
		/// Set whenever the document or properties derived from it change; a true value makes
		/// closeFile ask whether to save.
		/// </summary>
		private bool modified;

		/// <summary>
		/// Node references rebuilt by InitialiseTreeViewMain each time a document is loaded. The
		/// fixed roots get TreeTag values and are looked up directly rather than searched for.
		/// </summary>
		private TreeNode rootTreeNode;
		private TreeNode generalTreeNode;
		private TreeNode sessionsTreeNode;
		private TreeNode monitorsTreeNode;
		private TreeNode logTreeNode;

		/// <summary>
		/// The general element of xmlDoc, re-read by getGeneralProperties whenever current settings
		/// are needed.
		/// </summary>
		private XmlNode generalRoot;
		/// <summary>
		/// Static so the static lookup helpers getSessionElement and getMonitorElement can reach
		/// them; every instance of the form shares these two fields.
		/// </summary>
		private static XmlNode sessionsRoot;
		private static XmlNode monitorsRoot;
		private System.Windows.Forms.ContextMenu editMenu;
		private System.Windows.Forms.ContextMenu controlMenu;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem menuControlStartAll;
		private System.Windows.Forms.MenuItem menuControlStopAll;
		private System.Windows.Forms.MenuItem menuControlStartSession;
		private System.Windows.Forms.MenuItem menuControlStopSession;
		private System.Windows.Forms.MenuItem menuControl;
		private System.Windows.Forms.MenuItem menuEditCreate;
		private System.Windows.Forms.MenuItem menuEditDelete;
		private System.Windows.Forms.ContextMenu contextMenu1;

		private SessionPropertiesForm sessionPropertiesForm;
		private GeneralPropertiesForm generalPropertiesForm;
		private MonitorPropertiesForm monitorPropertiesForm;
		private System.Windows.Forms.TextBox txtComment;

		/// <summary>
		/// Set when validating the shown properties fails. While set it pins the tree selection on
		/// session and monitor nodes, blocks starting, and stops the start-all loops after the
		/// first failure.
		/// </summary>
		private bool invalidPropertiesFlag;

		/// <summary>
		/// True only after a CreateTables subscriber ran without throwing; openFile uses it to
		/// decide whether to offer starting everything.
		/// </summary>
		private bool tablesCreated = false;
		/// <summary>
		/// Session name to SessionExecutor. Entries are added under SessionProperties.Name, but
		/// engine callbacks look them up as BeginString-SenderCompID-TargetCompID, so names must
		/// follow that form for those lookups to succeed.
		/// </summary>
		private Hashtable sessionStatus;
		/// <summary>
		/// Monitor name to MonitorExecutor, filled from the monitors element of the document.
		/// </summary>
		private Hashtable monitorStatus;
		/// <summary>
		/// Dictionary cache shared by all sessions, monitors and the static helpers; cleared by
		/// clearConfiguration.
		/// </summary>
		private static FieldDictionaries fds;
		private SessionsForm sessionsForm;
		private MonitorsForm monitorsForm;
		private AppBaseEvents fixEvents;
		private LogEvents logEvents;
		private LoggerForm logForm;
		private System.Windows.Forms.ListView logListView;
		private System.Windows.Forms.ListView logMessageView;
		/// <summary>
		/// Message queues that sent, received and replayed messages are added to; replaced whenever
		/// general properties are applied and set to null when the configuration is cleared.
		/// </summary>
		private Tables msgTables;
		/// <summary>
		/// Auto-reset signals driving the refresh thread: areStart releases its outer wait, areStop
		/// ends the inner loop, areWakeup cuts the one-second poll short when a message arrives,
		/// and areExit makes the thread return.
		/// </summary>
		private System.Threading.AutoResetEvent areStop;
		private System.Threading.AutoResetEvent areStart;
		private System.Threading.AutoResetEvent areWakeup;
		private System.Threading.AutoResetEvent areExit;
		/// <summary>
		/// Serialises Session.sendToTarget calls, since each SendMessages batch runs on its own
		/// thread-pool thread.
		/// </summary>
		private Mutex sendMutex = new Mutex();

		#endregion private variables

		#region events

		/// <summary>
		/// Backing delegates for the custom events below; each is combined under the instance lock
		/// by the Synchronized accessors.
		/// </summary>
		private MessageEventHandler messageRcvdHandler;
		private MessageEventHandler messageSentHandler;
		private DisconnectEventHandler disconnectedHandler;
		private SessionPropertiesEventHandler setPropertiesHandler;
		private SessionPropertiesEventHandler setLogonTagsHandler;
		private SessionPropertiesEventHandler setLogoutTagsHandler;
		private SessionPropertiesEventHandler setTestRequestTagsHandler;
		private SessionPropertiesEventHandler setHeartbeatTagsHandler;
		private SessionPropertiesEventHandler setResendRequestTagsHandler;
		private SessionPropertiesEventHandler setSequenceResetTagsHandler;
		private SessionPropertiesEventHandler setRejectTagsHandler;

		private TablesEventHandler createTablesHandler;
		private TablesEventHandler refreshTablesHandler;
		private SettingsEventHandler settingFileChangedHandler;

		private System.Windows.Forms.MenuItem menuEditCopy;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		/// <summary>
		/// Created on first start by startRefresh and kept across stop and start cycles;
		/// exitRefresh joins it and sets it back to null.
		/// </summary>
		private Thread refreshThread;
		/// <summary>
		/// Set only when the Closing handler finds nothing left to shut down and lets the close go
		/// ahead.
		/// </summary>
		private bool isClosed;
		/// <summary>
		/// Result of the asynchronous CloseAll call. newFile and openFile poll it while pumping
		/// messages, so the worker can Invoke clearConfiguration onto the UI thread.
		/// </summary>
		private IAsyncResult closeResult;

		#endregion events

		#region constructors

		/// <summary>
		/// Builds the controls and wires the reusable child forms and engine events; no document is
		/// open afterwards.
		/// </summary>
		public SessionManagerForm()
		{
			//
			//  Required for Windows Form Designer support
			//
			InitializeComponent();
			initialiseForm();
		}

		/// <summary>
		/// Same setup, then loads the given file at once. Folder or file dialogs for missing paths
		/// can therefore appear before the window is shown.
		/// </summary>
		public SessionManagerForm(string configFileName)
		{
			//
			//  Required for Windows Form Designer support
			//
			InitializeComponent();
			initialiseForm();
			configFilename = configFileName;
			openFile(configFilename);
		}

		#endregion

		//public properties

		public bool IsClosed
		{
			get
			{
				return isClosed;
			}
		}

		/// <summary>
		/// Null until a configuration with valid general properties is loaded, and null again after
		/// clearConfiguration.
		/// </summary>
		public Tables MessageTables
		{
			get
			{
				return msgTables;
			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SessionManagerForm));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuFile = new System.Windows.Forms.MenuItem();
			this.menuFileNew = new System.Windows.Forms.MenuItem();
			this.menuFileOpen = new System.Windows.Forms.MenuItem();
			this.menuFileClose = new System.Windows.Forms.MenuItem();
			this.menuFileSeparator1 = new System.Windows.Forms.MenuItem();
			this.menuFileSave = new System.Windows.Forms.MenuItem();
			this.menuFileSaveAs = new System.Windows.Forms.MenuItem();
			this.menuFileSeparator2 = new System.Windows.Forms.MenuItem();
			this.menuFileExit = new System.Windows.Forms.MenuItem();
			this.menuEdit = new System.Windows.Forms.MenuItem();
			this.menuControl = new System.Windows.Forms.MenuItem();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.statusBarMain = new System.Windows.Forms.StatusBar();
			this.treeViewMain = new System.Windows.Forms.TreeView();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.editMenu = new System.Windows.Forms.ContextMenu();
			this.menuEditCreate = new System.Windows.Forms.MenuItem();
			this.menuEditDelete = new System.Windows.Forms.MenuItem();
			this.menuEditCopy = new System.Windows.Forms.MenuItem();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panelMain = new System.Windows.Forms.Panel();
			this.controlMenu = new System.Windows.Forms.ContextMenu();
			this.menuControlStartAll = new System.Windows.Forms.MenuItem();
			this.menuControlStopAll = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menuControlStartSession = new System.Windows.Forms.MenuItem();
			this.menuControlStopSession = new System.Windows.Forms.MenuItem();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuFile,
																					 this.menuEdit,
																					 this.menuControl});
			// 
			// menuFile
			// 
			this.menuFile.Index = 0;
			this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuFileNew,
																					 this.menuFileOpen,
																					 this.menuFileClose,
																					 this.menuFileSeparator1,
																					 this.menuFileSave,
																					 this.menuFileSaveAs,
																					 this.menuFileSeparator2,
																					 this.menuFileExit});
			this.menuFile.Text = "&File";
			// 
			// menuFileNew
			// 
			this.menuFileNew.Index = 0;
			this.menuFileNew.Text = "&New";
			this.menuFileNew.Click += new System.EventHandler(this.menuFileNew_Click);
			// 
			// menuFileOpen
			// 
			this.menuFileOpen.Index = 1;
			this.menuFileOpen.Text = "&Open";
			this.menuFileOpen.Click += new System.EventHandler(this.menuFileOpen_Click);
			// 
			// menuFileClose
			// 
			this.menuFileClose.Enabled = false;
			this.menuFileClose.Index = 2;
			this.menuFileClose.Text = "&Close";
			this.menuFileClose.Click += new System.EventHandler(this.menuFileClose_Click);
			// 
			// menuFileSeparator1
			// 
			this.menuFileSeparator1.Index = 3;
			this.menuFileSeparator1.Text = "-";
			// 
			// menuFileSave
			// 
			this.menuFileSave.Enabled = false;
			this.menuFileSave.Index = 4;
			this.menuFileSave.Text = "&Save";
			this.menuFileSave.Click += new System.EventHandler(this.menuFileSave_Click);
			// 
			// menuFileSaveAs
			// 
			this.menuFileSaveAs.Enabled = false;
			this.menuFileSaveAs.Index = 5;
			this.menuFileSaveAs.Text = "Save &As";
			this.menuFileSaveAs.Click += new System.EventHandler(this.menuFileSaveAs_Click);
			// 
			// menuFileSeparator2
			// 
			this.menuFileSeparator2.Index = 6;
			this.menuFileSeparator2.Text = "-";
			// 
			// menuFileExit
			// 
			this.menuFileExit.Index = 7;
			this.menuFileExit.Text = "E&xit";
			this.menuFileExit.Click += new System.EventHandler(this.menuFileExit_Click);
			// 
			// menuEdit
			// 
			this.menuEdit.Index = 1;
			this.menuEdit.Text = "&Edit";
			this.menuEdit.Popup += new System.EventHandler(this.menuEdit_Popup);
			// 
			// menuControl
			// 
			this.menuControl.Index = 2;
			this.menuControl.Text = "&Control";
			this.menuControl.Popup += new System.EventHandler(this.menuControl_Popup);
			// 
			// statusBarMain
			// 
			this.statusBarMain.Location = new System.Drawing.Point(0, 333);
			this.statusBarMain.Name = "statusBarMain";
			this.statusBarMain.Size = new System.Drawing.Size(526, 19);
			this.statusBarMain.TabIndex = 0;
			// 
			// treeViewMain
			// 
			this.treeViewMain.ContextMenu = this.contextMenu1;
			this.treeViewMain.Dock = System.Windows.Forms.DockStyle.Left;
			this.treeViewMain.HideSelection = false;
			this.treeViewMain.ImageList = this.imageList1;
			this.treeViewMain.Location = new System.Drawing.Point(0, 0);
			this.treeViewMain.Name = "treeViewMain";
			this.treeViewMain.SelectedImageIndex = 1;
			this.treeViewMain.Size = new System.Drawing.Size(160, 333);
			this.treeViewMain.Sorted = true;
			this.treeViewMain.TabIndex = 1;
			this.treeViewMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeViewMain_MouseDown);
			this.treeViewMain.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewMain_AfterSelect);
			this.treeViewMain.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewMain_BeforeSelect);
			// 
			// contextMenu1
			// 
			this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
			// 
			// editMenu
			// 
			this.editMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuEditCreate,
																					 this.menuEditDelete,
																					 this.menuEditCopy});
			// 
			// menuEditCreate
			// 
			this.menuEditCreate.Index = 0;
			this.menuEditCreate.Text = "Create";
			this.menuEditCreate.Click += new System.EventHandler(this.menuEditCreate_Click);
			// 
			// menuEditDelete
			// 
			this.menuEditDelete.Index = 1;
			this.menuEditDelete.Text = "Delete";
			this.menuEditDelete.Click += new System.EventHandler(this.menuEditDelete_Click);
			// 
			// menuEditCopy
			// 
			this.menuEditCopy.Index = 2;
			this.menuEditCopy.Text = "Copy";
			this.menuEditCopy.Click += new System.EventHandler(this.menuEditCopy_Click);
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(160, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(2, 333);
			this.splitter1.TabIndex = 2;
			this.splitter1.TabStop = false;
			// 
			// panelMain
			// 
			this.panelMain.AutoScroll = true;
			this.panelMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMain.Location = new System.Drawing.Point(162, 0);
			this.panelMain.Name = "panelMain";
			this.panelMain.Size = new System.Drawing.Size(364, 333);
			this.panelMain.TabIndex = 3;
			// 
			// controlMenu
			// 
			this.controlMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.menuControlStartAll,
																						this.menuControlStopAll,
																						this.menuItem10,
																						this.menuControlStartSession,
																						this.menuControlStopSession});
			// 
			// menuControlStartAll
			// 
			this.menuControlStartAll.Index = 0;
			this.menuControlStartAll.Text = "Start All";
			this.menuControlStartAll.Click += new System.EventHandler(this.menuControlStartAll_Click);
			// 
			// menuControlStopAll
			// 
			this.menuControlStopAll.Index = 1;
			this.menuControlStopAll.Text = "Stop All";
			this.menuControlStopAll.Click += new System.EventHandler(this.menuControlStopAll_Click);
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 2;
			this.menuItem10.Text = "-";
			// 
			// menuControlStartSession
			// 
			this.menuControlStartSession.Index = 3;
			this.menuControlStartSession.Text = "Start";
			this.menuControlStartSession.Click += new System.EventHandler(this.menuControlStartSession_Click);
			// 
			// menuControlStopSession
			// 
			this.menuControlStopSession.Index = 4;
			this.menuControlStopSession.Text = "Stop";
			this.menuControlStopSession.Click += new System.EventHandler(this.menuControlStopSession_Click);
			// 
			// SessionManagerForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(526, 352);
			this.Controls.Add(this.panelMain);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.treeViewMain);
			this.Controls.Add(this.statusBarMain);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu;
			this.Name = "SessionManagerForm";
			this.Text = "FIX Session Manager";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SessionManagerForm_Closing);
			this.ResumeLayout(false);
		}
		#endregion //Windows Form Designer generated code

		#region Initialise code

		/// <summary>
		/// Runs once per window. It creates the per-document containers and the child forms that
		/// are reused for every file, so loading a file only fills them and does not rebuild them.
		/// </summary>
		private void initialiseForm()
		{
			isClosed = false;
			xmlImp = new XmlImplementation();
			modified = false;
			invalidPropertiesFlag = false;
			tablesCreated = false;
			sessionStatus = new Hashtable();
			sessionStatus.Clear();
			monitorStatus = new Hashtable();
			monitorStatus.Clear();
			fds = new FieldDictionaries();
			// All four signals start unset, so a refresh thread created later blocks on areStart
			// until startRefresh sets it.
			areStop = new System.Threading.AutoResetEvent(false);
			areStart = new System.Threading.AutoResetEvent(false);
			areExit = new System.Threading.AutoResetEvent(false);
			areWakeup = new System.Threading.AutoResetEvent(false);

			// The main Control and Edit menus and the tree's context menu are built from the same
			// two item sets; contextMenu1 gets the control items, a separator, then the edit
			// items.
			menuControl.MergeMenu(controlMenu);
			menuEdit.MergeMenu(editMenu);
			contextMenu1.MergeMenu(controlMenu);
			contextMenu1.MenuItems.Add(new MenuItem("-"));
			contextMenu1.MergeMenu(editMenu);

			// Every action starts disabled until a file is loaded and setupContextMenus runs for a
			// selected node.
			enableControlMenu(false, false, false, false);
			enableEditMenu(false, false, false);

			// Engine callbacks are matched to executors by session name in the handlers further
			// down.
			fixEvents = new AppBaseEvents();
			fixEvents.SessionCreated += new AppBaseEventHandler(this.sessionCreated_Event);
			fixEvents.SessionLogin += new AppBaseEventHandler(this.sessionLogin_Event);
			fixEvents.SessionLogout += new AppBaseEventHandler(this.sessionLogout_Event);
			fixEvents.MessageRcvd += new AppBaseEventHandler(this.messageRecvd_Event);
			fixEvents.MessageSent += new AppBaseEventHandler(this.messageSent_Event);

			logEvents = new LogEvents();

			generalPropertiesForm = new GeneralPropertiesForm();
			// No sessions exist yet, so this passes false.
			generalPropertiesForm.EnableControls(HasActiveSessions);
			generalPropertiesForm.btnApply.Click += new System.EventHandler(this.generalPropertiesForm_btnApply_Click);
			generalPropertiesForm.btnCancel.Click += new System.EventHandler(this.generalPropertiesForm_btnCancel_Click);

			sessionPropertiesForm = new SessionPropertiesForm();
			sessionPropertiesForm.btnApply.Click += new System.EventHandler(this.sessionPropertiesForm_btnApply_Click);
			sessionPropertiesForm.btnCancel.Click += new System.EventHandler(this.sessionPropertiesForm_btnCancel_Click);
			sessionPropertiesForm.btnBrowse2.Click += new System.EventHandler(this.sessionPropertiesForm_btnBrowse2_Click);
			// Each ...TagsRng button raises the matching Set...Tags event so a subscriber can
			// supply the tag list.
			sessionPropertiesForm.btnLogoutTagsRng.Click += new System.EventHandler(this.sessionPropertiesForm_btnLogoutTagsRng_Click);
			sessionPropertiesForm.btnSequenceResetTagsRng.Click += new System.EventHandler(this.sessionPropertiesForm_btnSequenceResetTagsRng_Click);
			sessionPropertiesForm.btnHeartbeatTagsRng.Click += new System.EventHandler(this.sessionPropertiesForm_btnHeartbeatTagsRng_Click);
			sessionPropertiesForm.btnTestRequestTagsRng.Click += new System.EventHandler(this.sessionPropertiesForm_btnTestRequestTagsRng_Click);
			sessionPropertiesForm.btnResendRequestTagsRng.Click += new System.EventHandler(this.sessionPropertiesForm_btnResendRequestTagsRng_Click);
			sessionPropertiesForm.btnRejectTagsRng.Click += new System.EventHandler(this.sessionPropertiesForm_btnRejectTagsRng_Click);

			sessionsForm = new SessionsForm();

			monitorPropertiesForm = new MonitorPropertiesForm();
			monitorPropertiesForm.btnApply.Click += new System.EventHandler(this.monitorPropertiesForm_btnApply_Click);
			monitorPropertiesForm.btnCancel.Click += new System.EventHandler(this.monitorPropertiesForm_btnCancel_Click);

			monitorsForm = new MonitorsForm();
		}

		#endregion initialise code 

		/// <summary>
		/// Uses a synchronous Invoke so the close runs on the UI thread. CloseAll calls this from a
		/// worker thread, which waits until the form has handled it.
		/// </summary>
		public void CloseForm()
		{
			this.Invoke(new CloseFormDelegate(closeForm), null);
		}

		/// <summary>
		/// Loads the file directly. Unlike the Open menu, it does not ask to close a document that
		/// is already loaded first.
		/// </summary>
		public void OpenConfigFile(string filename)
		{
			configFilename = filename;
			openFile(filename);
		}

		/// <summary>
		/// Returns the properties held by the loaded executor. A name not present in sessionStatus
		/// gives a null executor, and reading Properties from it then throws.
		/// </summary>
		public SessionProperties GetSessionProperties(string sessionName)
		{
			SessionExecutor sExec = (SessionExecutor)sessionStatus[sessionName];
			SessionProperties props = sExec.Properties;
			return props;
		}

		#region events

		/// <summary>
		/// The add and remove accessors lock the instance while combining delegates. msgRcvd copies
		/// the field to a local before testing it, so a concurrent remove cannot empty it between
		/// the test and the call.
		/// </summary>
		public event MessageEventHandler MessageRcvd
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				messageRcvdHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
			{
				messageRcvdHandler -= value;
			}
		}
		/// <summary>
		/// Raised from messageRecvd_Event before the message is queued into msgTables.
		/// </summary>
		protected void msgRcvd(MessageEventArgs e)
		{
			MessageEventHandler handler = messageRcvdHandler;
			if(handler != null)
			{
				handler(this, e);
			}
		}

		public event MessageEventHandler MessageSent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				messageSentHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
			{
				messageSentHandler -= value;
			}
		}
		/// <summary>
		/// Raised from messageSent_Event before any certificate fields are written to the trailer
		/// and before a possible DoNotSend, so subscribers may see messages that are then dropped.
		/// </summary>
		protected void msgSent(MessageEventArgs e)
		{
			MessageEventHandler handler = messageSentHandler;
			if(handler != null)
			{
				handler(this, e);
			}
		}
		public event DisconnectEventHandler Disconnected
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				disconnectedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
			{
				disconnectedHandler -= value;
			}
		}
		/// <summary>
		/// Raised after a session's logout callback has set its state to LOGGED_OFF.
		/// </summary>
		protected void disconnected(DisconnectEventArgs e)
		{
			if(disconnectedHandler != null)
			{
				disconnectedHandler(this, e);
			}
		}
		public event SessionPropertiesEventHandler SetProperties
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				setPropertiesHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
			{
				setPropertiesHandler -= value;
			}
		}
		protected void setProperties(SessionPropertiesEventArgs e)
		{
			if(setPropertiesHandler != null)
			{
				setPropertiesHandler(this, e);
			}
		}
		/// <summary>
		/// Subscribers receive the properties shown in the session form and may write a new
		/// LogonTags value; the button handler shows it in the text box and then restores the
		/// property.
		/// </summary>
		public event SessionPropertiesEventHandler SetLogonTags
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				setLogonTagsHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
			{
				setLogonTagsHandler -= value;
			}
		}
		protected void setLogonTags(SessionPropertiesEventArgs e)
		{
			if(setLogonTagsHandler != null)
			{
				setLogonTagsHandler(this, e);
			}
		}
		public event SessionPropertiesEventHandler SetLogoutTags
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				setLogoutTagsHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
			{
				setLogoutTagsHandler -= value;
			}
		}
		protected void setLogoutTags(SessionPropertiesEventArgs e)
		{
			if(setLogoutTagsHandler != null)
			{
				setLogoutTagsHandler(this, e);
			}
		}
		public event SessionPropertiesEventHandler SetTestRequestTags
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				setTestRequestTagsHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
			{
				setTestRequestTagsHandler -= value;
			}
		}
		protected void setTestRequestTags(SessionPropertiesEventArgs e)
		{
			if(setTestRequestTagsHandler != null)
			{
				setTestRequestTagsHandler(this, e);
			}
		}
		public event SessionPropertiesEventHandler SetHeartbeatTags
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				setHeartbeatTagsHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
			{
				setHeartbeatTagsHandler -= value;
			}
		}
		protected void setHeartbeatTags(SessionPropertiesEventArgs e)
		{
			if(setHeartbeatTagsHandler != null)
			{
				setHeartbeatTagsHandler(this, e);
			}
		}
		public event SessionPropertiesEventHandler SetResendRequestTags
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				setResendRequestTagsHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
			{
				setResendRequestTagsHandler -= value;
			}
		}
		protected void setResendRequestTags(SessionPropertiesEventArgs e)
		{
			if(setResendRequestTagsHandler != null)
			{
				setResendRequestTagsHandler(this, e);
			}
		}
		public event SessionPropertiesEventHandler SetSequenceResetTags
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				setSequenceResetTagsHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
			{
				setSequenceResetTagsHandler -= value;
			}
		}
		protected void setSequenceResetTags(SessionPropertiesEventArgs e)
		{
			if(setSequenceResetTagsHandler != null)
			{
				setSequenceResetTagsHandler(this, e);
			}
		}
		public event SessionPropertiesEventHandler SetRejectTags
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				setRejectTagsHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
			{
				setRejectTagsHandler -= value;
			}
		}
		protected void setRejectTags(SessionPropertiesEventArgs e)
		{
			if(setRejectTagsHandler != null)
			{
				setRejectTagsHandler(this, e);
			}
		}
		public event TablesEventHandler CreateTables
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				createTablesHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
			{
				createTablesHandler -= value;
			}
		}
		/// <summary>
		/// tablesCreated becomes true only when at least one subscriber exists and the call
		/// returns. A subscriber's exception escapes before the flag is set, and callers catch it
		/// and reset the flag.
		/// </summary>
		protected void createTables(TablesEventArgs e)
		{
			if(createTablesHandler != null)
			{
				createTablesHandler(this, e);
				tablesCreated = true;
			}
		}
		public event TablesEventHandler RefreshTables
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				refreshTablesHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
			{
				refreshTablesHandler -= value;
			}
		}
		/// <summary>
		/// Called from the refresh thread, so subscribers run on that thread and not on the UI
		/// thread.
		/// </summary>
		protected void refreshTables(TablesEventArgs e)
		{
			if(refreshTablesHandler != null)
			{
				refreshTablesHandler(this, e);
			}
		}
		public event SettingsEventHandler SettingFileChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				settingFileChangedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
			{
				settingFileChangedHandler -= value;
			}
		}
		/// <summary>
		/// Raised after a file is opened and after each save, carrying the current configuration
		/// path.
		/// </summary>
		protected void settingsFileChanged(SettingsEventArgs e)
		{
			if(settingFileChangedHandler != null)
			{
				settingFileChangedHandler(this, e);
			}
		}

		#endregion events

		#region Initialise TreeView methods

		/// <summary>
		/// Hands the work to sendMessages on a thread-pool thread through delegate BeginInvoke and
		/// returns at once. The outcome is reported only in log lines and, when notify is set, in a
		/// message box shown from that thread. A null table does nothing.
		/// </summary>
		public void SendMessages(System.Array table, bool notify)
		{
			if(table != null)
			{
				SendMessagesDelegate mtd = new SendMessagesDelegate(sendMessages);
				mtd.BeginInvoke(table, notify, null, null);
			}
		}

		/// <summary>
		/// Starts monitors before sessions; Stop uses the same order.
		/// </summary>
		public void Start()
		{
			startAllActiveMonitors();
			startAllActiveSessions();
		}

		public void Stop()
		{
			stopAllActiveMonitors();
			stopAllActiveSessions();
		}
		
		/// <summary>
		/// Enables menu items from the selected node's tag and, for sessions and monitors, from its
		/// executor's state; it runs before each menu pops up and after each selection. A node with
		/// no executor, or one that is stopped or only created, allows Delete and Start. Any
		/// running state allows only Stop.
		/// </summary>
		private void setupContextMenus()
		{
			statusBarMain.Text = string.Empty;
			System.Windows.Forms.TreeNode selectedNode = treeViewMain.SelectedNode;
			if(selectedNode != null)
			{
				string name = selectedNode.Text;
				TreeTag tag = (TreeTag)selectedNode.Tag;
				switch(tag)
				{
					case TreeTag.Session:
						this.treeViewMain.ContextMenu = contextMenu1;
						SessionExecutor sExec = (SessionExecutor)sessionStatus[name];
						if(sExec == null)
						{
							enableControlMenu(false, false, false, false);
							enableEditMenu(false, true, false);
							return;
						}
						switch(sExec.State)
						{
							case SessionExecutor.SessionStatus.STOPPED:
								enableControlMenu(false, false, true, false);
								enableEditMenu(false, true, false);
								return;
							case SessionExecutor.SessionStatus.STOPPING:
								enableControlMenu(false, false, false, true);
								enableEditMenu(false, false, false);
								return;
							case SessionExecutor.SessionStatus.STARTING:
								enableControlMenu(false, false, false, true);
								enableEditMenu(false, false, false);
								return;
							case SessionExecutor.SessionStatus.STARTED:
								enableControlMenu(false, false, false, true);
								enableEditMenu(false, false, false);
								return;
							case SessionExecutor.SessionStatus.LOGGED_OFF:
								enableControlMenu(false, false, false, true);
								enableEditMenu(false, false, false);
								return;
							// LOGGING_OFF leaves the inner switch and returns, so the items keep
							// whatever state they had before.
							case SessionExecutor.SessionStatus.LOGGING_OFF:
								break;
							case SessionExecutor.SessionStatus.LOGGED_ON:
								enableControlMenu(false, false, false, true);
								enableEditMenu(false, false, false);
								return;
							case SessionExecutor.SessionStatus.CREATED:
								enableControlMenu(false, false, true, false);
								enableEditMenu(false, true, false);
								return;
						}
						return;
	
					case TreeTag.Monitor:
						this.treeViewMain.ContextMenu = contextMenu1;
						MonitorExecutor mExec = (MonitorExecutor)monitorStatus[name];
						if(mExec == null)
						{
							enableControlMenu(false, false, false, false);
							enableEditMenu(false, true, false);
							return;
						}
						switch(mExec.State)
						{
							case MonitorExecutor.MonitorStatus.STOPPED:
								enableControlMenu(false, false, true, false);
								enableEditMenu(false, true, false);
								return;
							case MonitorExecutor.MonitorStatus.STOPPING:
								enableControlMenu(false, false, false, true);
								enableEditMenu(false, false, false);
								return;
							case MonitorExecutor.MonitorStatus.STARTING:
								enableControlMenu(false, false, false, true);
								enableEditMenu(false, false, false);
								return;
							case MonitorExecutor.MonitorStatus.STARTED:
								enableControlMenu(false, false, false, true);
								enableEditMenu(false, false, false);
								return;
						}
						return;
	
					// The roots allow Create and Start All; Stop All is enabled only while
					// something is active.
					case TreeTag.SessionsRoot:
						this.treeViewMain.ContextMenu = contextMenu1;
						if(HasActiveSessions || HasActiveMonitors)
							enableControlMenu(true, true, false, false);
						else
							enableControlMenu(true, false, false, false);
						enableEditMenu(true, false, false);
						return;
	
					case TreeTag.MonitorsRoot:
						this.treeViewMain.ContextMenu = contextMenu1;
						if(HasActiveMonitors || HasActiveMonitors)
							enableControlMenu(true, true, false, false);
						else
							enableControlMenu(true, false, false, false);
						enableEditMenu(true, false, false);
						return;
	
					// On the Log node the context menu moves to the message list and only Copy is
					// enabled.
					case TreeTag.Log:
						if(logMessageView != null && logMessageView.SelectedItems != null)
						{
							this.logMessageView.ContextMenu = contextMenu1;
							enableControlMenu(false, false, false, false);
							enableEditMenu(false, false, true);
							return;
						}
						break;
	
					// Root and General nodes: Start All and Stop All act on both lists, and the
					// tree gets no context menu.
					default:
						if(HasActiveSessions || HasActiveMonitors)
							enableControlMenu(true, true, false, false);
						else
							enableControlMenu(true, false, false, false);
						enableEditMenu(false, false, false);
						this.treeViewMain.ContextMenu = null;
						return;
				}
			}
		}

		#endregion 

		#region Private methods

		#region Menu events

		private void enableEditMenu(bool create, bool delete, bool copy)
		{
			menuEditCreate.Enabled = create;
			menuEditDelete.Enabled = delete;
			menuEditCopy.Enabled = copy;
		}

		private void enableControlMenu(bool startAll, bool stopAll, bool start, bool stop)
		{
			menuControlStartAll.Enabled = startAll;
			menuControlStopAll.Enabled = stopAll;
			menuControlStartSession.Enabled = start;
			menuControlStopSession.Enabled = stop;
		}

		private void menuFileNew_Click(object sender, System.EventArgs e)
		{
			newFile();
		}

		private void menuFileOpen_Click(object sender, System.EventArgs e)
		{
			openFile();
		}

		/// <summary>
		/// closeFile throws when the user cancels the save prompt; the message goes to the status
		/// bar and the document stays open.
		/// </summary>
		private void menuFileClose_Click(object sender, System.EventArgs e)
		{
			try
			{
				closeFile(false);
			}
			catch(Exception err)
			{
				statusBarMain .Text = "Close failed: " + err.Message;
			}
		}

		private void menuFileSave_Click(object sender, System.EventArgs e)
		{
			saveXmlDocument();
		}

		private void menuFileSaveAs_Click(object sender, System.EventArgs e)
		{
			saveXmlDocument(false);
		}

		private void menuFileExit_Click(object sender, System.EventArgs e)
		{
			try
			{
				closeFile(true);
			}
			catch(Exception err)
			{
				statusBarMain .Text = "Close failed: " + err.Message;
			}
		}

		private void menuEditCreate_Click(object sender, System.EventArgs e)
		{
			// Assumes a selected node, which holds because the items are enabled only from
			// setupContextMenus. Create acts only on the Sessions and Monitors roots.
			TreeTag tag = (TreeTag)treeViewMain.SelectedNode.Tag;
			switch(tag)
			{
				case TreeTag.SessionsRoot:
					createSessionTreeNode();
					return;
				case TreeTag.Session:
					break;
				case TreeTag.MonitorsRoot:
					createMonitorTreeNode();
					break;
				default:
					return;
			}
		}

		private void menuEditDelete_Click(object sender, System.EventArgs e)
		{
			// Delete acts only on session and monitor nodes, each of which asks for confirmation
			// first.
			TreeTag tag = (TreeTag)treeViewMain.SelectedNode.Tag;
			switch(tag)
			{
				case TreeTag.Session:
					removeSession();
					return;
				case TreeTag.Monitor:
					removeMonitor();
					break;
				case TreeTag.MonitorsRoot:
					break;
				default:
					return;
			}
		}

		/// <summary>
		/// Joins the first four columns of each selected row with tabs, ending every row with a tab
		/// and CRLF. Any exception, such as a row with fewer than four subitems, leaves the
		/// clipboard unchanged. Passing true keeps the data on the clipboard after the application
		/// exits.
		/// </summary>
		private void menuEditCopy_Click(object sender, System.EventArgs e)
		{
			try
			{
				string logLine = string.Empty;
				foreach(ListViewItem li in logMessageView.SelectedItems)
				{
					logLine += li.Text + '\t' + li.SubItems[1].Text + '\t' + li.SubItems[2].Text + '\t' + li.SubItems[3].Text + '\t' + (char)0x0D + (char)0x0A;
				}
				if(!logLine.Equals(string.Empty))
				{
					Clipboard.SetDataObject(logLine, true);
				}
			}
			catch
			{
				return;
			}
		}

		/// <summary>
		/// On a root node only that list is started; from any other node, sessions start first and
		/// then monitors.
		/// </summary>
		private void menuControlStartAll_Click(object sender, System.EventArgs e)
		{
			TreeTag tag = (TreeTag)treeViewMain.SelectedNode.Tag;
			switch(tag)
			{
				case TreeTag.SessionsRoot:
					Logger.LogMessage( "menuControlStartAll_Click: start all sessions requested", Logger.LogType.Debug );
					startAllActiveSessions();
					return;

				case TreeTag.MonitorsRoot:
					Logger.LogMessage( "menuControlStartAll_Click: start all monitors requested", Logger.LogType.Debug );
					startAllActiveMonitors();
					return;

				default:
					Logger.LogMessage( "menuControlStartAll_Click: start all requested", Logger.LogType.Debug );
					startAllActiveSessions();
					startAllActiveMonitors();
					return;
			}
		}

		/// <summary>
		/// Mirrors Start All: a root node stops only its own list, and any other node stops
		/// sessions and then monitors.
		/// </summary>
		private void menuControlStopAll_Click(object sender, System.EventArgs e)
		{
			TreeTag tag = (TreeTag)treeViewMain.SelectedNode.Tag;
			switch(tag)
			{
				case TreeTag.SessionsRoot:
					Logger.LogMessage( "menuControlStopAll_Click: stop all sessions requested", Logger.LogType.Debug );
					stopAllActiveSessions();
					return;

				case TreeTag.MonitorsRoot:
					Logger.LogMessage( "menuControlStopAll_Click: stop all monitors requested", Logger.LogType.Debug );
					stopAllActiveMonitors();
					return;

				default:
					Logger.LogMessage("menuControlStopAll_Click: stop all requested", Logger.LogType.Debug );
					stopAllActiveSessions();
					stopAllActiveMonitors();
					return;
			}
		}

		/// <summary>
		/// Starts the single session or monitor named by the selected node's text.
		/// </summary>
		private void menuControlStartSession_Click(object sender, System.EventArgs e)
		{
			TreeTag tag = (TreeTag)treeViewMain.SelectedNode.Tag;
			switch(tag)
			{

				case TreeTag.Session:
					Logger.LogMessage( "menuControlStartSession_Click: start session" + treeViewMain.SelectedNode.Text + " requested", Logger.LogType.Debug );
					startSession(treeViewMain.SelectedNode.Text);
					return;

				case TreeTag.Monitor:
					Logger.LogMessage( "menuControlStartSession_Click: start monitor" + treeViewMain.SelectedNode.Text + " requested", Logger.LogType.Debug );
					startMonitor(treeViewMain.SelectedNode.Text);
					break;

				case TreeTag.MonitorsRoot:
					break;

				default:
					return;
			}
		}

		/// <summary>
		/// Stops the single session or monitor named by the selected node's text.
		/// </summary>
		private void menuControlStopSession_Click(object sender, System.EventArgs e)
		{
			TreeTag tag = (TreeTag)treeViewMain.SelectedNode.Tag;
			switch(tag)
			{
				case TreeTag.Session:
					Logger.LogMessage( "menuControlStopSession_Click: stop session" + treeViewMain.SelectedNode.Text + " requested", Logger.LogType.Debug );
					stopSession(treeViewMain.SelectedNode.Text);
					return;

				case TreeTag.Monitor:
					Logger.LogMessage( "menuControlStopSession_Click: stop monitor" + treeViewMain.SelectedNode.Text + " requested", Logger.LogType.Debug );
					stopMonitor(treeViewMain.SelectedNode.Text);
					break;

				case TreeTag.MonitorsRoot:
					break;

				default:
					return;
			}
		}

		private void menuControl_Popup(object sender, System.EventArgs e)
		{
			setupContextMenus();
		}

		private void menuEdit_Popup(object sender, System.EventArgs e)
		{
			setupContextMenus();
		}

		#endregion 

		#region TreeNode events

		/// <summary>
		/// Guards leaving the currently selected node. If its properties form has unapplied edits,
		/// the move is cancelled and the user picks Yes to apply, No to revert or Cancel to stay.
		/// The selection still does not move after Yes or No, so the user has to click again. A
		/// pending invalidPropertiesFlag also pins session and monitor nodes, and on the General
		/// node it triggers the prompt.
		/// </summary>
		private void treeViewMain_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			e.Cancel = false;
			statusBarMain.Text = string.Empty;
			TreeNode selectedNode = treeViewMain.SelectedNode;
			if(selectedNode != null)
			{
				string name = selectedNode.Text;
				TreeTag tag = (TreeTag)selectedNode.Tag;
				if(tag == TreeTag.Session)
				{
					if(sessionPropertiesForm.PropertiesChanged)
					{
						e.Cancel = true;
						DialogResult res = MessageBox.Show("Apply new properties? ", "Session Properies - Changed", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
						if(res == DialogResult.Yes)
						{
							applySessionProperties();
						}
						else if(res == DialogResult.No)
						{
							cancelSessionProperties();
						}
					}
					else if (invalidPropertiesFlag)
					{
						e.Cancel = true;
					}
				}
				else if(tag == TreeTag.Monitor)
				{
					if(monitorPropertiesForm.PropertiesChanged)
					{
						e.Cancel = true;
						DialogResult res = MessageBox.Show("Apply new properties? ", "Monitor Properies - Changed", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
						if(res == DialogResult.Yes)
						{
							applyMonitorProperties();
						}
						else if(res == DialogResult.No)
						{
							cancelMonitorProperties();
						}
					}
					else if (invalidPropertiesFlag)
					{
						e.Cancel = true;
					}
				}
				else if(tag == TreeTag.GeneralRoot)
				{
					if(generalPropertiesForm.PropertiesChanged || invalidPropertiesFlag)
					{
						e.Cancel = true;
						DialogResult res = MessageBox.Show("Apply new properties? ", "General Properies - Changed", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
						if(res == DialogResult.Yes)
						{
							applyGeneralProperties();
						}
						else if(res == DialogResult.No)
						{
							cancelGeneralProperties();
						}
					}
				}
				else if(tag == TreeTag.Root)
				{
					// The Root node edits the comment that is expected as the document's first
					// child. On Yes, that node is replaced by a new comment at the front and the
					// document is marked modified.
					XmlComment comment = (XmlComment)xmlDoc.FirstChild;
					if(!txtComment.Text.Equals(comment.Value))
					{
						e.Cancel = true;
						DialogResult res = MessageBox.Show("Change comment? ", "Configuration Comment - Changed", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
						if(res == DialogResult.Yes)
						{
							try
							{	
								xmlDoc.RemoveChild(comment);
								comment = xmlDoc.CreateComment(txtComment.Text);
								xmlDoc.PrependChild(comment);
								modified = true;
							}
							catch
							{
							}
						}
						else if(res == DialogResult.No)
						{
							txtComment.Text = comment.Value;
						}
					}
				}
			}
		}

		/// <summary>
		/// Shows the panel for the new node and then refreshes the menus. Any exception, including
		/// a null SelectedNode, is swallowed.
		/// </summary>
		private void treeViewMain_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			try
			{
				statusBarMain.Text = string.Empty;
				switch( (TreeTag)treeViewMain.SelectedNode.Tag)
				{
					case TreeTag.Root:
						editComment();
						break;
					case TreeTag.GeneralRoot:
						selectGeneralProperties();
						break;
					case TreeTag.SessionsRoot:
						selectSessionStatus();
						break;
					case TreeTag.MonitorsRoot:
						selectMonitorStatus();
						break;
					case TreeTag.Session:
						selectSessionProperties(treeViewMain.SelectedNode.Text);
						break;
					case TreeTag.Monitor:
						selectMonitorProperties(treeViewMain.SelectedNode.Text);
						break;
					case TreeTag.Log:
						selectLog();
						break;
				}
				setupContextMenus();
			}
			catch
			{
				return;
			}
		}

		/// <summary>
		/// A right click selects the node under the cursor, so the context menu that follows acts
		/// on that node. Control.MousePosition is in screen coordinates and is converted to tree
		/// coordinates first.
		/// </summary>
		private void treeViewMain_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				TreeNode tv = treeViewMain.GetNodeAt(treeViewMain.PointToClient(Control.MousePosition));
				if (tv != null)
				{
					treeViewMain.SelectedNode = tv;
				}
			}
			setupContextMenus();
		}

		#endregion TreeNode events

		#region Properies panels events 

		private void sessionPropertiesForm_btnApply_Click(object sender, System.EventArgs e)
		{
			applySessionProperties();
		}
		
		private void sessionPropertiesForm_btnCancel_Click(object sender, System.EventArgs e)
		{
			cancelSessionProperties();
		}

		/// <summary>
		/// Lets subscribers compute LogonTags through the SetLogonTags event, shows the result in
		/// the text box, and restores the property. The new value lives only in the text box until
		/// the form's properties are stored on Apply.
		/// </summary>
		private void sessionPropertiesForm_btnBrowse2_Click(object sender, System.EventArgs e)
		{
			SessionProperties sProps = sessionPropertiesForm.Properties;
			string tempTags = sProps.LogonTags;
			SessionPropertiesEventArgs spea = new SessionPropertiesEventArgs(sProps, ParameterElement.ParameterName.LogonTags);
			setLogonTags(spea);
			sessionPropertiesForm.txtLogOnTags.Text = sProps.LogonTags;
			sProps.LogonTags = tempTags;
		}
		/// <summary>
		/// Same pattern as the logon button, for LogoutTags.
		/// </summary>
		private void sessionPropertiesForm_btnLogoutTagsRng_Click(object sender, System.EventArgs e)
		{
			SessionProperties sProps = sessionPropertiesForm.Properties;
			string tempTags = sProps.LogoutTags;
			SessionPropertiesEventArgs spea = new SessionPropertiesEventArgs(sProps, ParameterElement.ParameterName.LogoutTags);
			setLogoutTags(spea);
			sessionPropertiesForm.txtLogoutTags.Text = sProps.LogoutTags;
			sProps.LogoutTags = tempTags;
		}

		/// <summary>
		/// Same pattern, for TestRequestTags.
		/// </summary>
		private void sessionPropertiesForm_btnTestRequestTagsRng_Click(object sender, System.EventArgs e)
		{
			SessionProperties sProps = sessionPropertiesForm.Properties;
			string tempTags = sProps.TestRequestTags;
			SessionPropertiesEventArgs spea = new SessionPropertiesEventArgs(sProps, ParameterElement.ParameterName.TestRequestTags);
			setTestRequestTags(spea);
			sessionPropertiesForm.txtTestRequestTags.Text = sProps.TestRequestTags;
			sProps.TestRequestTags = tempTags;
		}

		/// <summary>
		/// Same pattern, for HeartbeatTags.
		/// </summary>
		private void sessionPropertiesForm_btnHeartbeatTagsRng_Click(object sender, System.EventArgs e)
		{
			SessionProperties sProps = sessionPropertiesForm.Properties;
			string tempTags = sProps.HeartbeatTags;
			SessionPropertiesEventArgs spea = new SessionPropertiesEventArgs(sProps, ParameterElement.ParameterName.HeartbeatTags);
			setHeartbeatTags(spea);
			sessionPropertiesForm.txtHeartbeatTags.Text = sProps.HeartbeatTags;
			sProps.HeartbeatTags = tempTags;
		}

		/// <summary>
		/// Same pattern, for ResendRequestTags.
		/// </summary>
		private void sessionPropertiesForm_btnResendRequestTagsRng_Click(object sender, System.EventArgs e)
		{
			SessionProperties sProps = sessionPropertiesForm.Properties;
			string tempTags = sProps.ResendRequestTags;
			SessionPropertiesEventArgs spea = new SessionPropertiesEventArgs(sProps, ParameterElement.ParameterName.ResendRequestTags);
			setResendRequestTags(spea);
			sessionPropertiesForm.txtResendRequestTags.Text = sProps.ResendRequestTags;
			sProps.ResendRequestTags = tempTags;
		}
			
		/// <summary>
		/// Same pattern, for SequenceResetTags.
		/// </summary>
		private void sessionPropertiesForm_btnSequenceResetTagsRng_Click(object sender, System.EventArgs e)
		{
			SessionProperties sProps = sessionPropertiesForm.Properties;
			string tempTags = sProps.SequenceResetTags;
			SessionPropertiesEventArgs spea = new SessionPropertiesEventArgs(sProps, ParameterElement.ParameterName.SequenceResetTags);
			setSequenceResetTags(spea);
			sessionPropertiesForm.txtSequenceResetTags.Text = sProps.SequenceResetTags;
			sProps.SequenceResetTags = tempTags;
		}

		/// <summary>
		/// Same pattern, for RejectTags.
		/// </summary>
		private void sessionPropertiesForm_btnRejectTagsRng_Click(object sender, System.EventArgs e)
		{
			SessionProperties sProps = sessionPropertiesForm.Properties;
			string tempTags = sProps.RejectTags;
			SessionPropertiesEventArgs spea = new SessionPropertiesEventArgs(sProps, ParameterElement.ParameterName.RejectTags);
			setRejectTags(spea);
			sessionPropertiesForm.txtRejectTags.Text = sProps.RejectTags;
			sProps.RejectTags = tempTags;
		}

		private void generalPropertiesForm_btnApply_Click(object sender, System.EventArgs e)
		{
			applyGeneralProperties();
		}
		
		private void generalPropertiesForm_btnCancel_Click(object sender, System.EventArgs e)
		{
			cancelGeneralProperties();
		}

		private void monitorPropertiesForm_btnApply_Click(object sender, System.EventArgs e)
		{
			applyMonitorProperties();
		}
		
		private void monitorPropertiesForm_btnCancel_Click(object sender, System.EventArgs e)
		{
			cancelMonitorProperties();
		}

		#endregion

		#region Form Events

		/// <summary>
		/// Cancels the close while anything is still open or running: active sessions or monitors,
		/// unsaved changes, loaded executors, a live refresh thread or an open document. In those
		/// cases it starts closeFile(true), whose background CloseAll clears everything and calls
		/// CloseForm. That second Close reaches the final branch, which marks the form closed and
		/// lets it go.
		/// </summary>
		private void SessionManagerForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				if(HasActiveSessions)
				{
					e.Cancel = true;
					closeFile(true);
				}
				else if(HasActiveMonitors)
				{
					e.Cancel = true;
					closeFile(true);
				}
				else
				{
					if(modified)
					{
						e.Cancel = true;
						closeFile(true);
					}
					else
					{
						if(sessionStatus.Count > 0)
						{
							e.Cancel = true;
							closeFile(true);
						}
						else
						{
							if(monitorStatus.Count > 0)
							{
								e.Cancel = true;
								closeFile(true);
							}
							else
							{
								if( refreshThread != null)
								{
									if(refreshThread.IsAlive)
									{
										e.Cancel = true;
										closeFile(true);
									}
								}
								else if(xmlDoc != null)
								{
									e.Cancel = true;
									closeFile(true);
								}
								else
								{
									isClosed = true;
									e.Cancel = false;
								}
							}
						}
					}
				}
			}
			catch(Exception err)
			{
				// A failure, such as the user cancelling the save prompt, keeps the window open.
				e.Cancel = true;
				statusBarMain.Text = "Close failed: "  + err.Message;
			}
		}

		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
			setupContextMenus();
		}
		#endregion

		#region Document methods

		/// <summary>
		/// If a document is open and the user agrees, closes it and pumps messages until CloseAll
		/// finishes. CloseAll clears xmlDoc through Invoke on this UI thread, so without DoEvents
		/// the wait would never end.
		/// </summary>
		private void newFile()
		{
			try
			{	
				if(xmlDoc != null)
				{	
					System.Windows.Forms.DialogResult res = System.Windows.Forms.MessageBox.Show("File already open. Close file? ", "FIX Session Manager - New File", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
					if( res == System.Windows.Forms.DialogResult.Yes)
					{	
						closeFile(false);
						while (xmlDoc != null && closeResult != null && !closeResult.IsCompleted){ System.Windows.Forms.Application.DoEvents(); System.Threading.Thread.Sleep(10); }
					}
					else
						throw new Exception("operation canceled");
				}

				// Builds the skeleton document: a comment, then a configuration element holding
				// general, sessions and monitors. InitialiseTreeViewMain(true) then skips the file
				// store, dictionary and workbook existence checks.
				if(xmlDoc == null)
				{
					xmlDoc = xmlImp.CreateDocument();	
					XmlComment cNode = xmlDoc.CreateComment("FIX Configuration file");
					xmlDoc.AppendChild(cNode);
					XmlNode root = xmlDoc.CreateElement("configuration");
					XmlNode confRoot = xmlDoc.AppendChild(root);
					XmlNode gNode = xmlDoc.CreateElement("general");
					generalRoot = confRoot.AppendChild(gNode);
					XmlNode sNode = xmlDoc.CreateElement("sessions");
					sessionsRoot = confRoot.AppendChild(sNode);
					XmlNode mNode = xmlDoc.CreateElement("monitors");
					monitorsRoot = confRoot.AppendChild(mNode);
					menuFileClose.Enabled = true;
					menuFileSave.Enabled = true;
					menuFileSaveAs.Enabled = true;
					statusBarMain.Text = string.Empty;
					InitialiseTreeViewMain(true);
				}
				else
				{
					// Reached when the close finished but xmlDoc was not cleared, for example
					// because clearConfiguration failed.
					throw new Exception("File still in use");
				}
			}
			catch(Exception err)
			{
				statusBarMain.Text = "New failed: "  + err.Message;
			}
		}

		/// <summary>
		/// Asks to close any open document the same way newFile does, then lets the user pick an
		/// XML file.
		/// </summary>
		private void openFile()
		{		
			try
			{	
				if(xmlDoc != null)
				{
					System.Windows.Forms.DialogResult res = System.Windows.Forms.MessageBox.Show("File already open. Close file? ", "FIX Session Manager - Open File", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
					if( res == System.Windows.Forms.DialogResult.Yes)
					{	
						closeFile(false);
						while (xmlDoc != null && closeResult != null && !closeResult.IsCompleted){ System.Windows.Forms.Application.DoEvents(); System.Threading.Thread.Sleep(10); }
					}
					else
						throw new Exception("operation canceled");
				}

				if(xmlDoc == null)
				{
					openFileDialog1.Filter = "XML files (*.xml)|*.xml";
					if( openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					{
						configFilename = openFileDialog1.FileName;
						openFile(configFilename);
					}
				}
			}
			catch (Exception err)
			{
				statusBarMain.Text = "Open failed: "  + err.Message;
			}
		}

		/// <summary>
		/// The parameter hides the field of the same name, but every caller has already stored the
		/// same path in the field, which the SettingsEventArgs below reads. xmlDoc is replaced
		/// before parsing, so a parse error leaves a new empty document assigned.
		/// </summary>
		private void openFile(string configFilename)
		{
			try
			{	
				statusBarMain.Text = "Loading...";
				FileStream aFile = new FileStream(configFilename, FileMode.Open, FileAccess.Read);
				StreamReader aReader = new StreamReader(aFile);
				xmlDoc = xmlImp.CreateDocument();
				try
				{
					xmlDoc.LoadXml(aReader.ReadToEnd());
				}
				finally
				{
					aReader.Close();
				}
	
				this.Text = "FIX Session Manager - " + configFilename;
				menuFileClose.Enabled = true;
				menuFileSave.Enabled = true;
				menuFileSaveAs.Enabled = true;
				statusBarMain.Text = string.Empty;
				InitialiseTreeViewMain(false);
				SettingsEventArgs sea = new SettingsEventArgs(this.configFilename);
				settingsFileChanged(sea);
				// Offers to start everything only when a CreateTables subscriber built the tables
				// during loading.
				if(tablesCreated)
				{
					System.Windows.Forms.DialogResult res = System.Windows.Forms.MessageBox.Show("Do you want to start all sessions and monitors? ", "FIX Session Manager - Start All", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
					if( res == System.Windows.Forms.DialogResult.Yes)
					{
						startAllActiveMonitors();
						startAllActiveSessions();
					}
				}
			}	
			catch (Exception err)
			{
				statusBarMain.Text = "Open failed: "  + err.Message;
			}
		}

		/// <summary>
		/// Rebuilds the tree and all executors from xmlDoc. For an existing file it first asks for
		/// a file store folder, data dictionary or workbook whose path does not exist, writes the
		/// choice into the general properties and marks the document modified. Refusing any dialog
		/// throws, which clears the whole configuration. Only when validation passes are the
		/// logger, dictionary, tables, sessions and monitors set up.
		/// </summary>
		private void InitialiseTreeViewMain(bool newFile)
		{
			try
			{
				treeViewMain.BeginUpdate();
				treeViewMain.Nodes.Clear();
				rootTreeNode = treeViewMain.Nodes.Add("Configuration");
				rootTreeNode.Tag = TreeTag.Root;
				generalTreeNode = rootTreeNode.Nodes.Add("General");
				generalTreeNode.Tag = TreeTag.GeneralRoot;
				sessionsTreeNode = rootTreeNode.Nodes.Add("Sessions");
				sessionsTreeNode.Tag = TreeTag.SessionsRoot;
				monitorsTreeNode = rootTreeNode.Nodes.Add("Monitors");
				monitorsTreeNode.Tag = TreeTag.MonitorsRoot;

				// When several general elements exist, the last one wins.
				XmlNodeList genNodeList = xmlDoc.GetElementsByTagName("general");
				foreach (XmlNode node in genNodeList)
				{
					generalRoot = node;
				}

				GeneralProperties props = new GeneralProperties(generalRoot);
				if(!newFile)
				{
					if(!Directory.Exists(props.FileStore))
					{
						modified = true;
						folderBrowserDialog1.Description = "Please choose a folder for the file store";
						if( folderBrowserDialog1.ShowDialog() == DialogResult.OK)
						{
							props.FileStore = folderBrowserDialog1.SelectedPath;
						}
						else
						{
							throw new Exception("No File Store specified");
						}
					}
		
					if(!File.Exists(props.DataDictionary))
					{
						modified = true;
						openFileDialog1.Title =  "Please select a valid Data Dictionary";
						openFileDialog1.Filter = "XML files (*.xml)|*.xml";
						if( openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
						{
							props.DataDictionary = openFileDialog1.FileName;
						}
						else
						{
							throw new Exception("No Data Dictionary specified");
						}
					}

					if(!File.Exists(props.Workbook))
					{
						modified = true;
						openFileDialog1.Title =  "Please select a workbook";
						openFileDialog1.Filter = "Excel files (*.xls)|*.xls";
						if( openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
						{
							props.Workbook = openFileDialog1.FileName;
						}
						else
						{
							throw new Exception("No Workbook specified");
						}
					}
				}

				generalPropertiesForm.SetGeneralProperties(props);
				try
				{
					generalPropertiesForm.validateGeneralProperties();
				}
				catch
				{
					invalidPropertiesFlag = true;
				}

				// The Log node is added at the top level, beside Configuration rather than under
				// it.
				logTreeNode = treeViewMain.Nodes.Add("Log");
				logTreeNode.Tag = TreeTag.Log;

				if(!invalidPropertiesFlag)
				{	
					// The log viewer and its two list views are read from static Logger members
					// after a Logger is created for the file store. Their selection and mouse
					// handlers attach here.
					Logger logger = new Logger(props.FileStore, "XLFiX", 10000000);
					logForm = Logger.LogViewer;
					Logger.LoggingLevel = props.LoggingLevel;
					logListView = Logger.LogListView;
					logListView.SelectedIndexChanged += new EventHandler(logListView_SelectedIndexChanged);
					logMessageView = Logger.MessageListView;
					logMessageView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.logMessageView_MouseDown);

					// The general dictionary is loaded once, and the message tables are built
					// against it.
					fds.addDictionary(props.DataDictionary);
					msgTables = new Tables(fds.getDictionary(props.DataDictionary));

					// Sessions are loaded before monitors. Their loader also replays the log file
					// into msgTables and raises CreateTables.
					XmlNodeList sNodeList = xmlDoc.GetElementsByTagName("sessions");
					foreach (XmlNode node in sNodeList)
					{
						sessionsRoot = node;
						InitialiseSessionTreeNodes(sessionsTreeNode, node);
					}

					XmlNodeList mNodeList = xmlDoc.GetElementsByTagName("monitors");
					foreach (XmlNode node in mNodeList)
					{
						monitorsRoot = node;
						InitialiseMonitorTreeNodes(monitorsTreeNode, node);
					}
				}
			}
			catch(Exception err)
			{
				// Any failure above discards the document and all executors. The following lines
				// still end the tree update and try to dock the panels.
				clearConfiguration();
				statusBarMain.Text = "Loading configuration failed: "  + err.Message;
			}
			this.treeViewMain.EndUpdate();
			// Docks each status panel and the log once so the child forms get parented. A null
			// logForm, which occurs when properties were invalid, makes selectLog fail quietly.
			try
			{
				selectSessionStatus();
				selectMonitorStatus();
				selectLog();
			}
			catch
			{
			}
			// Ends on the General node so its properties are shown first.
			treeViewMain.SelectedNode = generalTreeNode;
		}


		/// <summary>
		/// For each session element it creates an executor, subscribes to its state changes,
		/// registers it by name, and adds a tree node (icon 2) and a status row. Hashtable.Add
		/// throws on a duplicate name, and the outer catch then stops loading the remaining
		/// sessions. The local named sessionStatus hides the field, so the field is reached through
		/// this.
		/// </summary>
		private void InitialiseSessionTreeNodes(TreeNode tn, XmlNode node)
		{
			try
			{
				XmlNodeList list = node.SelectNodes("session");
				foreach (XmlNode node1 in list)
				{
					SessionExecutor sessionStatus = new SessionExecutor(fixEvents, logEvents);
					sessionStatus.StateChanged += new SessionEventHandler(updateSessionStatus);
					SessionElement sessionElement = new SessionElement(node1);
					SessionProperties sessionProperties = new SessionProperties(sessionElement, fds);
					string name = sessionProperties.Name;
					this.sessionStatus.Add(name, sessionStatus);
					sessionStatus.Properties = sessionProperties;

					TreeNode node2 = tn.Nodes.Add(name);
					node2.ImageIndex = 2;
					node2.SelectedImageIndex = 2;
					node2.Tag = TreeTag.Session;

					ListViewItem lvItem = sessionsForm.SessionsListView.Items.Add(name);
					lvItem.SubItems.Add(sessionStatus.State.ToString());
					lvItem.SubItems.Add(DateTime.Now.ToString("yyyyMMdd-HH:mm:ss"));
					lvItem.ForeColor = sessionStatus.StateColor;
				}	
				// get log file if it exists
				try
				{
					// With a file store of store, the replayed file is store/log/XLFiX.log, using
					// the platform separator. If it is missing, the open throws into the empty
					// catch and CreateTables is not raised.
					string logFile = getGeneralProperties().FileStore + System.IO.Path.DirectorySeparatorChar
						+ "log" + System.IO.Path.DirectorySeparatorChar + "XLFiX.log";
					
					Logger.LogMessage("recovering messages from log", Logger.LogType.FIX);
					loadMessagesFromFile(logFile);
					// Counts what was queued in the AllMessages table during replay.
					int msgs = msgTables.GetTable("AllMessages").QueueCount;
					Logger.LogMessage(msgs.ToString() +" messages recovered from log", Logger.LogType.FIX);

					try
					{
						TablesEventArgs tea = new TablesEventArgs(getGeneralProperties(), msgTables);
						createTables(tea);
					}
					catch(Exception err)
					{
						tablesCreated = false;
						MessageBox.Show("Failed to create tables: " + err.Message, "FIX Session Manage", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
				catch
				{
				}
			}
			catch(Exception err)
			{
				statusBarMain.Text = "Initialisation failed to complete: "  + err.Message;
			}
		}

		/// <summary>
		/// Same as the session loader, but reads the session elements under the monitors node, uses
		/// icon 7, and neither replays the log nor raises CreateTables. MonitorExecutor needs
		/// msgTables, which InitialiseTreeViewMain creates before calling this.
		/// </summary>
		private void InitialiseMonitorTreeNodes(TreeNode tn, XmlNode node)
		{
			try
			{
				XmlNodeList list = node.SelectNodes("session");
				foreach (XmlNode node1 in list)
				{
					MonitorExecutor monitorStatus = new MonitorExecutor(msgTables, fds);
					monitorStatus.StateChanged += new MonitorEventHandler(updateMonitorStatus);
					SessionElement sessionElement = new SessionElement(node1);
					SessionProperties sessionProperties = new SessionProperties(sessionElement, fds);
					string name = sessionProperties.Name;
					this.monitorStatus.Add(name, monitorStatus);
					monitorStatus.Properties = sessionProperties;

					TreeNode node2 = tn.Nodes.Add(name);
					node2.ImageIndex = 7;
					node2.SelectedImageIndex = 7;
					node2.Tag = TreeTag.Monitor;

					ListViewItem lvItem = monitorsForm.SessionsListView.Items.Add(name);
					lvItem.SubItems.Add(monitorStatus.State.ToString());
					lvItem.SubItems.Add(DateTime.Now.ToString("yyyyMMdd-HH:mm:ss"));
					lvItem.ForeColor = monitorStatus.StateColor;
				}	
			}
			catch(Exception err)
			{
				statusBarMain.Text = "View update failed: "  + err.Message;
			}
		}

		/// <summary>
		/// Falls back to the Save As dialog when no file name has been set yet.
		/// </summary>
		private void saveXmlDocument()
		{
			try
			{
				if(configFilename != null)
				{
					xmlDoc.Save(configFilename);
				}
				else
				{
					saveXmlDocument(false);
				}
				modified = false;
				SettingsEventArgs sea = new SettingsEventArgs(configFilename);
				settingsFileChanged(sea);
			}
			catch (Exception err)
			{
				statusBarMain.Text = "Save failed: "  + err.Message;
			}
		}

		/// <summary>
		/// The menu passes false, so an existing file is overwritten without confirmation.
		/// </summary>
		private void saveXmlDocument(bool overwritePrompt)
		{
			try
			{
				saveFileDialog1.Filter = "XML files (*.xml)|*.xml";
				saveFileDialog1.RestoreDirectory = true;
				saveFileDialog1.OverwritePrompt = overwritePrompt;
				if(saveFileDialog1.ShowDialog() == DialogResult.OK)
				{
					configFilename = saveFileDialog1.FileName;
					this.Text = "FIX Session Manager - " + configFilename;
					xmlDoc.Save(configFilename);
					modified = false;
					SettingsEventArgs sea = new SettingsEventArgs(configFilename);
					settingsFileChanged(sea);
				}
			}
			catch (Exception err)
			{
				statusBarMain.Text = "Save failed: "  + err.Message;
			}
		}

		/// <summary>
		/// Selecting the Sessions node first runs BeforeSelect on the current node, so unapplied
		/// edits are offered for saving before anything closes. When exiting, the save prompt has
		/// only Yes and No; a plain close adds Cancel, which throws and leaves the document open.
		/// </summary>
		private void closeFile(bool exitApp)
		{
			if(xmlDoc != null)
			{
				treeViewMain.SelectedNode = sessionsTreeNode;

				if(modified)
				{
					MessageBoxButtons buttons;
					if(exitApp)
					{
						buttons = MessageBoxButtons.YesNo;
					}
					else
					{
						buttons = MessageBoxButtons.YesNoCancel;
					}
					DialogResult result = MessageBox.Show("Do you want to save the changes? ", "FIX Configuration File - Close", buttons, MessageBoxIcon.Question);
					if( result == DialogResult.Yes)
					{
						saveXmlDocument();
					}
					else if( result == DialogResult.Cancel)
					{
						throw new Exception("File save canceled");
					}
				}

				// Shutdown runs on a thread-pool thread so the window keeps pumping messages while
				// CloseAll waits for executors. CloseAll sends its UI work back through Invoke.
				CloseDelegate tbrd = new CloseDelegate(CloseAll);
				closeResult = tbrd.BeginInvoke(exitApp, null, null);
			}
			else
			{
				if(exitApp)
				{
					this.Close();
				}
			}
		}

		/// <summary>
		/// Stops monitors, polls once a second up to MAXCOUNT (10) times, and logs a timeout if any
		/// are still active; then does the same for sessions. In the worst case that is about 20
		/// seconds before the configuration is cleared on the UI thread and the log is closed. The
		/// form itself is closed only when exitApp is true.
		/// </summary>
		private void CloseAll(bool exitApp)
		{
			int count = 0;
			int MAXCOUNT = 10;

			if(HasActiveMonitors)
			{
				Logger.LogMessage( "CloseAll: stopping active monitors", Logger.LogType.Debug );
				stopAllActiveMonitors();
				while(HasActiveMonitors && count < MAXCOUNT)
				{
					count++;
					System.Threading.Thread.Sleep(1000);
				}
				if(HasActiveMonitors)
				{
					Logger.LogMessage( "CloseAll: timeout waiting for monitors to stop", Logger.LogType.Internal );
				}
			}

			count = 0;

			if(HasActiveSessions)
			{
				Logger.LogMessage( "CloseAll: stopping active sessions", Logger.LogType.Debug );
				stopAllActiveSessions();
				while(HasActiveSessions && count < MAXCOUNT)
				{
					count++;
					System.Threading.Thread.Sleep(1000);
				}
				if(HasActiveSessions)
				{
					Logger.LogMessage( "CloseAll: timeout waiting for sessions to stop", Logger.LogType.Internal );
				}
			}

			try
			{
				this.Invoke(new CloseFormDelegate(clearConfiguration));
			}
			catch(Exception err)
			{
				Logger.LogMessage( "CloseAll: clearing configuration failed: " + err.Message, Logger.LogType.Internal );
			}
			Logger.CloseLog();
			if(exitApp)
			{
				this.CloseForm();
			}
		}

		private void closeForm()
		{
			this.Close();
		}

		/// <summary>
		/// Must run on the UI thread, which is why CloseAll Invokes it. It resets every piece of
		/// per-document state so that newFile or openFile can start from nothing.
		/// </summary>
		private void clearConfiguration()
		{			
			configFilename = null;
			xmlDoc.RemoveAll();
			xmlDoc = null;
			treeViewMain.Nodes.Clear();
			this.Text = "FIX Session Manager";
			statusBarMain.Text = string.Empty;

			menuFileClose.Enabled = false;
			menuFileSave.Enabled = false;
			menuFileSaveAs.Enabled = false;
			enableControlMenu(false, false, false, false);
			enableEditMenu(false, false, false);

			panelMain.Controls.Clear();

			removeAllSessions();
			removeAllMonitors();
			sessionStatus.Clear();
			monitorStatus.Clear();

			// The refresh thread reads fds and msgTables, so it is joined before those are
			// cleared.
			exitRefresh();
			fds.removeAll();				       
			sessionsForm.SessionsListView.Items.Clear();
			monitorsForm.SessionsListView.Items.Clear();

			invalidPropertiesFlag = false;
			modified = false;
			msgTables = null;
			tablesCreated = false;
			// Stops the static HTTP server kept by SessionExecutor.
			SessionExecutor.stopHttpServer();

			Logger.CloseLog();

			// Forces a full collection and waits for pending finalizers before returning.
			GC.Collect();
			GC.WaitForPendingFinalizers();

		}
		#endregion

		#region properties panel methods

		/// <summary>
		/// Reloads the general properties from the XML each time, which overwrites any unapplied
		/// values in the form. Validation runs only while nothing is active.
		/// </summary>
		private void selectGeneralProperties()
		{
			try
			{
				GeneralProperties props = new GeneralProperties(generalRoot);
				generalPropertiesForm.SetGeneralProperties(props);
				if(HasActiveSessions || HasActiveMonitors)
				{
					generalPropertiesForm.EnableControls(true);
				}
				else
				{
					try
					{
						generalPropertiesForm.validateGeneralProperties();
					}
					catch
					{
						invalidPropertiesFlag = true;
						statusBarMain.Text = "Selected properties need to be changed";
					}
					generalPropertiesForm.EnableControls(false);
				}
				// The form is docked only if it is not already in the panel. A Form must have
				// TopLevel set to false before WinForms accepts it as a child control.
				if(!panelMain.Controls.Contains(generalPropertiesForm))
				{
					generalPropertiesForm.Visible = false;
					panelMain.Controls.Clear();
					generalPropertiesForm.TopLevel = false;
					panelMain.Controls.Add(generalPropertiesForm);
					generalPropertiesForm.Visible = true;
				}
			}
			catch
			{
				return;
			}
		}

		/// <summary>
		/// A session that is missing, or whose state is CREATED or lower in enum order, counts as
		/// not running: it is validated and gets EnableControls(false). HasActiveSessions uses the
		/// same boundary.
		/// </summary>
		private void selectSessionProperties(string name)
		{
			try
			{
				SessionExecutor sessionStatus = (SessionExecutor)this.sessionStatus[name];
				sessionPropertiesForm.SetSessionProperties(getSessionProperties(name));
				if(sessionStatus == null || sessionStatus.State <= SessionExecutor.SessionStatus.CREATED)
				{
					try
					{
						sessionPropertiesForm.validateSessionProperties();
					}
					catch
					{
						invalidPropertiesFlag = true;
						statusBarMain.Text = "Selected properties need to be changed";
					}
					sessionPropertiesForm.EnableControls(false);
				}
				else
				{
					sessionPropertiesForm.EnableControls(true);
				}
				if(!panelMain.Controls.Contains(sessionPropertiesForm))
				{
					sessionPropertiesForm.Visible = false;
					panelMain.Controls.Clear();
					sessionPropertiesForm.TopLevel = false;
					sessionPropertiesForm.Dock = DockStyle.Top;
					panelMain.Controls.Add(sessionPropertiesForm);
					sessionPropertiesForm.Visible = true;
				}
			}
			catch
			{
				statusBarMain.Text = "Failed to read session properties";
				return;
			}
		}

		/// <summary>
		/// Same as the session version, but a monitor counts as not running only in the STOPPED
		/// state.
		/// </summary>
		private void selectMonitorProperties(string name)
		{
			try
			{
				MonitorExecutor monitorStatus = (MonitorExecutor)this.monitorStatus[name];
				monitorPropertiesForm.SetSessionProperties(getMonitorProperties(name));
				if(monitorStatus == null || monitorStatus.State == MonitorExecutor.MonitorStatus.STOPPED)
				{
					try
					{
						monitorPropertiesForm.validateSessionProperties();
					}
					catch
					{
						invalidPropertiesFlag = true;
						statusBarMain.Text = "Selected properties need to be changed";
					}
					monitorPropertiesForm.EnableControls(false);
				}
				else
				{
					monitorPropertiesForm.EnableControls(true);
				}
				if(!panelMain.Controls.Contains(monitorPropertiesForm))
				{
					monitorPropertiesForm.Visible = false;
					panelMain.Controls.Clear();
					monitorPropertiesForm.TopLevel = false;
					monitorPropertiesForm.Dock = DockStyle.Top;
					panelMain.Controls.Add(monitorPropertiesForm);
					monitorPropertiesForm.Visible = true;
				}
			}
			catch
			{
				statusBarMain.Text = "Failed to read monitor properties";
				return;
			}
		}

		/// <summary>
		/// Status lists fill the panel, whereas properties forms are docked to the top.
		/// </summary>
		private void selectSessionStatus()
		{
			try
			{
				if(!panelMain.Controls.Contains(sessionsForm))
				{
					panelMain.Visible = false;
					panelMain.Controls.Clear();
					sessionsForm.TopLevel = false;
					sessionsForm.Dock = DockStyle.Fill;
					panelMain.Controls.Add(sessionsForm);
					sessionsForm.Visible = true;
				}
			}
			catch
			{
			}
			this.panelMain.Visible = true;
		}

		private void selectMonitorStatus()
		{
			try
			{
				if(!panelMain.Controls.Contains(monitorsForm))
				{
					panelMain.Visible = false;
					panelMain.Controls.Clear();
					monitorsForm.TopLevel = false;
					monitorsForm.Dock = DockStyle.Fill;
					panelMain.Controls.Add(monitorsForm);
					monitorsForm.Visible = true;
				}
			}
			catch
			{
			}
			this.panelMain.Visible = true;
		}

		/// <summary>
		/// Docks the Logger's viewer form; it throws inside the try when no logger was created
		/// because properties were invalid.
		/// </summary>
		private void selectLog()
		{
			try
			{
				if(!panelMain.Controls.Contains(logForm))
				{
					panelMain.Visible = false;
					panelMain.Controls.Clear();
					logForm.TopLevel = false;
					logForm.Dock = DockStyle.Fill;
					panelMain.Controls.Add(logForm);
					logForm.Visible = true;
				}
			}
			catch
			{
			}
			this.panelMain.Visible = true;
		}

		#endregion properties panel

		#region configuration methods

		/// <summary>
		/// Builds a fresh GeneralProperties over the current general element, so it always reflects
		/// what is in the XML.
		/// </summary>
		private GeneralProperties getGeneralProperties()
		{
			GeneralProperties props = new GeneralProperties(generalRoot);
			return props;
		}

		/// <summary>
		/// Linear search of the Sessions node's children by exact text; returns null when no child
		/// matches.
		/// </summary>
		private TreeNode getSessionTreeNode(string name)
		{
			foreach(TreeNode tn in sessionsTreeNode.Nodes)
			{
				if(name.Equals(tn.Text))
				{
					return tn;
				}
			}
			return null;
		}

		private TreeNode getMonitorTreeNode(string name)
		{
			foreach(TreeNode tn in monitorsTreeNode.Nodes)
			{
				if(name.Equals(tn.Text))
				{
					return tn;
				}
			}
			return null;
		}

		/// <summary>
		/// When the form or the dictionary file on disk has changed, it stores the general
		/// properties, reloads the dictionary and builds new message tables. It then re-applies
		/// every session and monitor, which exits and recreates their executors. After that it
		/// recreates the logger, replays the log, raises CreateTables and marks the document
		/// modified. Otherwise it only validates. Any failure sets invalidPropertiesFlag.
		/// </summary>
		private void applyGeneralProperties()
		{
			try
			{
				GeneralProperties oldProps = getGeneralProperties();
				if(generalPropertiesForm.PropertiesChanged || fds.dictionaryHasChanged(oldProps.DataDictionary))
				{	
					DialogResult result;
					// Warns when the dictionary changes and a session's SpecialBeginString sorts
					// after the form's BeginString.
					if((generalPropertiesForm.DataDictionaryHasChanged || fds.dictionaryHasChanged(oldProps.DataDictionary)) && newerVersionExists(generalPropertiesForm.txtBeginString.Text))
					{
						result = MessageBox.Show("FIX version is older than some versions currently used in existing sessions. Continue? ", "General Properties - changing data dictionary", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
						if(result != DialogResult.Yes)
						{
							return;
						}
					}
					stopRefresh();
					Logger.CloseLog();
					panelMain.Visible = false;
					if(generalPropertiesForm.DataDictionaryHasChanged || fds.dictionaryHasChanged(oldProps.DataDictionary))
					{
						statusBarMain.Text = "Changing general dictionary...";
						generalPropertiesForm.storeGeneralProperties();
						oldProps = getGeneralProperties();

						if(fds.dictionaryHasChanged(oldProps.DataDictionary))
						{
							fds.reloadDictionary(oldProps.DataDictionary);
						}
						else
						{
							fds.addDictionary(oldProps.DataDictionary);
						}
					}
					else
					{
						generalPropertiesForm.storeGeneralProperties();
						oldProps = getGeneralProperties();
					}

					msgTables = new Tables( fds.getDictionary(oldProps.DataDictionary));

					statusBarMain.Text = "reloading sessions...";
					// The names are copied first because re-applying a session removes and re-adds
					// its tree node, which would break enumerating Nodes directly.
					ArrayList al = new ArrayList();
					al.Clear();

					treeViewMain.BeginUpdate();
					foreach(TreeNode tn in sessionsTreeNode.Nodes)
					{
						al.Add(tn.Text);
					}

					foreach(object o in al)
					{
						string name = (string)o;
						TreeNode tn = getSessionTreeNode(name);
						sessionPropertiesForm.SetSessionProperties(getSessionProperties(name));
						applySessionProperties(getSessionTreeNode(name), sessionPropertiesForm);
						
					}
					al.Clear();

					statusBarMain.Text = "reloading monitors...";

					foreach(TreeNode tn in monitorsTreeNode.Nodes)
					{
						al.Add(tn.Text);
					}

					foreach(object o in al)
					{
						string name = (string)o;
						TreeNode tn = getMonitorTreeNode(name);
						monitorPropertiesForm.SetSessionProperties(getMonitorProperties(name));
						applyMonitorProperties(getMonitorTreeNode(name), monitorPropertiesForm);
						
					}
					al.Clear();

					treeViewMain.SelectedNode = generalTreeNode;
					treeViewMain.EndUpdate();
					Logger logger = new Logger(oldProps.FileStore, "XLFiX", 10000000);
					logForm = Logger.LogViewer;
					logListView = Logger.LogListView;
					logListView.SelectedIndexChanged += new EventHandler(logListView_SelectedIndexChanged);
					logMessageView = Logger.MessageListView;
					logMessageView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.logMessageView_MouseDown);
					Logger.LoggingLevel = oldProps.LoggingLevel;

					string logFile = oldProps.FileStore + System.IO.Path.DirectorySeparatorChar + "log"
						+ System.IO.Path.DirectorySeparatorChar + "XLFiX.log";

					loadMessagesFromFile(logFile);
					Logger.LogMessage(msgTables.QueueCount.ToString() + " messages recovered from log", Logger.LogType.FIX);

					invalidPropertiesFlag = false;
					modified = true;
					statusBarMain.Text = "General properties have been changed";
					try
					{
						TablesEventArgs tea = new TablesEventArgs(generalPropertiesForm.Properties, msgTables);
						createTables(tea);
					}
					catch(Exception err)
					{
						tablesCreated = false;
						MessageBox.Show("Failed to create tables: " + err.Message, "FIX Session Manage",  MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
				else
				{
					generalPropertiesForm.validateGeneralProperties();
					invalidPropertiesFlag = false;
					statusBarMain.Text = "Original general properties have not changed";
				}
				panelMain.Visible = true;
			}
			catch(Exception err)
			{
				invalidPropertiesFlag = true;
				statusBarMain.Text = "Failed to Apply general properties: " + err.Message;
				panelMain.Visible = true;
			}
		}

		/// <summary>
		/// Compares strings, not version numbers. For example, "FIX.4.2" against "FIX.4.4" gives a
		/// negative result, so true is returned. Sessions without a SpecialBeginString are skipped.
		/// </summary>
		private bool newerVersionExists(string version)
		{
			XmlNodeList list = sessionsRoot.SelectNodes("session");
			foreach (XmlNode node in list)
			{
				SessionProperties sProps = new SessionProperties(new SessionElement(node), fds);
				if(sProps.SpecialBeginString != null)
				{
					int comp = string.Compare(version, sProps.SpecialBeginString);
					if(comp < 0)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Re-reads the stored values into the form. If even those fail validation, offers to close
		/// the whole configuration.
		/// </summary>
		private void cancelGeneralProperties()
		{
			try
			{
				generalPropertiesForm.retrieveGeneralProperties();
				generalPropertiesForm.validateGeneralProperties();
				invalidPropertiesFlag = false;
				statusBarMain.Text = "Original general properties have been restored";
			}
			catch
			{
				DialogResult res = MessageBox.Show("Close properties file? ", "General Properies - Cancel", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if(res == DialogResult.Yes)
				{
					clearConfiguration();
					statusBarMain.Text = string.Empty;
				}
			}
		}

		// sessions

		private string getSessionName(SessionID sessionID)
		{
			// Builds the executor key from the engine's SessionID, e.g. FIX.4.2, S1 and T1 give
			// FIX.4.2-S1-T1.
			string begString = sessionID.getBeginString();
			string send = sessionID.getSenderCompID();
			string target = sessionID.getTargetCompID();
			string name = begString + "-" + send + "-"  + target;
			return name;
		}

		private static SessionElement getSessionElement(string name)
		{
			// Returns the first session element whose name matches, or null, which
			// getSessionProperties passes on to SessionProperties unchecked.
			XmlNodeList list = sessionsRoot.SelectNodes("session");
			foreach (XmlNode node in list)
			{
				SessionElement se = new SessionElement(node);
				if(se.GetName.Equals(name))
					return se;
				se = null;
			}
			return null;
		}

		private static SessionProperties getSessionProperties(string name)
		{
			SessionElement element = getSessionElement(name);
			SessionProperties props = new SessionProperties(element, fds);
			return props;
		}

		/// <summary>
		/// Adds a session element with angle-bracket placeholder values and selects its new node,
		/// which shows the properties form. No executor exists until its properties are applied,
		/// which is why setupContextMenus enables only Delete on such a node.
		/// </summary>
		private void createSessionTreeNode()
		{
			SessionElement element = new SessionElement(sessionsRoot, "<version>", "<sender>", "<target>");
			element.InsertAfterSiblingNode(null);
			createSessionTreeNode(element);
		}

		private void createSessionTreeNode(SessionElement se)
		{
			try
			{
				string name = se.GetName;
				createSessionTreeNode(name);
			}
			catch(Exception err)
			{
				statusBarMain.Text = "Failed to create session: " + err.Message;
			}
		}

		/// <summary>
		/// The tree is sorted, so the new node is placed by name. Selecting it shows its properties
		/// through AfterSelect.
		/// </summary>
		private void createSessionTreeNode(string name)
		{
			try
			{
				TreeNode tn = sessionsTreeNode.Nodes.Add(name);
				tn.ImageIndex = 2;
				tn.SelectedImageIndex = 2;
				tn.Tag = TreeTag.Session;
				treeViewMain.SelectedNode = tn;
			}
			catch(Exception err)
			{
				statusBarMain.Text = "Failed to create session: " + err.Message;
			}
		}

		/// <summary>
		/// Copies the names first, because each removal deletes a child of the collection being
		/// enumerated.
		/// </summary>
		private void removeAllSessions()
		{
			ArrayList al = new ArrayList();
			al.Clear();

			foreach(TreeNode tn in sessionsTreeNode.Nodes)
			{
				al.Add(tn.Text);
			}

			foreach(object o in al)
			{
				string name = (string)o;
				removeSession(name);
			}
		}

		private void removeSession()
		{
			// No and Cancel both leave the session in place.
			DialogResult res = MessageBox.Show("Are you sure you want to remove the selected session? ", "Delete Session", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if(res == DialogResult.Yes)
			{
				TreeNode tn = treeViewMain.SelectedNode;
				removeSession(tn.Text);
			}
		}

		/// <summary>
		/// Removes the tree node, the XML element, the executor (after Exit) and the status row,
		/// then marks the document modified. A missing element or node throws, and the message is
		/// shown in the status bar.
		/// </summary>
		private void removeSession(string name)
		{
			try
			{
				SessionElement element = getSessionElement(name);
				TreeNode tn = getSessionTreeNode(name);
				tn.Remove();
				element.RemoveNode();
				SessionExecutor sessionStatus = (SessionExecutor)this.sessionStatus[name];
				if(sessionStatus != null)
				{
					sessionStatus.Exit();
					this.sessionStatus.Remove(name);
					for(int i = 0; i < sessionsForm.SessionsListView.Items.Count; i++)
					{
						ListViewItem li = sessionsForm.SessionsListView.Items[i];
						if(li.Text.Equals(name))
						{
							li.Remove();
							break;
						}
					}
				}
				modified = true;
				invalidPropertiesFlag = false;
			}
			catch(Exception err)
			{
				statusBarMain.Text = "Failed to remove session: " + err.Message;
			}
		}

		private void applySessionProperties()
		{
			// Clears the flag first; the overload sets it again if applying fails.
			statusBarMain.Text = string.Empty;
			invalidPropertiesFlag = false;
			this.applySessionProperties(treeViewMain.SelectedNode, sessionPropertiesForm);
		}

		/// <summary>
		/// The old executor is found under the node's current text and exited. The new one is
		/// registered under the form's Label and reads its properties back from the XML just
		/// stored, so a rename moves the entry to the new key. The node is replaced rather than
		/// renamed so the sorted tree places it under the new name and selects it.
		/// </summary>
		private void applySessionProperties(TreeNode tn, SessionPropertiesForm spf)
		{
			try
			{
				spf.storeSessionProperties();

				SessionExecutor sessionStatus = (SessionExecutor)this.sessionStatus[tn.Text];
				if(sessionStatus != null)
				{
					sessionStatus.Exit();
					this.sessionStatus.Remove(tn.Text);
					for(int i = 0; i < sessionsForm.SessionsListView.Items.Count; i++)
					{
						ListViewItem li = sessionsForm.SessionsListView.Items[i];
						if(li.Text.Equals(tn.Text))
						{
							li.Remove();
							break;
						}
					}
				}
				sessionStatus = new SessionExecutor(fixEvents, logEvents);
				this.sessionStatus.Add(spf.Label, sessionStatus);
				sessionStatus.StateChanged += new SessionEventHandler(updateSessionStatus);
				sessionStatus.Properties = getSessionProperties(spf.Label);

				ListViewItem lvItem = sessionsForm.SessionsListView.Items.Add(sessionStatus.Properties.Name);
				lvItem.SubItems.Add(sessionStatus.State.ToString());
				lvItem.SubItems.Add(DateTime.Now.ToString("yyyyMMdd-HH:mm:ss"));
				lvItem.ForeColor = sessionStatus.StateColor;
				tn.Remove();
				createSessionTreeNode(sessionStatus.Properties.Name);
				modified = true;
			}
			catch(Exception err)
			{
				invalidPropertiesFlag = true;
				statusBarMain.Text = "Failed to Apply session properties: " + err.Message;
			}

		}

		/// <summary>
		/// Restores the stored values. If they are still invalid, offers to delete the session: its
		/// node, XML element, executor and status row.
		/// </summary>
		private void cancelSessionProperties()
		{
			try
			{
				sessionPropertiesForm.retrieveSessionProperties();
				sessionPropertiesForm.validateSessionProperties();
				invalidPropertiesFlag = false;
				statusBarMain.Text = "Original session properties have been restored";
			}
			catch
			{
				DialogResult res = MessageBox.Show("Remove invalid session properties? ", "Session Properies - Cancel", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if(res == DialogResult.Yes)
				{
					TreeNode tn = treeViewMain.SelectedNode;
					string name = tn.Text;
					SessionElement element = getSessionElement(name);
					tn.Remove();
					element.RemoveNode();
					SessionExecutor sessionStatus = (SessionExecutor)this.sessionStatus[name];
					if(sessionStatus != null)
					{
						if(sessionStatus != null)
						{
							sessionStatus.Exit();
							this.sessionStatus.Remove(tn.Text);
							for(int i = 0; i < sessionsForm.SessionsListView.Items.Count; i++)
							{
								ListViewItem li = sessionsForm.SessionsListView.Items[i];
								if(li.Text.Equals(tn.Text))
								{
									li.Remove();
									break;
								}
							}
						}
					}
					invalidPropertiesFlag = false;
					statusBarMain.Text = name + " properties have been removed";
				}
			}
		}

		/// <summary>
		/// Uses the session's own dictionary and falls back to the general one when that is null or
		/// empty. Returns an empty string if reading the properties throws.
		/// </summary>
		private string getDictionaryName(SessionProperties sp)
		{
			string m_dataDictionary = string.Empty;
			try
			{
				m_dataDictionary = sp.DataDictionary;
				if(m_dataDictionary == null || m_dataDictionary.Equals(string.Empty))
				{
					m_dataDictionary = sp.GeneralDataDictionary;
				}
			}
			catch
			{
			}
			return m_dataDictionary;
		}
		
		// monitors

		private static SessionElement getMonitorElement(string name)
		{
			// Same lookup as getSessionElement, but over the monitors element.
			XmlNodeList list = monitorsRoot.SelectNodes("session");
			foreach (XmlNode node in list)
			{
				SessionElement se = new SessionElement(node);
				if(se.GetName.Equals(name))
					return se;
				se = null;
			}
			return null;
		}

		private static SessionProperties getMonitorProperties(string name)
		{
			SessionElement element = getMonitorElement(name);
			SessionProperties props = new SessionProperties(element, fds);
			return props;
		}

		/// <summary>
		/// Adds a placeholder monitor element; as with sessions, its executor is created only when
		/// properties are applied.
		/// </summary>
		private void createMonitorTreeNode()
		{
			SessionElement element = new SessionElement(monitorsRoot, "<version>", "<sender>", "<target>");
			element.InsertAfterSiblingNode(null);
			createMonitorTreeNode(element);
		}

		private void createMonitorTreeNode(SessionElement se)
		{
			try
			{
				string name = se.GetName;
				createMonitorTreeNode(name);
			}
			catch(Exception err)
			{
				statusBarMain.Text = "Failed to create session: " + err.Message;
			}
		}

		/// <summary>
		/// Monitor nodes use icon 7.
		/// </summary>
		private void createMonitorTreeNode(string name)
		{
			try
			{
				TreeNode tn = monitorsTreeNode.Nodes.Add(name);
				tn.ImageIndex = 7;
				tn.SelectedImageIndex = 7;
				tn.Tag = TreeTag.Monitor;
				treeViewMain.SelectedNode = tn;
			}
			catch(Exception err)
			{
				statusBarMain.Text = "Failed to create monitor: " + err.Message;
			}
		}

		/// <summary>
		/// Names are copied first for the same reason as in removeAllSessions.
		/// </summary>
		private void removeAllMonitors()
		{
			ArrayList al = new ArrayList();
			al.Clear();

			foreach(TreeNode tn in monitorsTreeNode.Nodes)
			{
				al.Add(tn.Text);
			}

			foreach(object o in al)
			{
				string name = (string)o;
				removeMonitor(name);
			}
		}

		private void removeMonitor()
		{
			DialogResult res = MessageBox.Show("Are you sure you want to remove the selected monitor? ", "Delete Session", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if(res == DialogResult.Yes)
			{
				TreeNode tn = treeViewMain.SelectedNode;
				removeMonitor(tn.Text);
			}
		}

		/// <summary>
		/// Mirrors removeSession for monitors: it removes the node, the XML element, the executor
		/// after Exit, and the status row.
		/// </summary>
		private void removeMonitor(string name)
		{
			try
			{
				SessionElement element = getMonitorElement(name);
				TreeNode tn = getMonitorTreeNode(name);
				tn.Remove();
				element.RemoveNode();
				MonitorExecutor monitorStatus = (MonitorExecutor)this.monitorStatus[name];
				if(monitorStatus != null)
				{
					monitorStatus.Exit();
					this.monitorStatus.Remove(name);
					for(int i = 0; i < monitorsForm.SessionsListView.Items.Count; i++)
					{
						ListViewItem li = monitorsForm.SessionsListView.Items[i];
						if(li.Text.Equals(name))
						{
							li.Remove();
							break;
						}
					}
				}
				modified = true;
				invalidPropertiesFlag = false;
			}
			catch(Exception err)
			{
				statusBarMain.Text = "Failed to remove monitor: " + err.Message;
			}
		}

		/// <summary>
		/// Clears the flag first; the overload sets it again if applying fails.
		/// </summary>
		private void applyMonitorProperties()
		{
			statusBarMain.Text = string.Empty;
			invalidPropertiesFlag = false;
			this.applyMonitorProperties(treeViewMain.SelectedNode, monitorPropertiesForm);
		}

		/// <summary>
		/// Same rebuild as applySessionProperties, but each new MonitorExecutor is bound to the
		/// current msgTables.
		/// </summary>
		private void applyMonitorProperties(TreeNode tn, MonitorPropertiesForm mpf)
		{
			try
			{
				mpf.storeSessionProperties();

				MonitorExecutor monitorStatus = (MonitorExecutor)this.monitorStatus[tn.Text];
				if(monitorStatus != null)
				{
					monitorStatus.Exit();
					this.monitorStatus.Remove(tn.Text);
					for(int i = 0; i < monitorsForm.SessionsListView.Items.Count; i++)
					{
						ListViewItem li = monitorsForm.SessionsListView.Items[i];
						if(li.Text.Equals(tn.Text))
						{
							li.Remove();
							break;
						}
					}
				}
				monitorStatus = new MonitorExecutor(msgTables, fds);
				this.monitorStatus.Add(mpf.Label, monitorStatus);
				monitorStatus.StateChanged += new MonitorEventHandler(updateMonitorStatus);
				monitorStatus.Properties = getMonitorProperties(mpf.Label);

				ListViewItem lvItem = monitorsForm.SessionsListView.Items.Add(monitorStatus.Properties.Name);
				lvItem.SubItems.Add(monitorStatus.State.ToString());
				lvItem.SubItems.Add(DateTime.Now.ToString("yyyyMMdd-HH:mm:ss"));
				lvItem.ForeColor = monitorStatus.StateColor;
				tn.Remove();
				createMonitorTreeNode(monitorStatus.Properties.Name);
				modified = true;
			}
			catch(Exception err)
			{
				invalidPropertiesFlag = true;
				statusBarMain.Text = "Failed to Apply monitor properties: " + err.Message;
			}

		}

		/// <summary>
		/// Mirrors cancelSessionProperties for the selected monitor.
		/// </summary>
		private void cancelMonitorProperties()
		{
			try
			{
				monitorPropertiesForm.retrieveSessionProperties();
				monitorPropertiesForm.validateSessionProperties();
				invalidPropertiesFlag = false;
				statusBarMain.Text = "Original monitor properties have been restored";
			}
			catch
			{
				DialogResult res = MessageBox.Show("Remove invalid monitor properties? ", "Monitor Properies - Cancel", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if(res == DialogResult.Yes)
				{
					TreeNode tn = treeViewMain.SelectedNode;
					string name = tn.Text;
					SessionElement element = getMonitorElement(name);
					tn.Remove();
					element.RemoveNode();
					MonitorExecutor monitorStatus = (MonitorExecutor)this.monitorStatus[name];
					if(monitorStatus != null)
					{
						if(monitorStatus != null)
						{
							monitorStatus.Exit();
							this.monitorStatus.Remove(tn.Text);
							for(int i = 0; i < monitorsForm.SessionsListView.Items.Count; i++)
							{
								ListViewItem li = monitorsForm.SessionsListView.Items[i];
								if(li.Text.Equals(tn.Text))
								{
									li.Remove();
									break;
								}
							}
						}
					}
					invalidPropertiesFlag = false;
					statusBarMain.Text = name + " monitor properties have been removed";
				}
			}
		}

		#endregion configuration methods

		/// <summary>
		/// Replaces the panel contents with a new multiline text box holding the document's leading
		/// comment. If the first child cannot be cast to a comment, a new default comment is
		/// prepended.
		/// </summary>
		private void editComment()
		{
			panelMain.Controls.Clear();
			txtComment = new TextBox();
			txtComment.Dock = DockStyle.Fill;
			txtComment.Multiline = true;
			txtComment.BorderStyle = BorderStyle.None;
			XmlComment comment;
			try
			{
				comment = (XmlComment)xmlDoc.FirstChild;
			}
			catch
			{
				comment = xmlDoc.CreateComment("FIX Configuration file");
				xmlDoc.PrependChild(comment);
			}
			txtComment.Text = comment.Value;
			panelMain.Controls.Add(txtComment);
			txtComment.Visible = true;
		}

		/// <summary>
		/// A session is active when its state is after CREATED in enum order. Any exception during
		/// the scan yields false.
		/// </summary>
		public bool HasActiveSessions
		{
			get
			{
				try
				{
					foreach(object o in sessionStatus.Values)
					{
						SessionExecutor sessionStatus = (SessionExecutor)o;
						if(sessionStatus.State > SessionExecutor.SessionStatus.CREATED)
						{
							return true;
						}
					}
				}
				catch
				{
				}
				return false;
			}
		}


		/// <summary>
		/// Reapplies general properties when a dictionary changed on disk. For the selected session
		/// it reads the requested sequence numbers and asks for confirmation if either is positive;
		/// otherwise both stay 0. Only an existing executor at CREATED or below is started.
		/// Unapplied edits on its node prompt and return without starting. All exceptions are
		/// swallowed.
		/// </summary>
		private void startSession(string name)
		{
			try
			{
				if(fds.dictionaryHasChanged())
				{
					applyGeneralProperties();
				}

				int incSeqNum = 0; 
				int outSeqNum = 0;
				if(name.Equals(treeViewMain.SelectedNode.Text))
				{
					incSeqNum = sessionPropertiesForm.IncomingSeqNum;
					outSeqNum = sessionPropertiesForm.OutgoingSeqNum;
					if(incSeqNum > 0 || outSeqNum > 0)
					{
						DialogResult res = MessageBox.Show("Sequence number will be changed. Continue? ", "Starting FIX Session - checking sequence numbers", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
						if(res != DialogResult.Yes)
							return;
					}
				}

				SessionExecutor ss = (SessionExecutor)this.sessionStatus[name];
				if(ss != null && ss.State <= SessionExecutor.SessionStatus.CREATED)
				{
					if((TreeTag)treeViewMain.SelectedNode.Tag == TreeTag.Session)
					{
						if(sessionPropertiesForm.PropertiesChanged)
						{
							DialogResult res = MessageBox.Show("Apply new properties? ", "Session Properies - Changed", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
							if(res == DialogResult.Yes)
							{
								applySessionProperties();
							}
							else
							{
								cancelSessionProperties();
							}
							return;
						}
						else
						{
							selectSessionProperties(name);
						}
					}
					else
					{
						try
						{
							sessionPropertiesForm.SetSessionProperties(getSessionProperties(name));
							sessionPropertiesForm.validateSessionProperties();
						}
						catch
						{
							invalidPropertiesFlag = true;
							statusBarMain.Text = "Selected properties need to be changed";
							treeViewMain.SelectedNode = getSessionTreeNode(name);
						}
					}
					// Validation in either branch may have set the flag. Starting also launches
					// the refresh loop and switches both property forms to their running mode.
					if(!invalidPropertiesFlag )
					{
						ss.Start(incSeqNum, outSeqNum);
						startRefresh();
						sessionPropertiesForm.EnableControls(true);
						generalPropertiesForm.EnableControls(true);
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Iterates over a copy of the keys, since startSession may call applyGeneralProperties,
		/// which rebuilds sessionStatus. The loop stops at the first session with invalid
		/// properties.
		/// </summary>
		private void startAllActiveSessions()
		{
			if(fds.dictionaryHasChanged())
			{
				applyGeneralProperties();
			}
			statusBarMain.Text = "Starting all sessions...";
			foreach(object o in new ArrayList(sessionStatus.Keys))
			{
				string name1 = (string)o;
				startSession(name1);
				if(invalidPropertiesFlag)
				{
					break;
				}
			}
			statusBarMain.Text = string.Empty;
		}

		/// <summary>
		/// Logs out any session past the STOPPED and CREATED states; the resulting state changes
		/// arrive later through StateChanged.
		/// </summary>
		private void stopSession(string name)
		{
			try
			{
				SessionExecutor ss = (SessionExecutor)this.sessionStatus[name];
				if(ss != null)
				{
					switch(ss.State)
					{
						case SessionExecutor.SessionStatus.STOPPED:
							break;
						case SessionExecutor.SessionStatus.CREATED:
							break;
						default:
							ss.Logout();
							break;
					}
				}
			}
			catch
			{
			}
		}

		private void stopAllActiveSessions()
		{
			foreach(object o in sessionStatus.Keys)
			{
				string name1 = (string)o;
				stopSession(name1);
			}
		}

		/// <summary>
		/// Runs on a thread-pool thread when the refresh loop sees a changed dictionary. It waits
		/// like CloseAll, up to 10 one-second polls each for monitors and then sessions, and then
		/// posts the status text to the UI thread with a non-blocking BeginInvoke.
		/// </summary>
		private void StopAll(string reason)
		{
			int count = 0;
			int MAXCOUNT = 10;

			if(HasActiveMonitors)
			{
				Logger.LogMessage( "StopAll: stopping active monitors", Logger.LogType.Debug );
				stopAllActiveMonitors();
				while(HasActiveMonitors && count < MAXCOUNT)
				{
					count++;
					System.Threading.Thread.Sleep(1000);
				}
				if(HasActiveMonitors)
				{
					Logger.LogMessage( "StopAll: timeout waiting for monitors to stop", Logger.LogType.Internal );
				}
			}

			count = 0;

			if(HasActiveSessions)
			{
				Logger.LogMessage( "StopAll: stopping active sessions", Logger.LogType.Debug );
				stopAllActiveSessions();
				while(HasActiveSessions && count < MAXCOUNT)
				{
					count++;
					System.Threading.Thread.Sleep(1000);
				}
				if(HasActiveSessions)
				{
					Logger.LogMessage( "StopAll: timeout waiting for sessions to stop", Logger.LogType.Internal );
				}
			}
			this.BeginInvoke(new StopDelegate(setStatusText), new object[] { "All stopped: " + reason });
			Logger.LogMessage("StopAll: All stopped: " + reason , Logger.LogType.Debug );
		}

		private void setStatusText(string text)
		{
			statusBarMain.Text = text;
		}

		/// <summary>
		/// Posted by the refresh thread; it checks again on the UI thread that nothing became
		/// active meanwhile.
		/// </summary>
		private void disableGeneralControls()
		{
			if(!HasActiveSessions && !HasActiveMonitors)
			{
				generalPropertiesForm.EnableControls(false);
			}
		}

		/// <summary>
		/// Any state other than STOPPED counts as active. Any exception during the scan yields
		/// false.
		/// </summary>
		public bool HasActiveMonitors
		{
			get
			{
				try
				{
					foreach(object o in monitorStatus.Values)
					{
						MonitorExecutor monitorStatus = (MonitorExecutor)o;
						if(monitorStatus.State != MonitorExecutor.MonitorStatus.STOPPED)
						{
							return true;
						}
					}
				}
				catch
				{
				}
				return false;
			}
		}


		/// <summary>
		/// Follows the same steps as startSession, without sequence numbers; only a STOPPED monitor
		/// is started.
		/// </summary>
		private void startMonitor(string name)
		{
			try
			{
				if(fds.dictionaryHasChanged())
				{
					applyGeneralProperties();
				}
				MonitorExecutor ms = (MonitorExecutor)this.monitorStatus[name];
				if(ms != null && ms.State == MonitorExecutor.MonitorStatus.STOPPED)
				{
					if((TreeTag)treeViewMain.SelectedNode.Tag == TreeTag.Monitor)
					{
						if(monitorPropertiesForm.PropertiesChanged)
						{
							DialogResult res = MessageBox.Show("Apply new properties? ", "Monitor Properties - Changed", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
							if(res == DialogResult.Yes)
							{
								applyMonitorProperties();
							}
							else
							{
								cancelMonitorProperties();
							}
							return;
						}
						else
						{
							selectMonitorProperties(name);
						}
					}
					else
					{
						try
						{
							monitorPropertiesForm.SetSessionProperties(getMonitorProperties(name));
							monitorPropertiesForm.validateSessionProperties();
						}
						catch
						{
							invalidPropertiesFlag = true;
							statusBarMain.Text = "Selected properties need to be changed";
							treeViewMain.SelectedNode = getMonitorTreeNode(name);
						}
					}
					if(!invalidPropertiesFlag )
					{
						ms.Start();
						startRefresh();
						monitorPropertiesForm.EnableControls(true);
						generalPropertiesForm.EnableControls(true);
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Stops at the first monitor whose properties fail validation.
		/// </summary>
		private void startAllActiveMonitors()
		{
			if(fds.dictionaryHasChanged())
			{
				applyGeneralProperties();
			}
			statusBarMain.Text = "Starting all monitors...";
			foreach(object o in monitorStatus.Keys)
			{
				string name1 = (string)o;
				startMonitor(name1);
				if(invalidPropertiesFlag)
				{
					break;
				}
			}
			statusBarMain.Text = string.Empty;
		}

		/// <summary>
		/// Calls Stop for any state other than STOPPED.
		/// </summary>
		private void stopMonitor(string name)
		{
			try
			{
				MonitorExecutor ms = (MonitorExecutor)this.monitorStatus[name];
				if(ms != null)
				{
					MonitorExecutor.MonitorStatus status = ms.State;
					if( status != MonitorExecutor.MonitorStatus.STOPPED )
					{
						ms.Stop();
					}
				}
			}
			catch
			{
			}
		}

		private void stopAllActiveMonitors()
		{
			foreach(object o in monitorStatus.Keys)
			{
				string name1 = (string)o;
				stopMonitor(name1);
			}
		}

		/// <summary>
		/// Engine callbacks find the executor by the BeginString-Sender-Target name. A session that
		/// is not loaded gives null, and the assignment throws back to the event source.
		/// </summary>
		private void sessionCreated_Event(object sender, AppEventArgs e)
		{
			string name = getSessionName(e.SessionID);
			SessionExecutor ss = (SessionExecutor)this.sessionStatus[name];
			ss.State = SessionExecutor.SessionStatus.CREATED;
		}

		private void sessionLogin_Event(object sender, AppEventArgs e)
		{
			string name = getSessionName(e.SessionID);
			SessionExecutor ss = (SessionExecutor)this.sessionStatus[name];
			ss.State = SessionExecutor.SessionStatus.LOGGED_ON;
		}

		/// <summary>
		/// A logout while LOGGED_ON is logged as ended by the counterparty. The state then becomes
		/// LOGGED_OFF, and Disconnected is raised with the session's properties.
		/// </summary>
		private void sessionLogout_Event(object sender, AppEventArgs e)
		{
			string name = getSessionName(e.SessionID);
			SessionExecutor ss = (SessionExecutor)this.sessionStatus[name];
			if(ss.State == SessionExecutor.SessionStatus.LOGGED_ON)
			{
				Logger.LogMessage( "[" + e.SessionID.ToString() + "]: counterparty ended session", Logger.LogType.Internal );
			}
			ss.State = SessionExecutor.SessionStatus.LOGGED_OFF;

			DisconnectEventArgs ea = new DisconnectEventArgs(ss.Properties, e.SessionID);
			disconnected(ea);
		}

		/// <summary>
		/// Subscribers run first, then the message is queued, and the refresh loop is woken so it
		/// does not wait out its one-second poll.
		/// </summary>
		private void messageRecvd_Event(object sender, AppEventArgs e)
		{
			string name = getSessionName(e.SessionID);
			SessionExecutor ss = (SessionExecutor)this.sessionStatus[name];
			MessageEventArgs ea = new MessageEventArgs(ss.Properties, e.Message, e.SessionID);
			msgRcvd(ea);
			msgTables.AddMessage(e.Message);
			wakeUpRefresh();
		}

		/// <summary>
		/// Adds certificate fields to outgoing messages and can suppress possible duplicates. When
		/// ResendPossDups is off and PossDupFlag is Y, a message of any type not listed below
		/// throws DoNotSend, which makes the QuickFIX engine drop it. Messages that are sent are
		/// queued into msgTables and wake the refresh loop.
		/// </summary>
		private void messageSent_Event(object sender, AppEventArgs e)
		{
			string name = getSessionName(e.SessionID);
			SessionExecutor ss = (SessionExecutor)this.sessionStatus[name];
			Message msg = e.Message;
			MsgType msgType = new MsgType();
			msg.getHeader().getField(msgType);

			MessageEventArgs ea = new MessageEventArgs(ss.Properties, e.Message, e.SessionID);
			msgSent(ea);

			X509Certificate emxCert = ss.Properties.EMXCertificate;
			bool resendPossDupsOnly = false;

			if(!ss.Properties.ResendPossDups)
			{
				PossDupFlag posDupFlag = new PossDupFlag();
				if(msg.getHeader().isSetField(posDupFlag))
				{
					msg.getHeader().getField(posDupFlag);
					if(posDupFlag.getValue())
					{
						resendPossDupsOnly = true;
					}
				}
			}

			switch(msgType.getValue())
			{ 
				// Logon carries the certificate itself, base64-encoded, in trailer field 9479.
				case("A"):
					if(emxCert != null)
					{
						msg.getTrailer().setField(9479, emxCert.ToBase64String());
					}
					break;
				// Session-level types 0 to 5 are sent unchanged.
				case("5"):
				case("2"):
				case("4"):
				case("1"):
				case("3"):
				case("0"):
					break;
				case("D"):
				case("F"):
				case("G"):
				case("j"):
				case("S"):
				case("W"):
				case("X"):
				case("Y"):
				case("AB"):
				case("AC"):
					if(emxCert != null)
					{
						// The timestamp must be set before signing, because getEMXDigSignature
						// reads field 9481 back from the trailer and includes it in the signed
						// text.
						msg.getTrailer().setField(9481, DateTime.Now.ToUniversalTime().ToString("yyyyMMdd-HH:mm:ss") );
						msg.getTrailer().setField(9480, getEMXDigSignature(msg, ss.SessionID));
					}
					break;
				default:
					if(resendPossDupsOnly)
					{
						throw new DoNotSend();
					}
					else
					{
						if(emxCert != null)
						{
							msg.getTrailer().setField(9481, DateTime.Now.ToUniversalTime().ToString("yyyyMMdd-HH:mm:ss") );
							msg.getTrailer().setField(9480, getEMXDigSignature(msg, ss.SessionID));
						}
					}
					break;
			}
			msgTables.AddMessage(e.Message);
			wakeUpRefresh();
		}

		// session manager events

		private void updateSessionStatus(object sender, SessionEventArgs e)
		{
			// StateChanged may be raised off the UI thread, so the state and colour are passed as
			// strings through a synchronous Invoke.
			invokeUpdateSessionStatus(e.Name, e.State.ToString(), e.Color.ToString());
		}

		/// <summary>
		/// Blocks the calling thread until the UI has applied the update. Exceptions, such as
		/// Invoke on a form without a window handle, are ignored.
		/// </summary>
		private void invokeUpdateSessionStatus(string sessionName, string sessionState, string stateColor)
		{
			try
			{
				Object[] args = {sessionName, sessionState, stateColor};
				this.Invoke(new SetSessionStatusDelegate (SetSessionStatus), args);
			}
			catch
			{
			}
		}
	
		/// <summary>
		/// Parses the state string back into the enum; a string that does not match a member
		/// throws, and nothing is updated. Rows turn lime green when logged on, red when created or
		/// stopped, and orange in any other state. Tree icons use 2 when idle, 3 when in progress
		/// or logged off, and 4 when logged on. The selected node's properties are reloaded on
		/// LOGGED_ON and STOPPED.
		/// </summary>
		private void SetSessionStatus(string sessionName, string sessionState, string stateColor)
		{
			try
			{
				SessionExecutor ss = (SessionExecutor)this.sessionStatus[sessionName];
				SessionExecutor.SessionStatus status = (SessionExecutor.SessionStatus)Enum.Parse(typeof(SessionExecutor.SessionStatus), sessionState);

				foreach(ListViewItem li in sessionsForm.SessionsListView.Items)
				{
					if(li.Text.Equals(sessionName))
					{
						li.SubItems[1].Text = sessionState;

						switch(status)
						{
							case SessionExecutor.SessionStatus.LOGGED_OFF:
								li.ForeColor = Color.Orange;
								break;
							case SessionExecutor.SessionStatus.LOGGING_OFF:
								li.ForeColor = Color.Orange;
								break;
							case SessionExecutor.SessionStatus.CREATED:
								li.ForeColor = Color.Red;
								break;
							case SessionExecutor.SessionStatus.LOGGED_ON:
								li.ForeColor = Color.LimeGreen;
								break;
							case SessionExecutor.SessionStatus.STARTED:
								li.ForeColor = Color.Orange;
								break;
							case SessionExecutor.SessionStatus.STARTING:
								li.ForeColor = Color.Orange;
								break;
							case SessionExecutor.SessionStatus.STOPPED:
								li.ForeColor = Color.Red;
								break;
							case SessionExecutor.SessionStatus.STOPPING:
								li.ForeColor = Color.Orange;
								break;
						}
						li.SubItems[2].Text = DateTime.Now.ToString("yyyyMMdd-HH:mm:ss");
					}
				}

				foreach(TreeNode tn in sessionsTreeNode.Nodes)
				{
					if(tn.Text.Equals(sessionName))
					{
						switch(status)
						{
							case SessionExecutor.SessionStatus.LOGGED_OFF:
								tn.SelectedImageIndex = 3;
								tn.ImageIndex = 3;
								break;
							case SessionExecutor.SessionStatus.CREATED:
								tn.SelectedImageIndex = 2;
								tn.ImageIndex = 2;
								break;
							case SessionExecutor.SessionStatus.LOGGED_ON:
								tn.SelectedImageIndex = 4;
								tn.ImageIndex = 4;
								if(tn == treeViewMain.SelectedNode)
								{
									selectSessionProperties(sessionName);
								}
								break;
							case SessionExecutor.SessionStatus.STARTED:
								tn.SelectedImageIndex = 3;
								tn.ImageIndex = 3;
								break;
							case SessionExecutor.SessionStatus.STARTING:
								tn.SelectedImageIndex = 3;
								tn.ImageIndex = 3;
								break;
							case SessionExecutor.SessionStatus.STOPPED:
								tn.SelectedImageIndex = 2;
								tn.ImageIndex = 2;
								if(tn == treeViewMain.SelectedNode)
								{
									selectSessionProperties(sessionName);
									sessionPropertiesForm.EnableControls(false);
								}
								break;
							case SessionExecutor.SessionStatus.STOPPING:
								tn.SelectedImageIndex = 3;
								tn.ImageIndex = 3;
								break;
						}
					}
				}
			}
			catch
			{
			}
		}

		// monitor manager events

		private void updateMonitorStatus(object sender, MonitorEventArgs e)
		{
			// Marshalled the same way as session updates.
			invokeUpdateMonitorStatus(e.Name, e.State.ToString(), e.Color.ToString());
		}

		private void invokeUpdateMonitorStatus(string sessionName, string sessionState, string stateColor)
		{
			try
			{
				Object[] args = {sessionName, sessionState, stateColor};
				this.Invoke(new SetMonitorStatusDelegate (SetMonitorStatus), args);
			}
			catch
			{
			}
		}
	
		/// <summary>
		/// Rows are green when started, red when stopped and orange in between. Icons are 7 when
		/// stopped, 8 when started and 9 while starting or stopping. The selected monitor's
		/// properties are reloaded on STARTED and STOPPED.
		/// </summary>
		private void SetMonitorStatus(string sessionName, string sessionState, string stateColor)
		{
			try
			{
				MonitorExecutor ss = (MonitorExecutor)this.monitorStatus[sessionName];
				MonitorExecutor.MonitorStatus status = (MonitorExecutor.MonitorStatus)Enum.Parse(typeof(MonitorExecutor.MonitorStatus), sessionState);

				foreach(ListViewItem li in monitorsForm.SessionsListView.Items)
				{
					if(li.Text.Equals(sessionName))
					{
						li.SubItems[1].Text = sessionState;
						switch(status)
						{
							case MonitorExecutor.MonitorStatus.STARTED:
								li.ForeColor = Color.Green;
								break;
							case MonitorExecutor.MonitorStatus.STARTING:
								li.ForeColor = Color.Orange;
								break;
							case MonitorExecutor.MonitorStatus.STOPPED:
								li.ForeColor = Color.Red;
								break;
							case MonitorExecutor.MonitorStatus.STOPPING:
								li.ForeColor = Color.Orange;
								break;
						}
						li.SubItems[2].Text = DateTime.Now.ToString("yyyyMMdd-HH:mm:ss");
					}
				}

				foreach(TreeNode tn in monitorsTreeNode.Nodes)
				{
					if(tn.Text.Equals(sessionName))
					{
						switch(status)
						{
							case MonitorExecutor.MonitorStatus.STARTED:
								tn.SelectedImageIndex = 8;
								tn.ImageIndex = 8;
								if(tn == treeViewMain.SelectedNode)
								{
									selectMonitorProperties(sessionName);
								}
								break;
							case MonitorExecutor.MonitorStatus.STARTING:
								tn.SelectedImageIndex = 9;
								tn.ImageIndex = 9;
								break;
							case MonitorExecutor.MonitorStatus.STOPPED:
								tn.SelectedImageIndex = 7;
								tn.ImageIndex = 7;
								if(tn == treeViewMain.SelectedNode)
								{
									selectMonitorProperties(sessionName);
									monitorPropertiesForm.EnableControls(false);
								}
								break;
							case MonitorExecutor.MonitorStatus.STOPPING:
								tn.SelectedImageIndex = 9;
								tn.ImageIndex = 9;
								break;
						}
					}
				}
			}
			catch
			{
			}
		}

		// refresh thread methods

		private void startRefresh()
		{
			// Resets all four signals so a leftover stop, for example one the loop set on itself,
			// does not end the new run at once. The thread is created only once; later calls just
			// set areStart to release it from its outer wait.
			areStop.Reset();
			areStart.Reset();
			areExit.Reset();
			areWakeup.Reset();
			bool start = false;
			if(refreshThread == null)
			{
				refreshThread = new Thread(new ThreadStart(refresh));
				start = true;
			}
			if(start)
			{
				refreshThread.Start();
			}
			areStart.Set();
		}

		/// <summary>
		/// Only ends the inner polling loop; the thread stays alive, parked on areStart.
		/// </summary>
		private void stopRefresh()
		{
			areStop.Set();
		}

		/// <summary>
		/// Sets every signal so the thread gets through whichever wait it is in, and waits up to 10
		/// seconds for it. Abort is then called regardless.
		/// </summary>
		private void exitRefresh()
		{
			if(refreshThread != null)
			{
				areWakeup.Set();
				areStop.Set();
				areStart.Set();
				areExit.Set();
				if(!refreshThread.Join(10000))
				{
					Logger.LogMessage( "exitRefresh: timeout waiting for thread join", Logger.LogType.Internal );
				}
				refreshThread.Abort();
				refreshThread = null;
			}
		}

		private void wakeUpRefresh()
		{
			areWakeup.Set();
		}

		/// <summary>
		/// The outer loop waits for areStart, then up to 500 ms for areExit. Each inner pass waits
		/// up to one second or until a message wakes it, dequeues a batch from AllMessages, and
		/// adds up the other tables' queue counts. It raises RefreshTables when that total is
		/// positive. The inner loop ends on a stop signal, a changed dictionary or an exception,
		/// and the thread goes back to waiting on areStart.
		/// </summary>
		private void refresh()
		{
			Logger.LogMessage( "refresh: refresh thread created", Logger.LogType.Debug );
			while(true)
			{				
				areStart.WaitOne();
				Logger.LogMessage( "refresh: refresh thread started", Logger.LogType.Debug );
				bool exit=areExit.WaitOne(500, false);
				if(exit)
				{
					Logger.LogMessage( "refresh: refresh thread exiting", Logger.LogType.Debug );
					return;
				}
				try
				{
					while(true)
					{
						// A changed dictionary file stops all sessions and monitors on another
						// thread and ends this pass, leaving the loop parked until the next start.
						if(fds.dictionaryHasChanged())
						{
							Logger.LogMessage( "refresh: one or more dictionaries have changed", Logger.LogType.Internal );
							StopDelegate tbrd1 = new StopDelegate(StopAll);
							tbrd1.BeginInvoke("dictionaries have changed!", null, null);
							break;
						}
				
						areWakeup.WaitOne(1000, false);

						int total = 0;

						try
						{
							foreach(object o in msgTables.GetTables)
							{
								Table t = (Table)o;
								if(t.Name.Equals("AllMessages"))
								{
									object nextBatch = t.NextBatch;
									t.DequeueBatch();
								}
								else
								{
									// For example, with two other tables holding 600 and 10
									// entries, the 600 table is logged as a backlog, total is 610
									// and RefreshTables is raised.
									total = total + t.QueueCount;
									if(t.QueueCount > 500)
									{
										Logger.LogMessage( t.QueueCount.ToString() +" " + t.Name + " table entries waiting...", Logger.LogType.Internal );
									}
								}
							}
						}
						catch
						{
						}
					
						if(total > 0)
						{
							Logger.LogMessage(total.ToString() +" total table entries waiting...", Logger.LogType.Debug );
							TablesEventArgs tea = new TablesEventArgs(getGeneralProperties(), msgTables);
							refreshTables(tea);
						}

						// A zero timeout tests the signal without blocking, and a set auto-reset
						// event is consumed by the test.
						if(areStop.WaitOne(TimeSpan.Zero, false)==true)
						{
							break;
						}
						else if (!HasActiveSessions && !HasActiveMonitors )
						{
							Logger.LogMessage( "refresh: no active sessions/monitors, stopping refresh thread", Logger.LogType.Debug );
							stopRefresh();
							this.BeginInvoke(new CloseFormDelegate(disableGeneralControls));
						}
					}
					Logger.LogMessage( "refresh: refresh thread stopped", Logger.LogType.Debug );
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Expects a two-dimensional array with 1-based indices. Row 1 holds headers: columns 1 to
		/// 4 must be BeginString, MsgType, SenderCompID and TargetCompID, by name or as 8, 35, 49
		/// and 56. Row 2 must have values in those columns. Each data row is sent to the session
		/// named BeginString-Sender-Target, with further fields read by Tables.GetMessageTags from
		/// column 5 on. For example, a row FIX.4.2, D, S1, T1 goes to FIX.4.2-S1-T1.
		/// </summary>
		private void sendMessages(System.Array table, bool notify)
		{
			Message msg = null;
			bool err = false;
			try
			{
				int rows = table.GetLength(0);
				int cols = table.GetLength(1);
				if(rows < 2)
				{
					throw new Exception("There must be at least one header row and one data row");
				}
				else if(cols < 4)
				{
					throw new Exception("There must be at least four columns (i.e. the mandatory fields)");
				}
				else if(table.GetValue(1,1) == null || table.GetValue(2,1) == null)
				{
					throw new Exception("The first column must contain BeginString");
				}
				else if(!table.GetValue(1,1).ToString().Equals("BeginString") && !table.GetValue(1,1).ToString().Equals("8"))
				{
					throw new Exception("The first column must be BeginString");
				}
				else if(table.GetValue(1,2) == null || table.GetValue(2,2) == null)
				{
					throw new Exception("The second column must contain MsgType");
				}
				else if(!table.GetValue(1,2).ToString().Equals("MsgType") && !table.GetValue(1,2).ToString().Equals("35"))
				{
					throw new Exception("The second column must be MsgType");
				}
				else if(table.GetValue(1,3) == null || table.GetValue(2,3) == null)
				{
					throw new Exception("The third column must contain SenderCompID");
				}
				else if(!table.GetValue(1,3).ToString().Equals("SenderCompID") && !table.GetValue(1,3).ToString().Equals("49"))
				{
					throw new Exception("The third column must be SenderCompID");
				}
				else if(table.GetValue(1,4) == null || table.GetValue(2,4) == null)
				{
					throw new Exception("The forth column must contain TargetCompID");
				}
				else if(!table.GetValue(1,4).ToString().Equals("TargetCompID") && !table.GetValue(1,4).ToString().Equals("56"))
				{
					throw new Exception("The forth column must be TargetCompID");
				}

				// A row for an unknown session, or one whose send fails, is logged and skipped. A
				// null key cell throws out to the outer catch, and the remaining rows are not
				// sent.
				for(int i = 2; i <= rows; i++)
				{
					string beginString = table.GetValue(i,1).ToString();
					string msgType = table.GetValue(i,2).ToString();
					string senderCompID = table.GetValue(i,3).ToString();
					string targetCompID = table.GetValue(i,4).ToString();

					string name = beginString + "-" + senderCompID + "-" + targetCompID;

					SessionExecutor ss = (SessionExecutor)this.sessionStatus[name];
					if(ss != null)
					{
						string dictName = getDictionaryName(ss.Properties);
						FieldDictionary dict = fds.getDictionary(dictName);
						// With a certificate, the message is built with the dictionary's tag order
						// so that getEMXDigSignature can reproduce the same field order when it
						// signs.
						if(ss.Properties.EMXCertificate != null)
						{	
							int[] headerTagOrder = dict.GetTagOrder("header");
							int[] bodyTagOrder = dict.GetTagOrder(msgType);
							int[] trailerTagOrder = dict.GetTagOrder("trailer");
							msg = new Message(headerTagOrder,bodyTagOrder,trailerTagOrder);
						}
						else
						{
							msg = new Message();
						}

						msg.getHeader().setField(8, beginString);
						msg.getHeader().setField(35, msgType);
						msg.getHeader().setField(49, senderCompID);
						msg.getHeader().setField(56, targetCompID);

						Tables.GetMessageTags(msg, msgType, table, i, 5, dict);
						
						try
						{
							sendFIXMessage(msg);							
						}
						catch(Exception e)
						{
							err = true;
							Logger.LogMessage("SendMessages: row " + i.ToString() + " not sent: " + e.Message, Logger.LogType.Internal );
							Logger.LogMessage(msg.ToString(), Logger.LogType.Internal );
						}
					}
					else
					{
						Logger.LogMessage("SendMessages: row " + i.ToString() + " not sent, session " + name + " not found", Logger.LogType.Internal );
						err = true;
					}
				}
			}
			catch(Exception e)
			{
				Logger.LogMessage("SendMessages: Send failed: " + e.Message, Logger.LogType.Internal );
				err = true;
			}

			if( notify )
			{
				if(err)
				{
					MessageBox.Show("Messages processed, errors encountered", "FIX Session Manager", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else
				{
					MessageBox.Show("Messages processed successfully", "FIX Session Manager", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}

		/// <summary>
		/// Holds the mutex for the duration of the send. The catch releases it before rethrowing so
		/// a failed send cannot leave it held.
		/// </summary>
		private void sendFIXMessage(Message msg)
		{
			sendMutex.WaitOne();
			try
			{
				Session.sendToTarget(msg);
			}
			catch(Exception err)
			{
				sendMutex.ReleaseMutex();
				throw err;
			}
			sendMutex.ReleaseMutex();
		}

		/// <summary>
		/// A right click in the message list sets up the Copy-only menu.
		/// </summary>
		private void logMessageView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				setupContextMenus();
			}
		}

		/// <summary>
		/// Handles only the first selected log row. It pulls a FIX message out of subitem 2 and
		/// finds its session under either Sender-Target or Target-Sender order, so messages in both
		/// directions match. It then shows the message with that session's dictionaries. A row
		/// without a FIX message is shown as plain text, and the message list is cleared.
		/// </summary>
		private void logListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			ListView lv = (ListView)sender;
			foreach(ListViewItem li in lv.SelectedItems)
			{
				try
				{
					ListViewItem.ListViewSubItem si = li.SubItems[2];
					string fixMsgStr = getFixMessageString(si.Text);
					if(!fixMsgStr.Equals(string.Empty))
					{
						Message msg = new Message(fixMsgStr);
						string beginString = msg.getHeader().getField(8);
						string senderCompID = msg.getHeader().getField(49);
						string targ = msg.getHeader().getField(56);
						string name1 = beginString + "-" + senderCompID + "-" + targ;
						string name2 = beginString + "-" + targ + "-" + senderCompID;
						SessionExecutor sessStatus = (SessionExecutor)this.sessionStatus[name1];
						if(sessStatus == null)
						{
							sessStatus = (SessionExecutor)this.sessionStatus[name2];
						}
						if(sessStatus != null)
						{
							try
							{
								SessionProperties sp = sessStatus.Properties;
								logForm.Dictionary = fds.getDictionary(getDictionaryName(sp));
								logForm.ChangeDataView(fixMsgStr, fds.getDataDictionary((getDictionaryName(sp))));
							}
							catch
							{
							}
						}
					}
					else
					{
						Logger.LogText.Text = si.Text;
						Logger.MessageListView.Items.Clear();
					}
					break;
				}
				catch
				{
					break;
				}
			}
		}

		/// <summary>
		/// Finds "8=FIX" after position 0, skips 12 characters to reach the BodyLength digits, and
		/// cuts out the whole message. With 8=FIX.4.2, SOH and 9= making up those 12 characters,
		/// and 9=65, the result is 12 + 65 + 2 + 8 = 87 characters. The 8 covers the SOH after the
		/// length and a trailing 10=nnn plus SOH. A match at index 0, or a missing SOH, returns the
		/// empty string.
		/// </summary>
		private string getFixMessageString(string str)
		{
			string begStr = @"8=FIX";
			int begChkSumStrSz = 12;

			int beg = str.IndexOf(begStr);
			if(beg > 0)
			{
				int beg1 = beg + begChkSumStrSz;
				if(beg1 > 0)
				{
					int end = str.IndexOf((char)SOH.VALUE, beg1);
					if(end > beg1)
					{
						int len = end - beg1;
						string strBodyLength = str.Substring(beg1, len);
						int size = Convert.ToInt32(strBodyLength);
						int totalLen = begChkSumStrSz + size + len + 8;
						string fixMsgStr = str.Substring(beg, totalLen);
						return fixMsgStr;
					}
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Opened with FileShare.ReadWrite so the file can be read while other handles have it open
		/// for writing. Each line with a FIX message is parsed with the matching session's data
		/// dictionary, or the general one if no session matches, and queued into msgTables.
		/// Unparseable lines are skipped. A missing file throws to the caller.
		/// </summary>
		private void loadMessagesFromFile(string fileName)
		{
			FileStream aFile = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			StreamReader aReader = new StreamReader(aFile);

			while(aReader.Peek() >= 0)
			{
				try
				{
					string msgStr = getFixMessageString(aReader.ReadLine());
					if(!msgStr.Equals(string.Empty))
					{
						Message msg = new Message(msgStr);
						string beginString = msg.getHeader().getField(8);
						string sender = msg.getHeader().getField(49);
						string targ = msg.getHeader().getField(56);
						string name1 = beginString + "-" + sender + "-" + targ;
						string name2 = beginString + "-" + targ + "-" + sender;
						SessionExecutor sessStatus = (SessionExecutor)this.sessionStatus[name1];
						if(sessStatus == null)
						{
							sessStatus = (SessionExecutor)this.sessionStatus[name2];
						}

						if(sessStatus != null)
						{
							try
							{
								SessionProperties sp = sessStatus.Properties;
								msg = new Message(msgStr, fds.getDataDictionary(getDictionaryName(sp)));
								msgTables.AddMessage(msg);
							}
							catch
							{
							}
						}
						else
						{
							msg = new Message(msgStr, fds.getDataDictionary(getGeneralProperties().DataDictionary));
							msgTables.AddMessage(msg);
						}
					}
				}
				catch
				{
				}
			}
			aReader.Close();
		}

		/// <summary>
		/// Lower-case hex, two digits per byte; for example {0x1F, 0xA0} gives "1fa0".
		/// </summary>
		private string ByteArrayToString(byte[] arr)
		{
			string str = string.Empty;
			for(int i = 0; i <= arr.Length - 1; i++)
				str = str + arr[i].ToString("X2").ToLower();
			return str;
		}

		private byte[] StringToByteArray(string str)
		{
			int len = str.Length / 2;
			byte[] arr = new byte[len];
			for(int i = 0; i <= len - 1; i++)
			{
				arr[i] = Convert.ToByte(str.Substring(i * 2, 2), 16);
			}
			return arr;
		}

		/// <summary>
		/// Hashes the UTF-8 bytes of the string, giving a 20-byte SHA-1 digest.
		/// </summary>
		private byte[] GetSHA1Hash(string str)
		{
			System.Text.UTF8Encoding utf = new System.Text.UTF8Encoding();
			byte[] data = utf.GetBytes(str);
			SHA1Managed sha = new SHA1Managed();
			return sha.ComputeHash(data);
		}

		private Message getSortedMessage(Message msg, SessionID sessionID)
		{		
			string name = getSessionName(sessionID);
			SessionExecutor ss = (SessionExecutor)sessionStatus[name];

			FieldDictionary dict = fds.getDictionary(getDictionaryName(ss.Properties));
			DataDictionary dd = fds.getDataDictionary(getDictionaryName(ss.Properties));

			int[] headerTagOrder = dict.GetTagOrder("header");
			int[] bodyTagOrder = dict.GetTagOrder(msg.getHeader().getField(35));
			int[] trailerTagOrder = dict.GetTagOrder("trailer");

			Message msg1 = new Message(headerTagOrder, bodyTagOrder, trailerTagOrder, msg.ToString(), dd);
			return msg1;

		}

		/// <summary>
		/// Signs a canonical copy of the message. The copy is rebuilt in dictionary tag order with
		/// every header and trailer field stripped, except the sender (OnBehalfOfCompID if set,
		/// else SenderCompID), the target (DeliverToCompID if set, else TargetCompID) and the 9481
		/// timestamp. Its body text is SHA-1 hashed and RSA PKCS#1 signed with the certificate key.
		/// Any failure is logged and throws DoNotSend, so the message is not sent.
		/// </summary>
		private string getEMXDigSignature(Message msg, SessionID sessionID)
		{
			// Get a reference to the session
			string name = getSessionName(sessionID);
			SessionExecutor ss = (SessionExecutor)sessionStatus[name];

			// Get a reference to the field dictionary
			FieldDictionary dict = fds.getDictionary(getDictionaryName(ss.Properties));

			// Get a reference to the data dictionary
			DataDictionary dd = fds.getDataDictionary(getDictionaryName(ss.Properties));

			// Get the tag order, particularly the header, specific message, and trailer to iterate through below
			int[] headerTagOrder = dict.GetTagOrder("header");
			int[] bodyTagOrder = dict.GetTagOrder(msg.getHeader().getField(35));
			int[] trailerTagOrder = dict.GetTagOrder("trailer");

			// Sort the message into dictionary order
			Message wmsg = new Message(headerTagOrder, bodyTagOrder, trailerTagOrder, msg.ToString(), dd);
	
			// Replace the SenderCompID and TargetCompID
			SenderCompID sender = new SenderCompID();
			OnBehalfOfCompID senderOnBehalf = new OnBehalfOfCompID();
			DeliverToCompID targDeliver = new DeliverToCompID();
			TargetCompID targ = new TargetCompID();

			X509Certificate cert1 = ss.Properties.EMXCertificate;

			try
			{
				if(msg.getHeader().isSetField(senderOnBehalf))
				{
					msg.getHeader().getField(senderOnBehalf);
					sender.setValue(senderOnBehalf.getValue());
				}
				else
				{
					msg.getHeader().getField(sender);
				}

				if(msg.getHeader().isSetField(targDeliver))
				{
					msg.getHeader().getField(targDeliver);
					targ.setValue(targDeliver.getValue());
				}
				else
				{
					msg.getHeader().getField(targ);
				}

				// Read from the original message, so the caller must have set 9481 already.
				UtcTimeStampField tstamp = new UtcTimeStampField(9481);
				msg.getTrailer().getField(tstamp);

				// Strip out the header and trailer fields
				foreach(int tag1 in headerTagOrder)
				{
					if(wmsg.getHeader().isSetField(tag1))
					{
						wmsg.getHeader().removeField(tag1);
					}
				}

				foreach(int tag1 in trailerTagOrder)
				{
					if(wmsg.getTrailer().isSetField(tag1))
					{
						wmsg.getTrailer().removeField(tag1);
					}
				}

				// set the comp ids back
				wmsg.getHeader().setField(sender);
				wmsg.getHeader().setField(targ);
				wmsg.getTrailer().setField(tstamp);

				// put message into string for a few conversions
				string wmsgStr = wmsg.ToString();

				// extract the body string using the body length value
				string bodyStrByRef = string.Empty;
				string bodyLengthStrByRef = "9=";
				// Locates the first 9= and reads its value up to the next SOH. For example, 9=12
				// followed by SOH means the 12 characters after that SOH are signed. If no 9= is
				// found, the empty string is hashed.
				int bodyLengthPos = wmsgStr.IndexOf(bodyLengthStrByRef);	
				if(bodyLengthPos >= 0)
				{
					int j = bodyLengthPos + 2;
					int k = wmsgStr.IndexOf((char)SOH.VALUE, j);
					if(k > j)
					{
						int l = k - j;
						string bodyLengthVal = wmsgStr.Substring(j, l);
						int bodyLength = Convert.ToInt32(bodyLengthVal);
						bodyStrByRef = wmsgStr.Substring((k + 1), bodyLength);				
					}
				}
				Logger.LogMessage("body string used for signature: " + bodyStrByRef, Logger.LogType.Debug );

				// Cert details
				string certIssuerBase64 = cert1.GetIssuerName();
				byte[] certSerialB64 = cert1.GetSerialNumber();
				// The serial number bytes are reversed before hex encoding.
				Array.Reverse(certSerialB64);
				string certSerialNumberB64 = ByteArrayToString(certSerialB64);

				// create the signature format object, set the cert/key object and sha-1 digest object
				RSAPKCS1SignatureFormatter signingFormat = new RSAPKCS1SignatureFormatter(cert1.Key);
				signingFormat.SetHashAlgorithm("SHA1");

				// convert the body string into and array for hashing then sign the array, get the signed byte array representation
				byte[] data = GetSHA1Hash(bodyStrByRef);
				byte[] signed = signingFormat.CreateSignature(data);
			
				// append the signature components together
				string SDS = "1.0~SHA-1~RSA~" + certIssuerBase64 + "~" + certSerialNumberB64 + "~" + ByteArrayToString(signed);

				return SDS;
			}
			catch(Exception err)
			{
				Logger.LogMessage("getEMXDigSignature: signature not created, message not sent: " + err.Message, Logger.LogType.Internal );
				throw new DoNotSend();
			}
			return string.Empty;
		}
		#endregion
	}
}
