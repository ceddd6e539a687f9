/*
 * Connects Excel to a FIX session manager. On load it adds an XLFiX toolbar menu and a Send
 * command on the cell and row shortcut menus, and hooks workbook and right-click events. Sending
 * reads a selected range's values as a 2-D array and hands it to the single static session manager
 * form. Received messages either stream into one protected worksheet per message table in the
 * chosen workbook (auto-parse), or wait in the table queues until an outside caller of Receive,
 * alerted through the shared MessageEvents object, collects them. Hidden workbook names prefixed
 * XLFiX_ keep window positions, the settings file name and each message sheet's range. Nearly
 * every Excel call runs with the thread culture switched to en-US, then switched back.
 */
namespace XLFiX
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Drawing;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Security.Cryptography;
    using System.Text;
    using System.Windows.Forms;
    using System.IO;
    using System.Xml;
    using EXCEL = Microsoft.Office.Interop.Excel;
    using EXTENSIBILITY = Extensibility;
    using MICROSOFT = Microsoft.Office.Core;
    using LogTypes = QuickFix.Logger.LogType;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using Microsoft.Win32;
    using QuickFix;

    /// <summary>
    /// The XLFiX Add-In plugin for Microsoft Excel. 
    /// It displays FIX messages in Excel sheets.
    /// </summary>
    [Guid("0B563732-3D75-4476-99EE-96FFB7B5B0FA"), ProgId("XLFiX.Connect")]
    public partial class Connect : EXTENSIBILITY.IDTExtensibility2, IXLFiX
    {
        #region Private Members

        // Version Identifier
        private const string VERSION_ID = "XLFiX.4.1.11";
        private const int INITIAL_RAW_DATA_CAPACITY = 1000;
        // Licensing Stuff
        private const string ACTIVATION_PREFIX = "XLFiX";    // use this as a salt
        private const int MAX_SHEET_ROWS = 65535;
        /// <summary>
        /// Captured once, when the instance is built. GetSelectedCultureInfo always restores this
        /// value, not whatever culture the thread had just before the matching switch to en-US, so
        /// a culture change made later on this thread is undone by the next restore.
        /// </summary>
        private System.Globalization.CultureInfo selectedCI = System.Threading.Thread.CurrentThread.CurrentCulture;
        /// <summary>
        /// Culture set on the thread around Excel calls by GetRequiredCultureInfo, so that Excel
        /// object-model calls and the Convert/ToString conversions done in between follow en-US
        /// rules whatever the user's regional settings are.
        /// </summary>
        private System.Globalization.CultureInfo requiredCI = new System.Globalization.CultureInfo("en-US");
        /// <summary>
        /// Static, so it is shared by every Connect instance. UpdateMessageSheet holds it while it
        /// writes one batch, renames the range and dequeues that batch.
        /// </summary>
        private static object msgLock = new object();
        /// <summary>
        /// Static lock held by UpdateMessageSheet for a whole table update, so two refreshes cannot
        /// write to the sheets at the same time. msgLock is taken inside it, always in that order.
        /// </summary>
        private static object sheetLock = new object();
        /// <summary>
        /// Set from the host object in OnConnection and cleared in OnDisconnection. Every sheet,
        /// name and screen-updating call in this class goes through it, so those calls fail (and
        /// are mostly swallowed) after disconnection.
        /// </summary>
        private EXCEL.Application excelApp;
        private object addInInstance;
        /// <summary>
        /// Created in OnConnection with VERSION_ID, shown by the About button and disposed in
        /// OnDisconnection.
        /// </summary>
        private AboutForm frmAbout;
        /// <summary>
        /// Toolbar added as a temporary command bar named after ACTIVATION_PREFIX. Deleting it in
        /// OnDisconnection also removes the popup menu and the three buttons placed on it.
        /// </summary>
        private MICROSOFT.CommandBar excelToolbar;
        /// <summary>
        /// Excel's built-in "Cell" shortcut menu, looked up by name. The add-in only adds a button
        /// to it and removes that button again on disconnection.
        /// </summary>
        private MICROSOFT.CommandBar excelPopupCell;
        /// <summary>
        /// Excel's built-in "Row" shortcut menu, handled the same way as the cell menu.
        /// </summary>
        private MICROSOFT.CommandBar excelPopupRow;
        /// <summary>
        /// Send button on the cell shortcut menu. It lives on a built-in menu, so OnDisconnection
        /// deletes it on its own. OnSheetBeforeRightClick enables it only while a session manager
        /// exists.
        /// </summary>
        private MICROSOFT.CommandBarButton sendButtonCell;
        /// <summary>
        /// Send button on the row shortcut menu. Same lifetime and enabling rule as the cell
        /// button.
        /// </summary>
        private MICROSOFT.CommandBarButton sendButtonRow;
        /// <summary>
        /// Popup captioned with ACTIVATION_PREFIX on the add-in toolbar. It holds the Session
        /// Manager, Dictionary Editor and About buttons.
        /// </summary>
        private MICROSOFT.CommandBarPopup fixMenu;
        private MICROSOFT.CommandBarButton managerButton;
        private MICROSOFT.CommandBarButton dictEditorButton;
        private MICROSOFT.CommandBarButton aboutButton;
        private string settingsFileName;
        /// <summary>
        /// Static instance returned by GetMessageEvents. OnDisconnected raises its disconnect event
        /// and UpdateMessageInterface raises its message event, so outside clients learn when to
        /// call Receive.
        /// </summary>
        private static MessageEvents msgEvents = new MessageEvents();
        /// <summary>
        /// Kept in a field so that OnDisconnection removes the same delegate object that
        /// OnConnection added to WorkbookBeforeClose.
        /// </summary>
        private EXCEL.AppEvents_WorkbookBeforeCloseEventHandler EventDel_BeforeBookClose;
        private EXCEL.Range tmpMessageList;
        /// <summary>
        /// Range under the most recent right-click, saved by OnSheetBeforeRightClick. The
        /// shortcut-menu Send button sends exactly this range, not the current selection at click
        /// time.
        /// </summary>
        private EXCEL.Range tmpPopupMessageList;
        /// <summary>
        /// Workbook that holds the message sheets and the XLFiX_ names. CreateMessageTables sets
        /// it. Closing it clears it (only while a manager exists), and so does a Save As. While it
        /// is null, no positions or names are saved and no sheets are updated.
        /// </summary>
        private EXCEL.Workbook fixBook;
        /// <summary>
        /// When true, incoming messages are written straight into worksheets and Receive returns
        /// nothing. When false, messages stay queued for Receive. CreateMessageTables sets it from
        /// the session properties.
        /// </summary>
        private bool autoParse = false;
        /// <summary>
        /// Field dictionary taken from the message tables in CreateMessageTables.
        /// FormatMessageSheet uses it for column number formats and OnMessageSent passes it on when
        /// admin tags are added. OnWorkbookClose clears it.
        /// </summary>
        private FieldDictionary fieldDict;
        /// <summary>
        /// Set at the start of ManagerClosing and reset when a new manager form is created. While
        /// it is true, OnBeginShutdown, OnWorkbookClose and OnWorkbookSave skip the progress
        /// dialog, because the manager is already going away.
        /// </summary>
        private bool isManagerClosing;
        private System.IAsyncResult ar;
        /// <summary>
        /// Cache from a tag-range reference string (for example "Sheet1!$A$1:$D$2") to the 2-D
        /// value array last read from that range. OnMessageSent replaces an entry each time it
        /// reads the range again, and falls back to the cached entry when Excel cannot be read.
        /// </summary>
        private Hashtable adminTags = new Hashtable();
        /// <summary>
        /// Null whenever the dictionary editor window is closed. InitializeDictEditorDialog creates
        /// and wires a new form only in that case, and DictEditorClosed sets it back to null.
        /// </summary>
        private DataDictionaryEditorForm dictEditor;
        /// <summary>
        /// Static, so one session manager is shared by all instances. Send, Receive, StartAll,
        /// StopAll and the right-click enabling all treat null as "no sessions available".
        /// ManagerClosed sets it back to null.
        /// </summary>
        private static SessionManagerForm frmManager;

        // Delegate declarations used to marshal from non UI thread back to UI thread
        private delegate void SetScreenUpdatesOffDelegate();
        /// <summary>
        /// Signature shared by both screen-updating marshalers. InvokeScreenUpdatesOff/On pass
        /// these instances to Control.Invoke on the manager form.
        /// </summary>
        private delegate void SetScreenUpdatesOnDelegate();
        /// <summary>
        /// Built once in the constructor. It wraps SetScreenUpdatesOff so that the call can be run
        /// on the manager form's thread.
        /// </summary>
        private SetScreenUpdatesOffDelegate SetScreenUpdatesOffMarshaler;
        /// <summary>
        /// Built once in the constructor. It wraps SetScreenUpdatesOn in the same way.
        /// </summary>
        private SetScreenUpdatesOnDelegate SetScreenUpdatesOnMarshaler;

        // HighResTimer to use for timing sheet updates
        private class HighResTimer
        {
            // The timer is based upon the "Performance counter" which
            // is an internal windows high resolution timer.  Windows has
            // two functions that are used to access the performance
            // counter: QueryPerformanceCounter and QueryPerformanceFrequency.
            [System.Runtime.InteropServices.DllImport("kernel32", EntryPoint="QueryPerformanceFrequency", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
            static extern long QueryFrequency(ref long lpFrequency);
            /// <summary>
            /// The counter value is written into the ref argument. The declared return value is
            /// never read by this class.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("kernel32", EntryPoint="QueryPerformanceCounter", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, SetLastError=true)]
            static extern long QueryCounter(ref long lpPerformanceCount);

            /// <summary>
            /// Reads the counter frequency (ticks per second) once, so Elapsed can turn a tick
            /// difference into seconds.
            /// </summary>
            public HighResTimer()
            {
                // If this call leaves cyFrequency at 0, Elapsed returns 0 instead of dividing by
                // zero.
                QueryFrequency(ref cyFrequency);
            }

            /// <summary>
            /// Records the starting tick count. cyStopped is not reset, so calling StartTimer again
            /// on a stopped timer still measures up to the old stop point.
            /// </summary>
            public void StartTimer()
            {
                QueryCounter(ref cyStarted);
            }

            /// <summary>
            /// Freezes the end point. After this call Elapsed keeps returning the same value.
            /// </summary>
            public void StopTimer()
            {
                QueryCounter(ref cyStopped);
            }

            /// <summary>
            /// Seconds between StartTimer and StopTimer, or between StartTimer and now while
            /// cyStopped is still 0. For example, a frequency of 10,000,000 and a tick difference
            /// of 25,000,000 gives 2.5.
            /// </summary>
            public double Elapsed
            {
                get
                {
                    long cyNow = 0;

                    // A cyStopped of 0 is taken to mean "still running", so the current counter is
                    // read instead.
                    if(cyStopped == 0)
                        QueryCounter(ref cyNow);
                    else
                        cyNow = cyStopped;

                    // Both differences are cast to double before dividing, so fractions of a
                    // second survive. A zero frequency yields 0.
                    return cyFrequency > 0 ? (double) (cyNow - cyStarted) / (double) cyFrequency : 0;
                }
            }

            // Fields
            private long cyFrequency;
            /// <summary>
            /// Zero until StartTimer runs, in which case Elapsed measures from counter value 0.
            /// </summary>
            private long cyStarted;
            /// <summary>
            /// Zero means "not stopped". Elapsed reads it to choose between a live and a frozen end
            /// point.
            /// </summary>
            private long cyStopped;
        }

        #endregion Private Members

        /// <summary>
        /// Constructor of Connection class
        /// </summary>
        public Connect()
        {
            // Until CreateMessageTables reads the session properties, messages are left queued for
            // Receive rather than written to sheets.
            autoParse = false;

            // Initialize stuff to use for marshalling back to Excel's UI thread
            this.SetScreenUpdatesOffMarshaler = new SetScreenUpdatesOffDelegate(this.SetScreenUpdatesOff);
            // Both marshalers are created before any manager exists. The Invoke wrappers check for
            // a manager before using them.
            this.SetScreenUpdatesOnMarshaler = new SetScreenUpdatesOnDelegate(this.SetScreenUpdatesOn);
        }

        #region IDTExtensibility2 Members

        /// <summary>
        /// Called by Excel when the add-in is loaded: puts the XLFiX menu (Session Manager, Dictionary Editor,
        /// About) on its own toolbar, a Send button on the cell and row shortcut menus, and hooks the workbook
        /// and right-click events.
        /// </summary>
        public void OnConnection(object application, EXTENSIBILITY.ext_ConnectMode connectMode, object addInInst, ref Array custom)
        {
            // Missing.Value stands in for every optional COM argument that is not set.
            object missing = Missing.Value;
            // The host object is cast to Excel's Application. All later Excel work goes through
            // this reference.
            this.excelApp = (EXCEL.Application) application;
            this.addInInstance = addInInst;
            // The About form is built eagerly, so OnDisconnection can dispose it without a null
            // check.
            this.frmAbout = new AboutForm(VERSION_ID);
            try
            {
                // The last argument makes the toolbar temporary. It is not kept in Excel's saved
                // toolbars, and OnDisconnection deletes it explicitly as well.
                this.excelToolbar = this.excelApp.CommandBars.Add(ACTIVATION_PREFIX, MICROSOFT.MsoBarPosition.msoBarTop, false, true);
                this.excelToolbar.Visible = true;
                // The final true creates the popup as a temporary control.
                this.fixMenu = (MICROSOFT.CommandBarPopup) this.excelToolbar.Controls.Add(MICROSOFT.MsoControlType.msoControlPopup, missing, missing, missing, true);
                this.fixMenu.Caption = ACTIVATION_PREFIX;
                // The three menu buttons are added in this order, so they appear in this order
                // under the XLFiX popup.
                this.managerButton = this.AddButton(this.fixMenu.Controls, "Session Manager...", this.ManagerButton_Click);
                this.dictEditorButton = this.AddButton(this.fixMenu.Controls, "Dictionary Editor...", this.DictEditorButton_Click);
                this.aboutButton = this.AddButton(this.fixMenu.Controls, "About XLFiX...", this.AboutButton_Click);
                // Built-in shortcut menus are fetched by name. An exception here, or anywhere in
                // this block, jumps to the message box, and steps not yet done (including the
                // event hooks) are skipped.
                this.excelPopupCell = this.excelApp.CommandBars["Cell"];
                this.excelPopupRow = this.excelApp.CommandBars["Row"];
                this.sendButtonCell = this.AddButton(this.excelPopupCell.Controls, "Send FIX Message(s)", this.SendButtonButton_Click);
                this.sendButtonRow = this.AddButton(this.excelPopupRow.Controls, "Send FIX Message(s)", this.SendButtonButton_Click);
                // Starts a separator group above the Send entries on both shortcut menus.
                this.sendButtonCell.BeginGroup = this.sendButtonRow.BeginGroup = true;

                // This delegate is stored so the exact instance can be removed later. The other
                // handlers are added inline and removed with freshly built delegates.
                this.EventDel_BeforeBookClose = new EXCEL.AppEvents_WorkbookBeforeCloseEventHandler(this.OnWorkbookClose);
                this.excelApp.WorkbookBeforeClose += this.EventDel_BeforeBookClose;
                this.excelApp.WorkbookOpen += new EXCEL.AppEvents_WorkbookOpenEventHandler(this.OnWorkbookOpen);
                this.excelApp.WorkbookBeforeSave += new EXCEL.AppEvents_WorkbookBeforeSaveEventHandler(this.OnWorkbookSave);
                // Right-click is hooked so the target range is captured, and the Send buttons are
                // enabled or disabled just before the shortcut menu appears.
                this.excelApp.SheetBeforeRightClick += new EXCEL.AppEvents_SheetBeforeRightClickEventHandler(this.OnSheetBeforeRightClick);
            }
            catch(Exception ex)
            {
                // Load failures are only reported to the user. The add-in stays connected with
                // whatever pieces were created before the exception.
                Interaction.MsgBox("XLFiX failed to load: " + ex.Message, MsgBoxStyle.Exclamation, ACTIVATION_PREFIX);
            }
        }

        /// <summary>
        /// Adds a temporary caption-only button to the given controls collection and attaches the
        /// click handler. The returned button is kept in a field so it can be disabled or deleted
        /// later.
        /// </summary>
        private MICROSOFT.CommandBarButton AddButton(MICROSOFT.CommandBarControls controls, string caption,
                                                     MICROSOFT._CommandBarButtonEvents_ClickEventHandler click)
        {
            object missing = Missing.Value;
            MICROSOFT.CommandBarButton button = (MICROSOFT.CommandBarButton) controls.Add(MICROSOFT.MsoControlType.msoControlButton, missing, missing, missing, true);
            button.Caption = caption;
            // The tag is ACTIVATION_PREFIX followed by the caption, e.g. "XLFiXAbout XLFiX...".
            // Both Send buttons share a caption and therefore get the same tag.
            button.Tag = ACTIVATION_PREFIX + caption;
            button.Style = MICROSOFT.MsoButtonStyle.msoButtonCaption;
            button.Click += click;
            return button;
        }

        /// <summary>
        /// Called by Excel when the add-in is unloaded: closes its windows (unless Excel is shutting down, when
        /// OnBeginShutdown has done so), removes its menus and unhooks the events.
        /// </summary>
        public void OnDisconnection(EXTENSIBILITY.ext_DisconnectMode removeMode, ref Array custom)
        {
            // On host shutdown Excel has already called OnBeginShutdown, so the windows are closed
            // here only for other unload modes, such as the user removing the add-in.
            if(removeMode != EXTENSIBILITY.ext_DisconnectMode.ext_dm_HostShutdown)
                this.OnBeginShutdown(ref custom);
            // Unhooking and deleting run as one block. The first failure skips the remaining
            // steps, but the references are still cleared afterwards.
            try
            {
                this.excelApp.WorkbookBeforeClose -= this.EventDel_BeforeBookClose;
                this.excelApp.WorkbookOpen -= new EXCEL.AppEvents_WorkbookOpenEventHandler(this.OnWorkbookOpen);
                this.excelApp.WorkbookBeforeSave -= new EXCEL.AppEvents_WorkbookBeforeSaveEventHandler(this.OnWorkbookSave);
                this.excelApp.SheetBeforeRightClick -= new EXCEL.AppEvents_SheetBeforeRightClickEventHandler(this.OnSheetBeforeRightClick);
                this.sendButtonCell.Delete(Missing.Value);
                this.sendButtonRow.Delete(Missing.Value);
                // Deleting the toolbar also removes the popup and its three buttons. Only the Send
                // buttons on the built-in menus need separate deletion.
                this.excelToolbar.Delete();
                this.frmAbout.Dispose();
            }
            catch(Exception ex)
            {
            }
            this.excelApp = null;
            this.addInInstance = null;
        }

        /// <summary>
        /// Closes the dictionary editor and, unless the manager is already closing, shows a modal
        /// ProgressForm for the manager and waits for it. Errors are swallowed, so shutdown
        /// continues either way.
        /// </summary>
        public void OnBeginShutdown(ref Array custom)
        {
            try
            {
                if(this.dictEditor != null)
                {
                    // Closing raises DictEditorClosing, which saves the window position into the
                    // FIX workbook, and DictEditorClosed, which clears dictEditor.
                    this.dictEditor.Close();
                }
                // The progress dialog is skipped when ManagerClosing has already started, to avoid
                // a second shutdown sequence for the same form.
                if(frmManager != null && !this.isManagerClosing)
                {
                    ProgressForm dlg = new ProgressForm(frmManager);
                    // ShowDialog blocks here until the ProgressForm closes. The result is not
                    // checked.
                    DialogResult res = dlg.ShowDialog();
                }
            }
            catch(Exception ex)
            {
            }
        }

        public void OnAddInsUpdate(ref Array custom)
        {
        }

        public void OnStartupComplete(ref Array custom)
        {
        }

        #endregion IDTExtensibility2 Members

        #region IXLFiX Members
        /// <summary>
        /// Sends messages in the range to the FIX engine.
        /// </summary>
        /// <param name="obj">
        /// Object containing message data.
        /// </param>
        public bool Send(object obj)
        {
            // Stays false for a null argument or any failed send, and that value is returned to
            // the caller.
            bool isSuccess = false;
            QuickFix.Logger.LogMessage("IXLFiX.Send: processing...", LogTypes.LOG_INFO);
            if(obj == null)
            {
                QuickFix.Logger.LogMessage("IXLFiX.Send: failed: no range submitted",
                                           LogTypes.LOG_ERROR);
            }
            else
            {
                // An array is passed on unchanged. Anything else is cast to an Excel Range, and a
                // non-Range object throws InvalidCastException out of this method, because no
                // handler covers the cast.
                if(obj.GetType().IsArray)
                {
                    // obj is typed as object, so this call binds to the object overload, which
                    // casts to System.Array.
                    isSuccess = (bool) this.SendMessages(obj, false);
                }
                else
                {
                    EXCEL.Range rng = (EXCEL.Range) obj;
                    // rng is typed as Range, so this call binds to the Range overload, which reads
                    // the range's values under en-US culture.
                    isSuccess = (bool) this.SendMessages(rng, false);
                }
                if(isSuccess)
                    QuickFix.Logger.LogMessage("IXLFiX.Send: messages submitted sending", LogTypes.LOG_INFO);
                else
                    QuickFix.Logger.LogMessage("IXLFiX.Send: messages not submitted", LogTypes.LOG_ERROR);
            }
            return isSuccess;
        }

        /// <summary>
        /// Gets a 2-D array containing all  'unread' messages in the message queue.
        /// </summary>
        /// <returns>
        /// MessageTable - if no messages 'Data' = null, otherwise 'Data' is 2-D array of the form: [rows,columns]. 
        /// The first row is number of messages retrieved, the second row is the top row of the 
        /// messages which correspond to the logon message tags.
        /// </returns>
        public MessageTable Receive(string tableName)
        {
            // Starts as an empty MessageTable. It is returned unchanged when auto-parse is on, no
            // manager exists, the table is missing or empty, or an exception occurs.
            MessageTable message = new MessageTable();
            QuickFix.Logger.LogMessage("IXLFiX.Receive: processing " + tableName + "...",
                                       LogTypes.LOG_DEBUG);
            try
            {
                // With auto-parse on, messages go to worksheets instead, so Receive serves nothing
                // then.
                if(!autoParse && frmManager != null)
                {
                    // Each failure case is only logged at debug level. The caller cannot tell them
                    // apart, because all of them return the empty table.
                    if(frmManager.MessageTables == null)
                        QuickFix.Logger.LogMessage("IXLFiX.Receive: no message tables!!! ",
                                                   LogTypes.LOG_DEBUG);
                    else if(frmManager.MessageTables.GetTable(tableName) == null)
                        QuickFix.Logger.LogMessage("IXLFiX.Receive: no " + tableName + " table found",
                                                   LogTypes.LOG_DEBUG);
                    else if(frmManager.MessageTables.GetTable(tableName).QueueCount <= 0)
                        QuickFix.Logger.LogMessage("IXLFiX.Receive: no messages found in " + tableName,
                                                   LogTypes.LOG_DEBUG);
                    else
                    {
                        // The table is looked up a third time here. The checks above have already
                        // confirmed that it exists and has queued messages.
                        Table table = frmManager.MessageTables.GetTable(tableName);
                        // The batch, its message count, the column count and the column names are
                        // taken together, before the batch is dequeued.
                        message = new MessageTable(table.NextBatch,
                                                   table.BatchCount,
                                                   table.ColumnNames.Count,
                                                   table.ColumnNames);
                        QuickFix.Logger.LogMessage("IXLFiX.Receive: retrieving " +
                                                   Convert.ToString(table.BatchCount) +
                                                   " messages...", LogTypes.LOG_DEBUG);
                        // Removes the batch just returned, so the next Receive call gets the
                        // following batch instead of the same one again.
                        table.DequeueBatch();
                        QuickFix.Logger.LogMessage("IXLFiX.Receive: ...messages retrieved",
                                                   LogTypes.LOG_DEBUG);
                    }
                }
            }
            catch(Exception ex)
            {
                QuickFix.Logger.LogMessage("IXLFiX.Receive: failed to get messages for " +
                                           tableName + ":" + ex.Message,
                                           LogTypes.LOG_ERROR);
            }
            // Also reached after an exception, returning whatever message held at that point.
            return message;
        }

        /// <summary>
        /// Starts all the FIX Engine Sessions
        /// </summary>
        public void StartAll()
        {
            // Nothing happens, and nothing is logged, when no manager exists. The debug message is
            // logged only after Start returns.
            try
            {
                if(frmManager != null)
                {
                    // Start is called on the UI manager form directly from whatever thread the
                    // caller is on.
                    frmManager.Start();
                    QuickFix.Logger.LogMessage("IXLFiX.StartAll: starting...",
                                               LogTypes.LOG_DEBUG);
                }
            }
            catch(Exception ex)
            {
                QuickFix.Logger.LogMessage("IXLFiX.StartAll: failure:" + ex.Message,
                                           LogTypes.LOG_ERROR);
            }
        }

        /// <summary>
        /// Stops all the FIX Engine Sessions
        /// </summary>
        public void StopAll()
        {
            // Mirror of StartAll: a missing manager is ignored silently, and only exceptions are
            // logged.
            try
            {
                if(frmManager != null)
                {
                    frmManager.Stop();
                    QuickFix.Logger.LogMessage("IXLFiX.StopAll: stopping...",
                                               LogTypes.LOG_DEBUG);
                }
            }
            catch(Exception ex)
            {
                QuickFix.Logger.LogMessage("IXLFiX.StopAll: failure:" + ex.Message,
                                           LogTypes.LOG_ERROR);
            }
        }

        /// <summary>
        /// Gives outside callers access to the add-in log. Logging failures are swallowed, so
        /// callers never see an exception from here.
        /// </summary>
        public void Log(string msg, LogTypes logType)
        {
            try
            {
                QuickFix.Logger.LogMessage(msg, logType);
            }
            catch(Exception ex)
            {
            }
        }

        /// <summary>
        /// Gets data containing information about events raised by the XLFiX DLL
        /// </summary>
        public MessageEvents GetMessageEvents
        { get { return msgEvents; } }

        #endregion IXLFiX Members

        #region Excel Event Handlers

        /// <summary>
        /// Runs before Excel shows its shortcut menu. Cancel is left alone, so the menu always
        /// opens.
        /// </summary>
        private void OnSheetBeforeRightClick(object Sh,
                                             EXCEL.Range Target,
                                             ref bool Cancel)
        {
            try
            {
                // Saved for SendButtonButton_Click. A multi-cell target gives a 2-D value array. A
                // single cell does not, and that send then fails.
                this.tmpPopupMessageList = Target;
                // Sending needs a session manager, so both Send entries are greyed out until one
                // has been opened.
                if(frmManager == null)
                {
                    this.sendButtonCell.Enabled = false;
                    this.sendButtonRow.Enabled = false;
                }
                else
                {
                    this.sendButtonCell.Enabled = true;
                    this.sendButtonRow.Enabled = true;
                }
            }
            catch(Exception ex)
            {
            }
        }

        #endregion Excel Event Handlers

        #region Excel Popup Button Handlers

        /// <summary>
        /// Sends the range saved at the last right-click, with notify set to true. A false return
        /// (no manager, or a read or send failure) is reported in a message box.
        /// </summary>
        private void SendButtonButton_Click(MICROSOFT.CommandBarButton Ctrl,
                                            ref bool CancelDefault)
        {
            if(!(bool) this.SendMessages(this.tmpPopupMessageList, true))
                Interaction.MsgBox("Unable to send messages", MsgBoxStyle.Exclamation, null);
        }
        /// <summary>
        /// Reads the range's values and hands them to the manager. It returns a boxed bool: true
        /// only when a manager exists and SendMessages did not throw.
        /// </summary>
        private object SendMessages(EXCEL.Range rng, bool notify)
        {
            bool ok = false;
            if(frmManager != null)
            {
                try
                {
                    // Switches to en-US before the COM reads. The culture is restored after the
                    // try/catch, so it is restored on failure too.
                    this.GetRequiredCultureInfo("SendMessages");
                    // The array is replaced by the next line's Value2 result. Value2 of a
                    // multi-cell range is a 1-based object[,] sized rows by columns, e.g. [1..3,
                    // 1..4] for A1:D3.
                    object[,] message = new object[rng.Rows.Count+1, rng.Columns.Count+1];
                    // A single-cell range's Value2 is a scalar, not an array, so this cast throws.
                    // The failure is logged and the method returns false.
                    message = (object[,]) rng.Value2;
                    frmManager.SendMessages(message, notify);
                    ok = true;
                }
                catch(Exception ex)
                {
                    QuickFix.Logger.LogMessage("SendMessages: failed to send messages: " + ex.Message,
                                               LogTypes.LOG_ERROR);
                }
                this.GetSelectedCultureInfo("SendMessages");
            }
            return ok;
        }

        /// <summary>
        /// Passes a ready-made array from an outside caller straight to the manager, without
        /// culture switching. Exceptions are swallowed and give false.
        /// </summary>
        private object SendMessages(object arr, bool notify)
        {
            bool ok = false;
            if(frmManager != null)
            {
               try
                {
                    // The cast to System.Array throws for a non-array argument. That is caught,
                    // and false is returned.
                    frmManager.SendMessages((System.Array) arr, notify);
                    ok = true;
                }
                catch(Exception ex)
                {
                }
            }
            return ok;
        }
        #endregion Excel Popup Button Handlers

        #region Excel CommandBar Button Handlers

        /// <summary>
        /// Opens (creating on first use) the session manager, restores its saved position, and
        /// brings it to the front. It only does so while the registry activation key decodes to an
        /// expiry date later than now.
        /// </summary>
        private void ManagerButton_Click(MICROSOFT.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            DateTime expiryDt = this.GetExpiryDate();
            // GetExpiryDate returns 1 Jan year 1 for every missing or invalid key, and that date
            // is never later than now, so each failure case ends in the message box below.
            if(DateTime.Compare(expiryDt, DateTime.Now) > 0)
            {
                // Creation happens only when no manager exists. An existing form is reused with
                // its current sessions.
                this.InitializeManagerDialog();
                // Applies the position and size saved in the FIX workbook, if there is one.
                // Without a workbook, or without a saved value, the form keeps its current bounds.
                this.SetupManager();
                frmManager.Show();
                frmManager.Activate();
                // Show and Activate do not undo minimising, for example after OnWorkbookOpen
                // opened the form minimised, so the state is restored explicitly.
                if(frmManager.WindowState == FormWindowState.Minimized)
                {
                    frmManager.WindowState = FormWindowState.Normal;
                }
            }
            else
            {
                Interaction.MsgBox("Activation Key is not valid", MsgBoxStyle.Exclamation, null);
            }
        }

        /// <summary>
        /// Same activation check and show/restore sequence as the manager button, applied to the
        /// dictionary editor.
        /// </summary>
        private void DictEditorButton_Click(MICROSOFT.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            DateTime expiryDt = this.GetExpiryDate();
            if(DateTime.Compare(expiryDt, DateTime.Now) > 0)
            {
                this.InitializeDictEditorDialog();
                this.SetupDictionaryEditor();
                this.dictEditor.Show();
                this.dictEditor.Activate();
                if(this.dictEditor.WindowState == FormWindowState.Minimized)
                {
                    this.dictEditor.WindowState = FormWindowState.Normal;
                }
            }
            else
            {
                Interaction.MsgBox("Activation Key is not valid", MsgBoxStyle.Exclamation, null);
            }
        }

        /// <summary>
        /// Shows the About form without a modal loop, and without an activation check.
        /// </summary>
        private void AboutButton_Click(MICROSOFT.CommandBarButton Ctrl,
                                       ref bool CancelDefault)
        {
            this.frmAbout.Show();
        }

        /// <summary>
        /// Builds a 36-character activation key for an expiry date given as eight digits: four for
        /// the year, then two for the month, then two for the day. It returns "Invalid Date" when
        /// the date parts are not numeric or do not form a real date.
        /// </summary>
        private string GetActivationKey(string secretStr)
        {
            string fullKeyStr;
            int len = Strings.Len(secretStr);
            byte[] hash;
            string subStr1, subStr;
            DateTime expiryDt;
            string firstPart;
            string secondPart;
            string thirdPart;
            string forthPart;
            string wholeActivationStrHashed;
            try
            {
                // The salted SHA-1 of the eight-digit string, in Base64, is exactly 28 characters
                // (20 bytes give seven 4-character groups). That length lets it be cut into four
                // 7-character pieces.
                hash = this.GetSHA1Hash(ACTIVATION_PREFIX + secretStr);
                wholeActivationStrHashed = Convert.ToBase64String(hash);
                // Strings.Mid is 1-based: characters 1-4 give the year, 5-6 the month and 7-8 the
                // day.
                subStr1 = Strings.Mid(secretStr, 1, 4);
                subStr = Strings.Mid(secretStr, 5, 2);
                string secretStr2 = Strings.Mid(secretStr, 7, 2);
                // Building the DateTime validates the date. A month of 13 or a day past the
                // month's end throws, and the catch turns that into "Invalid Date".
                expiryDt = new DateTime(Convert.ToInt32(subStr1), Convert.ToInt32(subStr), Convert.ToInt32(secretStr2));

                firstPart = Strings.Mid(wholeActivationStrHashed, 1, 7);
                secondPart = Strings.Mid(wholeActivationStrHashed, 8, 7);
                thirdPart = Strings.Mid(wholeActivationStrHashed, 15, 7);
                forthPart = Strings.Mid(wholeActivationStrHashed, 22, 7);
                // Key layout by position: 1-7 hash chars 15-21, 8-9 month, 10-16 hash 1-7, 17-20
                // year, 21-27 hash 22-28, 28-29 day, 30-36 hash 8-14. GetExpiryDate reads it back
                // by these same positions.
                fullKeyStr = thirdPart + subStr + firstPart + subStr1 + forthPart + secretStr2 + secondPart;
            }
            catch(Exception e)
            {
                fullKeyStr = "Invalid Date";
            }
            return fullKeyStr;
        }

        /// <summary>
        /// Returns the 20-byte SHA-1 digest of the string's UTF-8 bytes. Callers prefix
        /// ACTIVATION_PREFIX before hashing and Base64-encode the result.
        /// </summary>
        private byte[] GetSHA1Hash(string str)
        {
            UTF8Encoding x = new UTF8Encoding();
            byte[] encoderStr;
            byte[] buffer;
            SHA1Managed buffer2;
            encoderStr = x.GetBytes(str);
            buffer2 = new SHA1Managed( );
            buffer = buffer2.ComputeHash(encoderStr);
            return buffer;
        }

        /// <summary>
        /// Reads the activation key from the add-in's registry entry under HKLM and returns the
        /// expiry date it encodes. It returns 1 Jan year 1 when the entry or value is missing, when
        /// the embedded hash does not match the embedded date, or when anything throws.
        /// </summary>
        private DateTime GetExpiryDate()
        {
            RegistryKey hklmKey, curVerKey, microSoftKey, ofcKey, excelKey, addinKey;
            string activationKeyStr;
            byte[] encoderActivationStr;
            DateTime expiryDt;
            string month, day, firstPart, secondPart, thirdPart, forthPart, sha1ActivationKeyStr, expiryDtStr;
            try
            {
                hklmKey = Registry.LocalMachine;
                // Each OpenSubKey returns null for a missing key. A null anywhere before the
                // add-in key makes the next call throw, and the catch then returns year 1.
                curVerKey = hklmKey.OpenSubKey("SOFTWARE");
                microSoftKey = curVerKey.OpenSubKey("Microsoft");
                ofcKey = microSoftKey.OpenSubKey("Office");
                excelKey = ofcKey.OpenSubKey("Excel");
                addinKey = excelKey.OpenSubKey("Addins");
                RegistryKey yearKey = addinKey.OpenSubKey("XLFiX.Connect");
                // Without the add-in's own key there is no activation, so the earliest date is
                // returned. The parent keys are left open on this path.
                if(yearKey == null)
                {
                    expiryDt = new DateTime(1, 1, 1);
                    return expiryDt;
                }
                // Convert.ToString of a missing value (null) yields an empty string, which is
                // caught by the empty check below.
                activationKeyStr = Convert.ToString(yearKey.GetValue("ActivationKey"));
                yearKey.Close();
                addinKey.Close();
                excelKey.Close();
                ofcKey.Close();
                microSoftKey.Close();
                curVerKey.Close();
                if(activationKeyStr.Equals(String.Empty))
                {
                    expiryDt = new DateTime(1, 1, 1);
                    return expiryDt;
                }
                // The key is split using the same positions GetActivationKey writes. Here the
                // local named day holds characters 8-9 (the month field) and the local named month
                // holds characters 28-29 (the day field).
                firstPart = Strings.Mid(activationKeyStr, 1, 7);
                day = Strings.Mid(activationKeyStr, 8, 2);
                secondPart = Strings.Mid(activationKeyStr, 10, 7);
                expiryDtStr = Strings.Mid(activationKeyStr, 17, 4);
                thirdPart = Strings.Mid(activationKeyStr, 21, 7);
                month = Strings.Mid(activationKeyStr, 28, 2);
                forthPart = Strings.Mid(activationKeyStr, 30, 7);
                // The arguments are passed as year, then characters 8-9 (month), then characters
                // 28-29 (day), matching the layout written by GetActivationKey. Non-numeric or
                // impossible parts throw and end in the catch.
                expiryDt = new DateTime(Convert.ToInt32(expiryDtStr), Convert.ToInt32(day), Convert.ToInt32(month));
                // Rebuilds the eight-digit string in the same year, month, day order that
                // GetActivationKey hashed, so a genuine key reproduces the same digest.
                string subStr = expiryDtStr + day + month;
                encoderActivationStr = this.GetSHA1Hash(ACTIVATION_PREFIX + subStr);
                sha1ActivationKeyStr = Convert.ToBase64String(encoderActivationStr);
                // Reassembles the four 7-character pieces into hash order (chars 1-7, 8-14, 15-21,
                // 22-28) and requires an exact match with the recomputed digest. Altering the date
                // digits in the key breaks the match.
                if(!sha1ActivationKeyStr.Equals(secondPart + forthPart + firstPart + thirdPart))
                {
                    expiryDt = new DateTime(1, 1, 1);
                    return expiryDt;
                }
                return expiryDt;
            }
            catch(Exception ex)
            {
                expiryDt = new DateTime(1, 1, 1);
                return expiryDt;
            }
        }
        #endregion Excel CommandBar Button Handlers

        #region DictEditor Methods
        /// <summary>
        /// Creates the dictionary editor only when none is open, and wires its three
        /// insert-template commands and its close events to this class. An open editor is reused
        /// untouched.
        /// </summary>
        private void InitializeDictEditorDialog()
        {
            if(this.dictEditor == null)
            {
                this.dictEditor = new DataDictionaryEditorForm();
                this.dictEditor.Select();
                // The editor's context-menu items are wired here. Each one builds a header row
                // from the selected dictionary message and writes it into the selected cells.
                this.dictEditor.cmDictInsertMessageTemplate.Click += new System.EventHandler(this.OnInsertMessageTemplate);
                this.dictEditor.cmDictInsertReqTags.Click += new System.EventHandler(this.OnInsertMessageRequiredTags);
                this.dictEditor.cmDictInsertImpTags.Click += new System.EventHandler(this.OnInsertMessageImplementedTags);
                this.dictEditor.Closing += new System.ComponentModel.CancelEventHandler(this.DictEditorClosing);
                // Closed is not removed in DictEditorClosed, but the form is discarded there, so
                // the subscription goes with it.
                this.dictEditor.Closed += new System.EventHandler(this.DictEditorClosed);
            }
        }
        
        /// <summary>
        /// Detaches the handlers added in InitializeDictEditorDialog and drops the reference, so
        /// the next button click builds a fresh editor. It then forces a garbage collection and
        /// waits for pending finalizers.
        /// </summary>
        private void DictEditorClosed(object sender, System.EventArgs e)
        {
            this.dictEditor.cmDictInsertMessageTemplate.Click -= new System.EventHandler(this.OnInsertMessageTemplate);
            this.dictEditor.cmDictInsertReqTags.Click -= new System.EventHandler(this.OnInsertMessageRequiredTags);
            this.dictEditor.cmDictInsertImpTags.Click -= new System.EventHandler(this.OnInsertMessageImplementedTags);
            this.dictEditor.Closing -= new System.ComponentModel.CancelEventHandler(this.DictEditorClosing);
            this.dictEditor = null;
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Saves the editor's bounds as "x:y:height:width" in the hidden workbook name
        /// XLFiX_ConfigEditorForm. For example, a form at (100, 50) that is 600 wide and 400 high
        /// is stored as "100:50:400:600". Nothing is saved when no FIX workbook is set.
        /// </summary>
        private void DictEditorClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                int pointX = this.dictEditor.Location.X;
                int pointY = this.dictEditor.Location.Y;
                int rectHt = this.dictEditor.Size.Height;
                int rectWidth = this.dictEditor.Size.Width;
                string dictEditorPosStr = pointX + ":" + pointY + ":" + rectHt + ":" + rectWidth;
                if(this.fixBook != null)
                {
                    this.GetRequiredCultureInfo("DictEditorClosing");
                    object missing = System.Reflection.Missing.Value;
                    // The third argument (false) makes the name hidden. Adding a name that already
                    // exists replaces its value, so only the last position is kept.
                    this.fixBook.Names.Add("XLFiX_ConfigEditorForm",
                                           dictEditorPosStr,
                                           false,
                                           missing,
                                           missing,
                                           missing,
                                           missing,
                                           missing,
                                           missing,
                                           missing,
                                           missing);
                }
            }
            catch(Exception ex)
            {
            }
            // Runs even when no culture switch happened, which just re-applies the captured
            // culture.
            this.GetSelectedCultureInfo("DictEditorClosing");
        }

        /// <summary>
        /// Reads XLFiX_ConfigEditorForm back from the FIX workbook and applies it. The parts are
        /// position X, position Y, height and width, in the order DictEditorClosing writes them. A
        /// missing name or a malformed value is logged at debug level, and the editor keeps its
        /// default bounds.
        /// </summary>
        private void SetupDictionaryEditor()
        {
            object missing = System.Reflection.Missing.Value;
            string pointStr;
            int wbHt;
            System.Drawing.Point dictEditorPoint;
            string[] splitPointStrAry;
            System.Drawing.Size dictEditorSize;
            int dictEditorPositionX;
            int dictEditorPositionY;
            try
            {
                if(this.fixBook != null)
                {
                    this.GetRequiredCultureInfo("SetupDictionaryEditor");
                    // Names.Item throws when the name does not exist. The name's Value is passed
                    // through Excel's Evaluate before conversion to a string.
                    pointStr = Convert.ToString(this.excelApp.Evaluate(this.fixBook.Names.Item("XLFiX_ConfigEditorForm", missing, missing).Value));
                    splitPointStrAry = pointStr.Split(':');
                    dictEditorPositionX = Convert.ToInt32(splitPointStrAry[0]);
                    dictEditorPositionY = Convert.ToInt32(splitPointStrAry[1]);
                    // Location is set before the size. If converting the size parts throws, the
                    // form keeps the new position with its old size.
                    dictEditorPoint = new Point(dictEditorPositionX, dictEditorPositionY);
                    this.dictEditor.Location = dictEditorPoint;
                    wbHt = Convert.ToInt32(splitPointStrAry[2]);
                    int wbWdth = Convert.ToInt32(splitPointStrAry[3]);
                    // Size takes width first, so the stored height (part 3) and width (part 4) are
                    // swapped back here, e.g. "100:50:400:600" gives 600 by 400.
                    dictEditorSize = new Size(wbWdth, wbHt);
                    this.dictEditor.Size = dictEditorSize;
                }
            }
            catch(Exception ex)
            {
                QuickFix.Logger.LogMessage("SetupDictionaryEditor: failed" + ex.Message,
                                           LogTypes.LOG_DEBUG);
            }
            this.GetSelectedCultureInfo("SetupDictionaryEditor");
        }

        /// <summary>
        /// Builds a two-row header template from every field of the message selected in the
        /// editor's tree (header, body and trailer, with their components and groups) and pastes it
        /// at the current selection.
        /// </summary>
        private void OnInsertMessageTemplate(object sender, System.EventArgs e)
        {
            System.Xml.XmlNode header;
            System.Xml.XmlNode msg;
            System.Xml.XmlNode trailer;
            // The tree node's text is used as the message name for the dictionary lookup. If no
            // message matches, GetMessage's result fails the null check and nothing is inserted.
            TreeNode tn = this.dictEditor.tvDictionary.SelectedNode;
            msg = this.dictEditor.GetMessage(tn.Text);
            header = this.dictEditor.GetHeader();
            trailer = this.dictEditor.GetTrailer();
            if(msg != null)
            {
                QuickFix.MessageElement message = new QuickFix.MessageElement(msg);
                QuickFix.FixVersionElement fixVer = new FixVersionElement(this.dictEditor.GetVersion());
                // Four header names are seeded first, so they always lead the row in this order.
                // GetFieldList skips them later because it ignores names already in the list.
                ArrayList arrList = new ArrayList();
                arrList.Clear();
                arrList.Add("BeginString");
                arrList.Add("MsgType");
                arrList.Add("SenderCompID");
                arrList.Add("TargetCompID");
                arrList = this.GetFieldList(header, arrList);
                arrList = this.GetFieldList(msg, arrList);
                arrList = this.GetFieldList(trailer, arrList);
                // The array is 3 rows by count+1 columns. Only row 0 (names) and the first two
                // cells of row 1 are filled. InsertMsgTemplate writes just 2 rows by count columns
                // of it.
                object[,] arr = new object[3, arrList.Count + 1];
                for(int i = 0; i <= arrList.Count - 1; i++)
                    arr[0, i] = arrList[i];
                // Row 1 gets the BeginString and MsgType values under the first two seeded names.
                // The rest of the row is left empty for the user to fill in.
                arr[1, 0] = fixVer.BeginString;
                arr[1, 1] = message.MsgType;
                this.InsertMsgTemplate(arr);
            }
        }

        /// <summary>
        /// Same template as OnInsertMessageTemplate, but only fields whose required attribute is
        /// "Y" are added after the four seeded header names.
        /// </summary>
        private void OnInsertMessageRequiredTags(object sender, System.EventArgs e)
        {
            System.Xml.XmlNode header;
            System.Xml.XmlNode msg;
            System.Xml.XmlNode trailer;
            System.Windows.Forms.TreeNode tn = this.dictEditor.tvDictionary.SelectedNode;
            msg = this.dictEditor.GetMessage(tn.Text);
            header = this.dictEditor.GetHeader();
            trailer = this.dictEditor.GetTrailer();
            if(msg != null)
            {
                QuickFix.MessageElement message = new QuickFix.MessageElement(msg);
                QuickFix.FixVersionElement fixVer = new FixVersionElement(this.dictEditor.GetVersion());
                ArrayList arrList = new ArrayList();
                arrList.Clear();
                arrList.Add("BeginString");
                arrList.Add("MsgType");
                arrList.Add("SenderCompID");
                arrList.Add("TargetCompID");
                arrList = this.GetRequiredFieldList(header, arrList);
                arrList = this.GetRequiredFieldList(msg, arrList);
                arrList = this.GetRequiredFieldList(trailer, arrList);
                // For example, 4 seeded names plus 6 required fields make a 3 by 11 array, of
                // which a 2 by 10 block is written to the sheet.
                object[,] arr = new object[3, arrList.Count + 1];
                for(int i = 0; i <= arrList.Count - 1; i++)
                    arr[0, i] = arrList[i];
                arr[1, 0] = fixVer.BeginString;
                arr[1, 1] = message.MsgType;
                this.InsertMsgTemplate(arr);
            }
        }

        /// <summary>
        /// Same template again, keeping only fields whose implemented attribute is "Y".
        /// </summary>
        private void OnInsertMessageImplementedTags(object sender, System.EventArgs e)
        {
            System.Xml.XmlNode header;
            System.Xml.XmlNode msg;
            System.Xml.XmlNode trailer;
            TreeNode tn = this.dictEditor.tvDictionary.SelectedNode;
            msg = this.dictEditor.GetMessage(tn.Text);
            header = this.dictEditor.GetHeader();
            trailer = this.dictEditor.GetTrailer();
            if(msg != null)
            {
                QuickFix.MessageElement message = new QuickFix.MessageElement(msg);
                QuickFix.FixVersionElement fixVer = new FixVersionElement(this.dictEditor.GetVersion());
                ArrayList arrList = new ArrayList();
                arrList.Clear();
                arrList.Add("BeginString");
                arrList.Add("MsgType");
                arrList.Add("SenderCompID");
                arrList.Add("TargetCompID");
                arrList = this.GetImplementedFieldList(header, arrList);
                arrList = this.GetImplementedFieldList(msg, arrList);
                arrList = this.GetImplementedFieldList(trailer, arrList);
                object[,] arr = new object[3, arrList.Count + 1];
                for(int i = 0; i <= arrList.Count - 1; i++)
                    arr[0, i] = arrList[i];
                arr[1, 0] = fixVer.BeginString;
                arr[1, 1] = message.MsgType;
                this.InsertMsgTemplate(arr);
            }
        }

        // Adds the names of the fields of a header, message or trailer node to the list (once each), with those of
        // its components and groups.
        private ArrayList GetFieldList(System.Xml.XmlNode node, ArrayList arrList)
        {
            // A null mark means no attribute filter, so every named child counts.
            return this.GetFieldList(node, arrList, null);
        }

        // The same, of the fields marked required.
        private ArrayList GetRequiredFieldList(System.Xml.XmlNode node, ArrayList arrList)
        {
            // Only children whose "required" attribute equals "Y" are followed or added.
            return this.GetFieldList(node, arrList, "required");
        }

        // The same, of the fields marked implemented (the editor's mark).
        private ArrayList GetImplementedFieldList(System.Xml.XmlNode node, ArrayList arrList)
        {
            // Only children whose "implemented" attribute equals "Y" are followed or added.
            return this.GetFieldList(node, arrList, "implemented");
        }

        /// <summary>
        /// Walks the child elements of node in document order and appends field and group names not
        /// already in arrList. Component references are expanded into their own fields, and group
        /// members are appended after the group's own name. The same list object is returned, so
        /// callers can chain header, message and trailer.
        /// </summary>
        private ArrayList GetFieldList(System.Xml.XmlNode node, ArrayList arrList, string mark)
        {
            // A missing header, trailer or component definition adds nothing, and the list comes
            // back unchanged.
            if(node == null)
                return arrList;
            foreach(System.Xml.XmlNode child in node.ChildNodes)
            {
                // Text, comment and other nodes have no attributes, so they yield a null name and
                // are skipped.
                System.Xml.XmlAttribute name = child.Attributes == null ? null : child.Attributes["name"];
                System.Xml.XmlAttribute flag = mark == null || child.Attributes == null ? null : child.Attributes[mark];
                // With a mark, a child is skipped unless the attribute is exactly "Y". A skipped
                // component or group also hides every field inside it, e.g. a group marked
                // required="N" drops its members even when they are marked "Y".
                if(name == null || (mark != null && (flag == null || flag.Value != "Y")))
                    continue;
                if(child.Name == "component")
                    arrList = this.GetFieldList(this.dictEditor.GetComponents().SelectSingleNode("component[@name='" + name.Value + "']"), arrList, mark);
                else
                {
                    // Duplicates are dropped, so a field reached both directly and through a
                    // component appears once, at its first position.
                    if(!arrList.Contains(name.Value))
                        arrList.Add(name.Value);
                    if(child.Name == "group")
                        arrList = this.GetFieldList(child, arrList, mark);
                }
            }
            return arrList;
        }
        #endregion DictEditor Methods

        #region Manager Methods
        /// <summary>
        /// Creates the session manager only when none exists, clears isManagerClosing, and
        /// subscribes this class to every manager event. Those subscriptions are how tag-range
        /// prompts, table creation, sheet refreshes, admin-tag injection and config-name saving
        /// reach Excel.
        /// </summary>
        private void InitializeManagerDialog()
        {
            if(frmManager == null)
            {
                this.isManagerClosing = false;
                frmManager = new SessionManagerForm();
                frmManager.Select();
                // Each Set...Tags event asks the user to pick a range in Excel and stores its
                // address into the session properties carried by the event arguments.
                frmManager.SetLogonTags += new SessionPropertiesEventHandler(this.SetLogOnTags);
                frmManager.SetLogoutTags += new SessionPropertiesEventHandler(this.SetLogoutTags);
                frmManager.SetHeartbeatTags += new SessionPropertiesEventHandler(this.SetHeartbeatTags);
                frmManager.SetTestRequestTags += new SessionPropertiesEventHandler(this.SetTestRequestTags);
                frmManager.SetResendRequestTags += new SessionPropertiesEventHandler(this.SetResendRequestTags);
                frmManager.SetSequenceResetTags += new SessionPropertiesEventHandler(this.SetSequenceResetTags);
                frmManager.SetRejectTags += new SessionPropertiesEventHandler(this.SetRejectTags);
                // Sent and disconnect events are routed here: outgoing admin messages get their
                // tags from worksheet ranges, and disconnects are forwarded to MessageEvents.
                frmManager.MessageRcvd += new MessageEventHandler(this.OnMessageRcvd);
                frmManager.MessageSent += new MessageEventHandler(this.OnMessageSent);
                frmManager.Disconnected += new DisconnectEventHandler(this.OnDisconnected);
                // CreateTables and RefreshTables drive the worksheet output (or the Receive
                // notification when auto-parse is off).
                frmManager.CreateTables += new TablesEventHandler(this.CreateMessageTables);
                frmManager.RefreshTables += new TablesEventHandler(this.RefreshMessageTables);
                frmManager.SettingFileChanged += new SettingsEventHandler(this.ChangeConfigFileName);
                frmManager.Closing += new System.ComponentModel.CancelEventHandler(this.ManagerClosing);
                frmManager.Closed += new System.EventHandler(this.ManagerClosed);
            }
        }
        
        /// <summary>
        /// Same wiring as the parameterless overload, except the form is constructed with a file
        /// name.
        /// </summary>
        private void InitializeManagerDialog(string filename)
        {
            if(frmManager == null)
            {
                this.isManagerClosing = false;
                frmManager = new SessionManagerForm(filename);
                frmManager.Select();
                frmManager.SetLogonTags += new SessionPropertiesEventHandler(this.SetLogOnTags);
                frmManager.SetLogoutTags += new SessionPropertiesEventHandler(this.SetLogoutTags);
                frmManager.SetHeartbeatTags += new SessionPropertiesEventHandler(this.SetHeartbeatTags);
                frmManager.SetTestRequestTags += new SessionPropertiesEventHandler(this.SetTestRequestTags);
                frmManager.SetResendRequestTags += new SessionPropertiesEventHandler(this.SetResendRequestTags);
                frmManager.SetSequenceResetTags += new SessionPropertiesEventHandler(this.SetSequenceResetTags);
                frmManager.SetRejectTags += new SessionPropertiesEventHandler(this.SetRejectTags);
                frmManager.MessageRcvd += new MessageEventHandler(this.OnMessageRcvd);
                frmManager.MessageSent += new MessageEventHandler(this.OnMessageSent);
                frmManager.Disconnected += new DisconnectEventHandler(this.OnDisconnected);
                frmManager.CreateTables += new TablesEventHandler(this.CreateMessageTables);
                frmManager.RefreshTables += new TablesEventHandler(this.RefreshMessageTables);
                frmManager.SettingFileChanged += new SettingsEventHandler(this.ChangeConfigFileName);
                frmManager.Closing += new System.ComponentModel.CancelEventHandler(this.ManagerClosing);
                frmManager.Closed += new System.EventHandler(this.ManagerClosed);
            }
        }
        
        /// <summary>
        /// Reads XLFiX_ConfigManagerForm from the FIX workbook ("x:y:height:width") and applies
        /// position and size to the manager. A missing workbook, name or malformed value leaves the
        /// form as it is, logging only at debug level.
        /// </summary>
        private void SetupManager()
        {
            object missing = System.Reflection.Missing.Value;
            string pointStr;
            int wbHt;
            System.Drawing.Point sessionManPoint;
            string[] splitPointStrAry;
            System.Drawing.Size sessionManSize;
            int points_X;
            int points_Y;
            try
            {
                if(this.fixBook != null)
                {
                    this.GetRequiredCultureInfo("SetupManager");
                    // Names.Item throws when the workbook has never saved a manager position. The
                    // catch below makes that a quiet debug entry.
                    pointStr = Convert.ToString(this.excelApp.Evaluate(this.fixBook.Names.Item("XLFiX_ConfigManagerForm", missing, missing).Value));
                    splitPointStrAry = pointStr.Split(':');
                    points_X = Convert.ToInt32(splitPointStrAry[0]);
                    points_Y = Convert.ToInt32(splitPointStrAry[1]);
                    sessionManPoint = new  Point(points_X, points_Y);
                    wbHt = Convert.ToInt32(splitPointStrAry[2]);
                    int wbWdth = Convert.ToInt32(splitPointStrAry[3]);
                    sessionManSize = new Size(wbWdth, wbHt);
                    // All four parts are converted before anything is applied, so a bad value
                    // changes neither position nor size.
                    if(frmManager != null)
                    {
                        frmManager.Location = sessionManPoint;
                        frmManager.Size = sessionManSize;
                    }
                }
            }
            catch(Exception ex)
            {
                QuickFix.Logger.LogMessage("SetupManager: failed" + ex.Message,
                                           LogTypes.LOG_DEBUG);
            }
            this.GetSelectedCultureInfo("SetupManager");
        }

        #region Manager Event Handlers
        /// <summary>
        /// Runs when the manager starts closing. It saves the form's bounds into the FIX workbook
        /// and, with screen updating off, clears the header colour of every message sheet.
        /// isManagerClosing is set first so other shutdown paths skip their progress dialog.
        /// </summary>
        private void ManagerClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.isManagerClosing = true;
            object missing = System.Reflection.Missing.Value;
            string sessionData;
            int wbHt, wbWdth;
            int sessionManagerLocationX;
            int sessionManagerLocationY;
            EXCEL.Range selectedRng = null;
            try
            {
                sessionManagerLocationX = frmManager.Location.X;
                sessionManagerLocationY = frmManager.Location.Y;
                wbHt = frmManager.Size.Height;
                wbWdth = frmManager.Size.Width;
                // Same "x:y:height:width" format as the editor, e.g. "20:30:500:700" for a
                // 700-wide, 500-high form at (20, 30).
                sessionData = sessionManagerLocationX + ":" + sessionManagerLocationY + ":" + wbHt + ":" + wbWdth;
                if(this.fixBook != null)
                {
                    this.GetRequiredCultureInfo("ManagerClosing");
                    this.fixBook.Names.Add("XLFiX_ConfigManagerForm",
                                           sessionData,
                                           false,
                                           missing,
                                           missing,
                                           missing,
                                           missing,
                                           missing,
                                           missing,
                                           missing,
                                           missing);
                    // Captures the current selection before the reset moves between sheets, so
                    // UnfreezeScreen can go back to that selection's sheet.
                    selectedRng = this.FreezeScreen(selectedRng);

                    try
                    {
                        // The reset has its own try so that a failure there still reaches
                        // UnfreezeScreen and screen updating comes back on.
                        this.ResetMessageSheets(this.fixBook);
                    }
                    catch(Exception ex)
                    {
                    }
                    this.UnfreezeScreen(selectedRng);
                }
            }
            catch(Exception ex)
            {
            }
            this.GetSelectedCultureInfo("ManagerClosing");
        }
        /// <summary>
        /// Detaches every manager handler added during initialisation and clears the static
        /// reference. After this, Send, Receive and the Send buttons behave as if no manager had
        /// been opened.
        /// </summary>
        private void ManagerClosed(object sender, System.EventArgs e)
        {
            frmManager.SetLogonTags -= new SessionPropertiesEventHandler(this.SetLogOnTags);
            frmManager.SetLogoutTags -= new SessionPropertiesEventHandler(this.SetLogoutTags);
            frmManager.SetHeartbeatTags -= new SessionPropertiesEventHandler(this.SetHeartbeatTags);
            frmManager.SetTestRequestTags -= new SessionPropertiesEventHandler(this.SetTestRequestTags);
            frmManager.SetResendRequestTags -= new SessionPropertiesEventHandler(this.SetResendRequestTags);
            frmManager.SetSequenceResetTags -= new SessionPropertiesEventHandler(this.SetSequenceResetTags);
            frmManager.SetRejectTags -= new SessionPropertiesEventHandler(this.SetRejectTags);
            frmManager.MessageRcvd -= new MessageEventHandler(this.OnMessageRcvd);
            frmManager.MessageSent -= new MessageEventHandler(this.OnMessageSent);
            frmManager.Disconnected -= new DisconnectEventHandler(this.OnDisconnected);
            frmManager.CreateTables -= new TablesEventHandler(this.CreateMessageTables);
            frmManager.RefreshTables -= new TablesEventHandler(this.RefreshMessageTables);
            frmManager.SettingFileChanged -= new SettingsEventHandler(this.ChangeConfigFileName);
            frmManager.Closing -= new System.ComponentModel.CancelEventHandler(this.ManagerClosing);
            // Setting the static field to null is what makes InitializeManagerDialog build a new
            // form next time.
            frmManager = null;
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        #region Workbook & Sheet Helpers
        /// <summary>
        /// Returns the workbook's folder and name joined with a backslash, e.g. "Book1.xls" in
        /// folder "D:\fix" gives "D:\fix\Book1.xls". An unsaved workbook has an empty Path and
        /// gives just its name. Any COM failure gives an empty string.
        /// </summary>
        private string GetWorkBookPath(EXCEL.Workbook wbk)
        {
            string filePath = string.Empty;
            string fileName = string.Empty;
            string fullFilePath = string.Empty;
            try
            {
                filePath = wbk.Path;
                if(!filePath.Equals(string.Empty))
                    filePath = filePath + "\\";
                fileName = wbk.Name;
                fullFilePath = filePath + fileName;
            }
            catch(Exception ex)
            {
            }
            return fullFilePath;
        }
        #endregion Workbook & Sheet Helpers
        #endregion Manager Event Handlers
        #endregion Manager Methods

        #region Manager Configuration Handlers
        /// <summary>
        /// Asks the user to select a range in Excel and stores it in the session properties as a
        /// sheet-qualified A1 address, such as "Sheet1!$A$1:$D$2". OnMessageSent reads the range
        /// back when a Logon is sent. Cancelling, or any failure, stores an empty string, which
        /// turns the feature off for Logon.
        /// </summary>
        private void SetLogOnTags(object sender, SessionPropertiesEventArgs e)
        {
            object missing = System.Reflection.Missing.Value;
            this.GetRequiredCultureInfo("SetLogOnTags");
            try
            {
                // Type 8 makes Application.InputBox return a Range. A cancelled box returns False,
                // so the cast throws and the catch clears the setting.
                EXCEL.Range rng = (EXCEL.Range) this.excelApp.InputBox("Select a range containing Logon tags.  The first row must contain the FIX tag numbers. Each subsequent row must contain the message values.",
                                                                       "Select Message List",
                                                                       missing,
                                                                       missing,
                                                                       missing,
                                                                       missing,
                                                                       missing,
                                                                       8);
                // The sheet name is added because get_Address alone has no sheet. The stored text
                // can later be turned back into a range with a workbook name such as
                // "=Sheet1!$A$1:$D$2".
                e.Properties.LogonTags = rng.Worksheet.Name + "!" + rng.get_Address(missing, missing, EXCEL.XlReferenceStyle.xlA1, missing, missing);
            }
            catch(Exception ex)
            {
                e.Properties.LogonTags = "";
            }
            GetSelectedCultureInfo("SetLogOnTags");
        }
        /// <summary>
        /// Same prompt-and-store pattern as SetLogOnTags, filling the Logout range reference.
        /// </summary>
        private void SetLogoutTags(object sender, SessionPropertiesEventArgs e)
        {
            object missing = System.Reflection.Missing.Value;
            this.GetRequiredCultureInfo("SetLogoutTags");
            try
            {
                EXCEL.Range rng = (EXCEL.Range) this.excelApp.InputBox("Select a range containing logout tags.  The first row must contain the FIX tag numbers. Each subsequent row must contain the tag values.",
                                                                       "Select Message List",
                                                                       missing,
                                                                       missing,
                                                                       missing,
                                                                       missing,
                                                                       missing,
                                                                       8);
                e.Properties.LogoutTags = rng.Worksheet.Name + "!" + rng.get_Address(missing, missing, EXCEL.XlReferenceStyle.xlA1, missing, missing);
            }
            catch(Exception ex)
            {
                e.Properties.LogoutTags = "";
            }
            this.GetSelectedCultureInfo("SetLogoutTags");
        }
        /// <summary>
        /// Same prompt-and-store pattern, filling the TestRequest range reference.
        /// </summary>
        private void SetTestRequestTags(object sender, SessionPropertiesEventArgs e)
        {
            object missing = System.Reflection.Missing.Value;
            this.GetRequiredCultureInfo("SetTestRequestTags");
            try
            {
               EXCEL.Range rng = (EXCEL.Range) this.excelApp.InputBox("Select a range containing TestRequest tags.  The first row must contain the FIX tag numbers. Each subsequent row must contain the tag values.",
                                                                       "Select Message List",
                                                                       missing,
                                                                       missing,
                                                                       missing,
                                                                       missing,
                                                                       missing,
                                                                       8);
                e.Properties.TestRequestTags = rng.Worksheet.Name + "!" + rng.get_Address(missing, missing, EXCEL.XlReferenceStyle.xlA1, missing, missing);
            }
            catch(Exception ex)
            {
                e.Properties.TestRequestTags = "";
            }
            this.GetSelectedCultureInfo("SetTestRequestTags");
        }
        /// <summary>
        /// Same prompt-and-store pattern, filling the Heartbeat range reference.
        /// </summary>
        private void SetHeartbeatTags(object sender, SessionPropertiesEventArgs e)
        {
            object missing = System.Reflection.Missing.Value;
            this.GetRequiredCultureInfo("SetHeartbeatTags");
            try
            {
                EXCEL.Range rng = (EXCEL.Range) this.excelApp.InputBox("Select a range containing Heartbeat tags.  The first row must contain the FIX tag numbers. Each subsequent row must contain the tag values.",
                                                                       "Select Message List",
                                                                       missing,
                                                                       missing,
                                                                       missing,
                                                                       missing,
                                                                       missing,
                                                                       8);
                e.Properties.HeartbeatTags = rng.Worksheet.Name + "!" + rng.get_Address(missing, missing, EXCEL.XlReferenceStyle.xlA1, missing, missing);
            }
            catch(Exception ex)
            {
                e.Properties.HeartbeatTags = "";
            }
            this.GetSelectedCultureInfo("SetHeartbeatTags");
        }
        /// <summary>
        /// Same prompt-and-store pattern, filling the ResendRequest range reference.
        /// </summary>
        private void SetResendRequestTags(object sender, SessionPropertiesEventArgs e)
        {
            object missing = System.Reflection.Missing.Value;
            this.GetRequiredCultureInfo("SetResendRequestTags");
            try
            {
                EXCEL.Range rng = (EXCEL.Range) this.excelApp.InputBox("Select a range containing ResendRequest tags.  The first row must contain the FIX tag numbers. Each subsequent row must contain the tag values.",
                                                                       "Select Message List",
                                                                       missing,
                                                                       missing,
                                                                       missing,
                                                                       missing,
                                                                       missing,
                                                                       8);
                e.Properties.ResendRequestTags = rng.Worksheet.Name + "!" + rng.get_Address(missing, missing, EXCEL.XlReferenceStyle.xlA1, missing, missing);
            }
            catch(Exception ex)
            {
                e.Properties.ResendRequestTags = "";
            }
            this.GetSelectedCultureInfo("SetResendRequestTags");
        }
        /// <summary>
        /// Same prompt-and-store pattern, filling the SequenceReset range reference.
        /// </summary>
        private void SetSequenceResetTags(object sender, SessionPropertiesEventArgs e)
        {
            object missing = System.Reflection.Missing.Value;
            this.GetRequiredCultureInfo("SetSequenceResetTags");
            try
            {
                EXCEL.Range rng = (EXCEL.Range) this.excelApp.InputBox("Select a range containing SequenceReset tags.  The first row must contain the FIX tag numbers. Each subsequent row must contain the tag values.",
                                                                       "Select Message List",
                                                                       missing,
                                                                       missing,
                                                                       missing,
                                                                       missing,
                                                                       missing,
                                                                       8);
                e.Properties.SequenceResetTags = rng.Worksheet.Name + "!" + rng.get_Address(missing, missing, EXCEL.XlReferenceStyle.xlA1, missing, missing);
            }
            catch(Exception ex)
            {
                e.Properties.SequenceResetTags = "";
            }
            this.GetSelectedCultureInfo("SetSequenceResetTags");
        }
        /// <summary>
        /// Same prompt-and-store pattern, filling the Reject range reference.
        /// </summary>
        private void SetRejectTags(object sender, SessionPropertiesEventArgs e)
        {
            object missing = System.Reflection.Missing.Value;
            this.GetRequiredCultureInfo("SetRejectTags");
            try
            {
                EXCEL.Range rng = (EXCEL.Range) this.excelApp.InputBox("Select a range containing Reject tags.  The first row must contain the FIX tag numbers. Each subsequent row must contain the tag values.",
                                                                       "Select Message List",
                                                                       missing,
                                                                       missing,
                                                                       missing,
                                                                       missing,
                                                                       missing,
                                                                       8);
                e.Properties.RejectTags = rng.Worksheet.Name + "!" + rng.get_Address(missing, missing, EXCEL.XlReferenceStyle.xlA1, missing, missing);
            }
            catch(Exception ex)
            {
                e.Properties.RejectTags = "";
            }
            this.GetSelectedCultureInfo("SetRejectTags");
        }
        #endregion Manager Configuration Event Handlers

        #region Screen Updates
        /// <summary>
        /// Turns Excel screen updating off by running SetScreenUpdatesOff on the manager form's
        /// thread. Control.Invoke blocks until it finishes. Without a manager nothing happens.
        /// </summary>
        private void InvokeScreenUpdatesOff()
        {
            if(frmManager != null)
            {
                // Marshal the call to the thread that created the manager form.
                frmManager.Invoke(this.SetScreenUpdatesOffMarshaler);
            }
        }

        /// <summary>
        /// Switches Excel screen updating off under en-US culture. Failures are swallowed, which
        /// also skips the culture restore inside the try.
        /// </summary>
        private void SetScreenUpdatesOff()
        {
            try
            {
                this.GetRequiredCultureInfo("ConnectionStartButton_Click");
                this.excelApp.ScreenUpdating = false;
                this.GetSelectedCultureInfo("ConnectionStartButton_Click");
            }
            catch(Exception ex)
            {
            }
        }

        /// <summary>
        /// Counterpart of InvokeScreenUpdatesOff, run on the manager form's thread in the same way.
        /// </summary>
        private void InvokeScreenUpdatesOn()
        {
            if(frmManager != null)
            {
                // Marshal the call to the thread that created the manager form.
                frmManager.Invoke(this.SetScreenUpdatesOnMarshaler);
            }
        }

        /// <summary>
        /// Switches screen updating back on. Errors are swallowed as in SetScreenUpdatesOff.
        /// </summary>
        private void SetScreenUpdatesOn()
        {
            try
            {
                this.GetRequiredCultureInfo("ConnectionStartButton_Click");
                this.excelApp.ScreenUpdating = true;
                this.GetSelectedCultureInfo("ConnectionStartButton_Click");
            }
            catch(Exception ex)
            {
            }
        }
        #endregion Screen Updates
        /// <summary>
        /// Incoming messages reach Excel through the table events instead (CreateTables,
        /// RefreshTables), not through this handler.
        /// </summary>
        public void OnMessageRcvd(object sender, MessageEventArgs e)
        {
            // Do nothing
        }

        /// <summary>
        /// Extracts the text between the first "[" and the first "]" of a tag reference. For
        /// example, "RANGE:[Book1.xls]Sheet1!R1C2" gives "Book1.xls". Without brackets Substring
        /// throws, so a warning is logged and an empty string is returned.
        /// </summary>
        private string GetWorkbookFromTagReference(string tagReference)
        {
            string workbook = String.Empty;
            try
            {
                // Format: RANGE:[Book1.xls]Sheet1!R1C2,
                int openBracketPos = tagReference.IndexOf("[") + 1;
                // This holds a length, not a position: the "]" index minus the start. With "[" at
                // 6 and "]" at 16 the start is 7 and the length 9.
                int closeBracketPos = tagReference.IndexOf("]") - openBracketPos;
                workbook = tagReference.Substring(openBracketPos, closeBracketPos);
            }
            catch(Exception ex)
            {
                QuickFix.Logger.LogMessage("GetWorkbookFromTagReference: failed to get workbook name",
                                           LogTypes.LOG_WARN);
            }
            return workbook;
        }

        /// <summary>
        /// Returns everything after the first "]", e.g. "Sheet1!R1C2" from
        /// "RANGE:[Book1.xls]Sheet1!R1C2". With no "]" the index becomes 0 and the whole string
        /// comes back.
        /// </summary>
        private string GetRangeNameFromTagReference(string tagReference)
        {
            string rangeName = String.Empty;
            try
            {
                int closeBracketPos = tagReference.IndexOf("]") + 1;
                rangeName = tagReference.Substring(closeBracketPos);
            }
            catch(Exception ex)
            {
                QuickFix.Logger.LogMessage("GetRangeNameFromTagReference: failed to get range name",
                                           LogTypes.LOG_WARN);
            }
            return rangeName;
        }

        /// <summary>
        /// Forwards a session disconnect to outside listeners as a sender/target comp-ID pair
        /// through the shared MessageEvents. Failures are only logged.
        /// </summary>
        public void OnDisconnected(object sender, DisconnectEventArgs e)
        {
            try
            {
                if(msgEvents != null)
                    msgEvents.RaiseDisconnectEvent(e.SessionID.getSenderCompID(),
                                                   e.SessionID.getTargetCompID());
            }
            catch(Exception ex)
            {
                QuickFix.Logger.LogMessage("OnDisconnected: Failed to update disconnect event: " + ex.Message,
                                           LogTypes.LOG_ERROR);
            }
        }

        /// <summary>
        /// Runs for every message the manager sends. For Logon, Logout, TestRequest, Heartbeat,
        /// ResendRequest, SequenceReset and Reject, it reads the worksheet range configured for
        /// that type, caches it, and passes the cached values to Tables.GetMessageTags with the
        /// outgoing message and the field dictionary. Other message types pass through untouched.
        /// </summary>
        public void OnMessageSent(object sender, MessageEventArgs e)
        {
            object[,] data;
            QuickFix.MsgType msgType = new MsgType();
            // A 2 by 2 placeholder, used only when the range read below is skipped or fails. It is
            // cached only when msgTypeStr is set.
            data = new object[2, 2];
            // The message type is read from the header before any Excel work, and it selects one
            // of the branches below.
            e.Message.getHeader().getField(msgType);
            string msgTypeStr = String.Empty;
            try
            {
                string msgTypeStr2 = msgType.getValue();
                if(string.Compare(msgTypeStr2, QuickFix.MsgType.LOGON, StringComparison.Ordinal) == 0)
                {
                    // An empty reference means the user never picked a range (or cancelled), so
                    // this message type gets nothing added.
                    if(!e.Properties.LogonTags.Equals(string.Empty))
                    {
                        // msgTypeStr is set before any Excel call. If Excel is busy and a call
                        // below throws, the second block still looks up this reference and uses
                        // the array cached by an earlier send.
                        msgTypeStr = e.Properties.LogonTags;
                        this.GetRequiredCultureInfo("OnMessageSent");
                        object missing = Missing.Value;
                        // A temporary workbook name is defined as "=" plus the stored address, and
                        // its RefersToRange turns the text into a live Range. The name is deleted
                        // right after.
                        EXCEL.Range tmpLogonRng = this.fixBook.Names.Add("LogonTags", "=" + e.Properties.LogonTags,
                                                                         missing,
                                                                         missing,
                                                                         missing,
                                                                         missing,
                                                                         missing,
                                                                         missing,
                                                                         missing,
                                                                         missing,
                                                                         missing).RefersToRange;
                        this.fixBook.Names.Item("LogonTags", missing, missing).Delete();
                        // Replaced at once by Value2, a 1-based object[,] covering the whole
                        // range, with tag numbers in its first row.
                        data = new object[tmpLogonRng.Rows.Count+1, tmpLogonRng.Columns.Count+1];
                        data = (object[,]) tmpLogonRng.Value2;
                        this.GetSelectedCultureInfo("OnMessageSent");
                    }
                }
                else if(string.Compare(msgTypeStr2, QuickFix.MsgType.LOGOUT, StringComparison.Ordinal) == 0)
                {
                    if(!e.Properties.LogoutTags.Equals(string.Empty))
                    {
                        msgTypeStr = e.Properties.LogoutTags;
                        this.GetRequiredCultureInfo("OnMessageSent");
                        object missing = Missing.Value;
                        // Same temporary-name technique as the Logon branch, for the Logout range.
                        EXCEL.Range tmpLogoutRng = this.fixBook.Names.Add("LogoutTags", "=" + e.Properties.LogoutTags,
                                                                          missing,
                                                                          missing,
                                                                          missing,
                                                                          missing,
                                                                          missing,
                                                                          missing,
                                                                          missing,
                                                                          missing,
                                                                          missing).RefersToRange;
                        this.fixBook.Names.Item("LogoutTags", missing, missing).Delete();
                        data = new object[tmpLogoutRng.Rows.Count+1, tmpLogoutRng.Columns.Count+1];
                        data = (object[,]) tmpLogoutRng.Value2;
                        this.GetSelectedCultureInfo("OnMessageSent");
                    }
                }
                else if(string.Compare(msgTypeStr2, QuickFix.MsgType.TEST_REQUEST, StringComparison.Ordinal) == 0)
                {
                    if(!e.Properties.TestRequestTags.Equals(string.Empty))
                    {
                        msgTypeStr = e.Properties.TestRequestTags;
                        this.GetRequiredCultureInfo("OnMessageSent");
                        object missing = Missing.Value;
                        // Same temporary-name technique, for the TestRequest range.
                        EXCEL.Range tmpTestRequestRng = this.fixBook.Names.Add("TestRequestTags", "=" + e.Properties.TestRequestTags,
                                                                               missing,
                                                                               missing,
                                                                               missing,
                                                                               missing,
                                                                               missing,
                                                                               missing,
                                                                               missing,
                                                                               missing,
                                                                               missing).RefersToRange;
                        this.fixBook.Names.Item("TestRequestTags", missing, missing).Delete();
                        data = new object[tmpTestRequestRng.Rows.Count+1, tmpTestRequestRng.Columns.Count+1];
                        data = (object[,]) tmpTestRequestRng.Value2;
                        this.GetSelectedCultureInfo("OnMessageSent");
                    }
                }
                else if(string.Compare(msgTypeStr2, QuickFix.MsgType.HEARTBEAT, StringComparison.Ordinal) == 0)
                {
                    if(!e.Properties.HeartbeatTags.Equals(string.Empty))
                    {
                        msgTypeStr = e.Properties.HeartbeatTags;
                        this.GetRequiredCultureInfo("OnMessageSent");
                        object missing = Missing.Value;
                        // Same temporary-name technique, for the Heartbeat range.
                        EXCEL.Range tmpHeartBeatRng = this.fixBook.Names.Add("HeartbeatTags", "=" + e.Properties.HeartbeatTags,
                                                                             missing,
                                                                             missing,
                                                                             missing,
                                                                             missing,
                                                                             missing,
                                                                             missing,
                                                                             missing,
                                                                             missing,
                                                                             missing).RefersToRange;
                        this.fixBook.Names.Item("HeartbeatTags", missing, missing).Delete();
                        data = new object[tmpHeartBeatRng.Rows.Count+1, tmpHeartBeatRng.Columns.Count+1];
                        data = (object[,]) tmpHeartBeatRng.Value2;
                        this.GetSelectedCultureInfo("OnMessageSent");
                    }
                }
                else if(string.Compare(msgTypeStr2, QuickFix.MsgType.RESEND_REQUEST, StringComparison.Ordinal) == 0)
                {
                    if(!e.Properties.ResendRequestTags.Equals(string.Empty))
                    {
                        msgTypeStr = e.Properties.ResendRequestTags;
                        this.GetRequiredCultureInfo("OnMessageSent");
                        object missing = Missing.Value;
                        // Same temporary-name technique, for the ResendRequest range.
                        EXCEL.Range tmpResendRequestRng = this.fixBook.Names.Add("ResendRequestTags", "=" + e.Properties.ResendRequestTags,
                                                                                 missing,
                                                                                 missing,
                                                                                 missing,
                                                                                 missing,
                                                                                 missing,
                                                                                 missing,
                                                                                 missing,
                                                                                 missing,
                                                                                 missing).RefersToRange;
                        this.fixBook.Names.Item("ResendRequestTags", missing, missing).Delete();
                        data = new object[tmpResendRequestRng.Rows.Count+1, tmpResendRequestRng.Columns.Count+1];
                        data = (object[,]) tmpResendRequestRng.Value2;
                        this.GetSelectedCultureInfo("OnMessageSent");
                    }
                }
                else if(string.Compare(msgTypeStr2, QuickFix.MsgType.SEQUENCE_RESET, StringComparison.Ordinal) == 0)
                {
                    if(!e.Properties.SequenceResetTags.Equals(string.Empty))
                    {
                        msgTypeStr = e.Properties.SequenceResetTags;
                        this.GetRequiredCultureInfo("OnMessageSent");
                        object missing = Missing.Value;
                        // Same temporary-name technique, for the SequenceReset range.
                        EXCEL.Range tmpSeqResetRng = this.fixBook.Names.Add("SequenceResetTags", "=" + e.Properties.SequenceResetTags,
                                                                            missing,
                                                                            missing,
                                                                            missing,
                                                                            missing,
                                                                            missing,
                                                                            missing,
                                                                            missing,
                                                                            missing,
                                                                            missing).RefersToRange;
                        this.fixBook.Names.Item("SequenceResetTags", missing, missing).Delete();
                        data = new object[tmpSeqResetRng.Rows.Count+1, tmpSeqResetRng.Columns.Count+1];
                        data = (object[,]) tmpSeqResetRng.Value2;
                        this.GetSelectedCultureInfo("OnMessageSent");
                    }
                }
                else if(string.Compare(msgTypeStr2, QuickFix.MsgType.REJECT, StringComparison.Ordinal) == 0)
                {
                    if(!e.Properties.RejectTags.Equals(string.Empty))
                    {
                        msgTypeStr = e.Properties.RejectTags;
                        this.GetRequiredCultureInfo("OnMessageSent");
                        object missing = Missing.Value;
                        // Same temporary-name technique, for the Reject range.
                        EXCEL.Range tmpRejectRng = this.fixBook.Names.Add("RejectTags", "=" + e.Properties.RejectTags,
                                                                          missing,
                                                                          missing,
                                                                          missing,
                                                                          missing,
                                                                          missing,
                                                                          missing,
                                                                          missing,
                                                                          missing,
                                                                          missing).RefersToRange;
                        this.fixBook.Names.Item("RejectTags", missing, missing).Delete();
                        data = new object[tmpRejectRng.Rows.Count+1, tmpRejectRng.Columns.Count+1];
                        data = (object[,]) tmpRejectRng.Value2;
                        this.GetSelectedCultureInfo("OnMessageSent");
                    }
                }
                // The cache is keyed by range reference, not by message type, so two message types
                // configured with the same range share one entry.
                if(!msgTypeStr.Equals(string.Empty))
                {
                    // Hashtable.Add throws on a duplicate key, so any old entry is removed first,
                    // leaving the freshly read values.
                    if(this.adminTags[msgTypeStr] != null)
                        this.adminTags.Remove(msgTypeStr);
                    this.adminTags.Add(msgTypeStr, data);
                }
            }
            catch(Exception ex)
            {
                // A failure here leaves the cache as it was, so the next block falls back to the
                // last successful read of this range.
                QuickFix.Logger.LogMessage("OnMessageSent:unable to refresh admin tags, excel may be busy",
                                           LogTypes.LOG_NORMAL);
            }
            // Restores the culture even when a branch already did, or when no branch switched it.
            this.GetSelectedCultureInfo("OnMessageSent");
            try
            {
                // Kept in its own try so that a failed range read above still lets cached values
                // be applied to the outgoing message.
                if(!msgTypeStr.Equals(string.Empty))
                {
                    // The lookup is null when this reference has never been read successfully.
                    // That null is passed on as it is.
                    object[,] tmpArray = (object[,]) this.adminTags[msgTypeStr];
                    QuickFix.Tables.GetMessageTags(e.Message,
                                                   msgType.getValue(),
                                                   tmpArray,
                                                   2,
                                                   1,
                                                   this.fieldDict);
                }
            }
            catch(Exception ex)
            {
                QuickFix.Logger.LogMessage("OnMessageSent:failed to add admin tags to message",
                                           LogTypes.LOG_WARN);
            }
        }

        // Method is registered as event-handler with frmManager.RefreshTables
        // Refreshes the message sheets or notifies the message interface
        private void RefreshMessageTables(object sender, TablesEventArgs e)
        {
            // With auto-parse, queued rows go straight into the FIX workbook's sheets, with
            // unprotect off and filter on. Without auto-parse, outside clients are only told that
            // messages are waiting, so they can call Receive. All errors are swallowed.
            try
            {
                if(this.autoParse)
                {
                    if(this.fixBook != null)
                    {
                        this.UpdateMessageSheets(this.fixBook,
                                                 e.MessageTables,
                                                 false,
                                                 true);
                    }
                }
                else
                    this.UpdateMessageInterface();
            }
            catch(Exception ex)
            {
            }
        }

        /// <summary>
        /// updates the message interface with the latest message info
        /// </summary>
        private void UpdateMessageInterface()
        {
            // The shared MessageEvents object is raised without any data. Listeners are expected
            // to pull messages through Receive.
            try
            {
                if(msgEvents != null)
                    msgEvents.RaiseMessageEvent();
            }
            catch(Exception ex)
            {
                QuickFix.Logger.LogMessage("UpdateMessageInterface: Failed to update interface: " + ex.Message,
                                           LogTypes.LOG_ERROR);
            }
        }

        // Method is registered as event-handler with frmManager.CreateTables
        // Creates tables based on Session-properties and tables in frmManager.MessageTables
        private void CreateMessageTables(object sender, TablesEventArgs e)
        {
            // Resolves (and, if needed, opens) the workbook named in the session properties. An
            // empty or unknown name gives null.
            EXCEL.Workbook wbk = this.GetWorkbook(e.Properties.Workbook);
            bool bAutein = e.Properties.AutoParsing;
            // The dictionary is taken before anything else, so FormatMessageSheet can look up
            // number formats during sheet creation below.
            fieldDict = e.MessageTables.Dictionary;
            EXCEL.Range selectedRng = null;
            try
            {
                // When the target workbook or the auto-parse setting has changed, the header
                // colours on the old workbook's message sheets are cleared before it is let go. A
                // first run (fixBook still null) skips this.
                if((wbk != fixBook |
                        bAutein != autoParse) &&
                        (fixBook != null))
                {
                    this.GetRequiredCultureInfo("CreateMessageTables");
                    selectedRng = this.FreezeScreen(selectedRng);
                    this.ResetMessageSheets(this.fixBook);
                    this.UnfreezeScreen(selectedRng);
                }
            }
            catch(Exception ex)
            {
                QuickFix.Logger.LogMessage(ex.Message,
                                           LogTypes.LOG_WARN);
            }
            this.GetSelectedCultureInfo("CreateMessageTables");
            // The new settings are recorded only after the old workbook has been reset, because
            // the reset above needs the old fixBook.
            autoParse = bAutein;
            this.fixBook = wbk;
            try
            {
                // if auto-parsing is not checked, just log it
                if(!autoParse)
                {
                    QuickFix.Logger.LogMessage("CreateMessageTables: Auto Parsing not selected",
                                               LogTypes.LOG_NORMAL);
                }
                else if(this.fixBook != null)
                {
                    QuickFix.Logger.LogMessage("CreateMessageTables: creating tables",
                                               LogTypes.LOG_DEBUG);
                    // Screen updating is switched off on the manager form's thread while every
                    // table's sheet is created and filled, and switched back on afterwards. If
                    // creation throws, the catch below logs it and screen updating stays off.
                    this.InvokeScreenUpdatesOff();
                    // protect=true and unprotect=false: sheets are locked after formatting, and
                    // filtering follows the session's EnableFiltering flag.
                    this.CreateMessageSheets(e.MessageTables,
                                             this.fixBook,
                                             true,
                                             false,
                                             e.Properties.EnableFiltering);
                    // Writes any rows already queued before the first refresh, so the sheets start
                    // complete.
                    this.UpdateMessageSheets(this.fixBook,
                                             e.MessageTables,
                                             false,
                                             e.Properties.EnableFiltering);
                    this.InvokeScreenUpdatesOn();
                }
                else
                {
                    QuickFix.Logger.LogMessage("CreateMessageTables: workbook not set",
                                               LogTypes.LOG_ERROR);
                }
            }
            catch(Exception ex)
            {
                QuickFix.Logger.LogMessage("CreateMessageTables: failed to create tables: " + ex.Message,
                                           LogTypes.LOG_WARN);
            }
        }

        /// <summary>
        /// Stores the manager's settings file path in the hidden name XLFiX_ConfigFileName.
        /// OnWorkbookOpen reads it to reopen the same configuration when this workbook is opened
        /// again.
        /// </summary>
        private void ChangeConfigFileName(object sender, SettingsEventArgs e)
        {
            try
            {
                if(this.fixBook != null)
                {
                    this.GetRequiredCultureInfo("ChangeConfigFileName");
                    object missing = Missing.Value;
                    this.fixBook.Names.Add("XLFiX_ConfigFileName",
                                           e.FileName,
                                           false,
                                           missing,
                                           missing,
                                           missing,
                                           missing,
                                           missing,
                                           missing,
                                           missing,
                                           missing);
                    QuickFix.Logger.LogMessage("ChangeConfigFileName: new filename: " + e.FileName,
                                               LogTypes.LOG_NORMAL);
                }
            }
            catch(Exception ex)
            {
            }
            this.GetSelectedCultureInfo("ChangeConfigFileName");
        }

        #region Culture Handlers
        /// <summary>
        /// Restores the thread culture info to the currently selected culture info
        /// </summary>
        private void GetSelectedCultureInfo(string caller)
        {
            // Puts back the culture captured when this instance was built. The caller string only
            // labels the call site.
            System.Threading.Thread.CurrentThread.CurrentCulture = this.selectedCI;
        }

        /// <summary>
        /// Sets the thread culture info to the required culture info
        /// </summary>
        private void GetRequiredCultureInfo(string caller)
        {
            // Switches the calling thread to en-US. Callers pair this with GetSelectedCultureInfo,
            // often after a try/catch so that failures restore the culture too.
            System.Threading.Thread.CurrentThread.CurrentCulture = this.requiredCI;
        }
        #endregion Culture Handlers

        #region Sheet Helpers
        /// <summary>
        /// Freeze the screen.
        /// </summary>
        private EXCEL.Range FreezeScreen(EXCEL.Range selectedRng)
        {
            // Returns the current selection as a Range and turns screen updating off. When the
            // selection is not a Range (e.g. a chart or shape), the cast throws, screen updating
            // is forced on, and the argument comes back unchanged (null from every caller here).
            try
            {
                this.GetRequiredCultureInfo("FreezeScreen");
                selectedRng = (EXCEL.Range) this.excelApp.Selection;
                this.excelApp.ScreenUpdating = false;
                this.GetSelectedCultureInfo("FreezeScreen");
            }
            catch(Exception ex)
            {
                this.GetRequiredCultureInfo("FreezeScreen");
                this.excelApp.ScreenUpdating = true;
                this.GetSelectedCultureInfo("FreezeScreen");
            }
            return selectedRng;
        }

        /// <summary>
        /// Un-Freeze the sheet.
        /// </summary>
        private void UnfreezeScreen(EXCEL.Range selectedRng)
        {
            // Reactivates the worksheet of the saved selection and turns screen updating on. A
            // null selection throws at Activate, and the catch still turns screen updating back
            // on.
            try
            {
                this.GetRequiredCultureInfo("UnfreezeScreen");
                selectedRng.Worksheet.Activate();
                this.excelApp.ScreenUpdating = true;
                this.GetSelectedCultureInfo("UnfreezeScreen");
            }
            catch(Exception ex)
            {
                this.GetRequiredCultureInfo("UnfreezeScreen");
                this.excelApp.ScreenUpdating = true;
                this.GetSelectedCultureInfo("UnfreezeScreen");
            }
        }

        /// <summary>
        /// Returns the open workbook whose file name matches the last part of wkbName, or opens
        /// wkbName from disk when none is open. Null or empty input gives null without logging, and
        /// an open failure is logged and gives null.
        /// </summary>
        private EXCEL.Workbook GetWorkbook(string wkbName)
        {
            EXCEL.Workbook returnVal;
            try
            {
                if(wkbName == null)
                    returnVal = null;
                else if(wkbName.Equals(string.Empty))
                    returnVal = null;
                else
                {
                    // Only the file name part is used for the lookup, e.g. "D:\fix\Book1.xls"
                    // looks for an open "Book1.xls". A different workbook open under the same name
                    // would be picked.
                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(wkbName);
                    // Using the filename (with Extension) to get the open Workbook.
                    // May be better to use the Fullname to protect against name clash
                    string wkbShortName = fileInfo.Name;
                    try
                    {
                        this.GetRequiredCultureInfo("GetWorkbook");
                        returnVal = null;
                        // Indexing the Workbooks collection throws for a name that is not open.
                        // The catch turns that into null, which triggers the Open below.
                        returnVal = this.excelApp.Workbooks[wkbShortName];
                    }
                    catch(Exception ex)
                    {
                        returnVal = null;
                    }
                    if(returnVal == null)
                    {
                        this.GetRequiredCultureInfo("GetWorkbook");
                        // Opens the full path as given, with every optional argument left at
                        // Excel's default.
                        returnVal = this.excelApp.Workbooks.Open(wkbName,
                                                                 System.Reflection.Missing.Value,
                                                                 System.Reflection.Missing.Value,
                                                                 System.Reflection.Missing.Value,
                                                                 System.Reflection.Missing.Value,
                                                                 System.Reflection.Missing.Value,
                                                                 System.Reflection.Missing.Value,
                                                                 System.Reflection.Missing.Value,
                                                                 System.Reflection.Missing.Value,
                                                                 System.Reflection.Missing.Value,
                                                                 System.Reflection.Missing.Value,
                                                                 System.Reflection.Missing.Value,
                                                                 System.Reflection.Missing.Value,
                                                                 System.Reflection.Missing.Value,
                                                                 System.Reflection.Missing.Value);
                    }
                    this.GetSelectedCultureInfo("GetWorkbook");
                    if(returnVal == null)
                    {
                        QuickFix.Logger.LogMessage("GetWorkbook: Failed to get workbook : " + wkbName,
                                                   LogTypes.LOG_DEBUG);
                    }
                    else
                    {
                        QuickFix.Logger.LogMessage("GetWorkbook: selecting workbook: " +
                                                   returnVal.Name,
                                                   LogTypes.LOG_DEBUG);
                    }
                }
            }
            catch(Exception ex)
            {
                this.GetSelectedCultureInfo("GetWorkbook");
                QuickFix.Logger.LogMessage("GetWorkbook: Failed to get workbook: " + ex.Message,
                                           LogTypes.LOG_ERROR);
                returnVal = null;
            }
            return returnVal;
        }

        /// <summary>
        /// Creates a message sheet for each message table in the workbook (unprotecting existing ones first when asked).
        /// </summary>
        private void CreateMessageSheets(Tables tables,
                                         EXCEL.Workbook wkb,
                                         bool protect,
                                         bool unprotect,
                                         bool filter)
        {
            // Each table in the collection gets one sheet. When unprotect is set, any existing
            // sheet is unprotected before CreateMessageSheet reuses it.
            foreach(Table table in tables.GetTables)
            {
                if(unprotect)
                    this.UnprotectMessageSheet(wkb, table);
                this.CreateMessageSheet(wkb, table, protect, filter);
            }
        }

        /// <summary>
        /// Writes the queued rows of each message table into its sheet.
        /// </summary>
        private void UpdateMessageSheets(EXCEL.Workbook wkb,
                                         Tables tables,
                                         bool unprotect,
                                         bool filter)
        {
            // Each table's queued batches are flushed into its sheet in collection order.
            foreach(Table table in tables.GetTables)
            {
                if(unprotect)
                    this.UnprotectMessageSheet(wkb, table);
                this.UpdateMessageSheet(wkb, table, filter);
            }
        }

        /// <summary>
        /// Walks every name in the workbook and, for each message-table range (prefixed "XLFiX_"
        /// but not "XLFiX_Config"), activates its sheet, unprotects it and clears its header row
        /// colour. Per-name failures are skipped silently. The sheets are left unprotected
        /// afterwards.
        /// </summary>
        private void ResetMessageSheets(EXCEL.Workbook wkb)
        {
            object missing = System.Reflection.Missing.Value;
            int nameCount, i;
            EXCEL.Names wkbNames;
            EXCEL.Name name;
            string nameStr;
            EXCEL.Range nameRng;
            EXCEL.Worksheet sht;
            try
            {
                this.GetRequiredCultureInfo("CreateMessageSheet");
                wkbNames = wkb.Names;
                nameCount = wkbNames.Count;

                // Excel's Names collection is 1-based, so the loop runs from 1 to Count inclusive.
                for(i = 1; i <= nameCount; i++)
                {
                    try
                    {
                        this.GetRequiredCultureInfo("CreateMessageSheet");
                        name = wkbNames.Item(i, missing, missing);
                        nameStr = name.Name;

                        // "XLFiX_Orders" would be reset, while "XLFiX_ConfigManagerForm" and
                        // "XLFiX_ConfigFileName" are skipped, because they hold settings rather
                        // than ranges.
                        if(nameStr.IndexOf("XLFiX_", 0) >= 0 & nameStr.IndexOf("XLFiX_Config") < 0)
                        {
                            QuickFix.Logger.LogMessage("Resetting header colour for " + nameStr,
                                                       LogTypes.LOG_DEBUG);

                            nameRng = name.RefersToRange;
                            sht = nameRng.Worksheet;
                            sht.Activate();
                            sht.Unprotect("glox");
                            // Resize(1) narrows the named range to its first row, the header
                            // written by FormatMessageSheet, so only that row is recoloured.
                            nameRng.get_Resize(1, missing).Interior.ColorIndex = 0;
                        }
                    }
                    catch(Exception ex)
                    {
                    }
                }
            }
            catch(Exception ex)
            {
                QuickFix.Logger.LogMessage("CreateMessageSheets: Failed to reset header colours: " +
                                           ex.Message, LogTypes.LOG_WARN);
            }
        }

        /// <summary>
        /// Creates a worksheet for the message table in the workbook, or clears the existing one.
        /// A new sheet is named 'XLFiX&lt;n&gt;_&lt;key&gt;' where 'key' is the key of the message table.
        /// </summary>
        private bool CreateMessageSheet(EXCEL.Workbook wkb,
                                        Table table,
                                        bool protect,
                                        bool filter)
        {
            // Reuses and clears the sheet already named for this table, or adds a new sheet at the
            // end of the workbook. It then names row 1 across the table's columns as "XLFiX_<table
            // name>" and formats the sheet. It returns false if a new sheet or its range name
            // cannot be created.
            object missing = Missing.Value;
            EXCEL.Worksheet sht = null;
            this.GetRequiredCultureInfo("CreateMessageSheet");

            bool isSuccess;
            EXCEL.Range r;
            // Range name that links a table to its sheet. UnprotectMessageSheet,
            // UpdateMessageSheet and ResetMessageSheets all find the sheet through this name.
            string sheetName = "XLFiX_" + table.Name;
            bool createSheet = false;
            try
            {
                if(wkb != null)
                {

                    wkb.Activate();
                    QuickFix.Logger.LogMessage("CreateMessageSheet: checking for existing range: " + sheetName,
                                               LogTypes.LOG_DEBUG);
                    // Names.Item throws when this name has never been created. That exception is
                    // the route to the new-sheet branch below.
                    r = wkb.Names.Item(sheetName, missing, missing).RefersToRange;

                    if(r != null)
                    {
                        QuickFix.Logger.LogMessage("CreateMessageSheet: clearing existing range: " + sheetName,
                                                   LogTypes.LOG_DEBUG);

                        sht = r.Worksheet;
                        sht.Activate();
                        this.GetRequiredCultureInfo("CreateMessageSheet");
                        // Protection is re-applied with UserInterfaceOnly, which blocks user edits
                        // but still lets the add-in change cells. Late binding is used for these
                        // sheet calls.
                        LateBinding.LateCall(this.excelApp.ActiveSheet, null, "Unprotect", new object[]{"glox"},
                                             new string[]{"Password"}, null);
                        LateBinding.LateCall(this.excelApp.ActiveSheet, null, "Protect", new object[]{"glox",
                            false, true, false, true}, new string[]{"Password", "DrawingObjects", "Contents",
                                                                     "Scenarios", "UserInterfaceOnly"}, null);
                        this.GetRequiredCultureInfo("CreateMessageSheet");
                        object mode = this.excelApp.ActiveSheet;
                        // Calling AutoFilter with no arguments on A1 toggles it, so it runs only
                        // when filtering is already on, which turns it off. EnableAutoFilter is
                        // then cleared. FormatMessageSheet turns filtering back on when asked.
                        if(Convert.ToBoolean(LateBinding.LateGet(mode, null, "AutoFilterMode", new object[]{}, null, null)))
                            LateBinding.LateCall(LateBinding.LateGet(mode, null, "Range",
                                                                     new object[]{"A1"}, null, null), null,
                                                 "AutoFilter", new object[]{}, null, null);
                        LateBinding.LateSetComplex(mode, null, "EnableAutoFilter", new object[]{false}, null,
                                                   false, true);
                        mode = null;
                        // Only the named range (header plus written rows) is cleared. Cells
                        // outside it stay.
                        r.ClearContents();
                        // true here means an existing sheet was found and cleared, so the
                        // add-sheet block below is skipped.
                        createSheet = true;
                        this.GetRequiredCultureInfo("CreateMessageSheet");
                        // Number formats of the old columns are reset, so a new column layout does
                        // not inherit the previous table's formats.
                        for(int rngColCount = 0; rngColCount <= r.Columns.Count - 1; rngColCount++)
                        {
                            EXCEL.Range cel = (EXCEL.Range) sht.Columns[rngColCount + 1, missing];
                            cel.NumberFormat = string.Empty;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                QuickFix.Logger.LogMessage("CreateMessageSheet: failed to clear existing range: " +
                                           sheetName, LogTypes.LOG_DEBUG);
                this.GetSelectedCultureInfo("CreateMessageSheet");
            }
            if(!createSheet)
            {
                try
                {
                    this.GetRequiredCultureInfo("CreateMessageSheet");
                    // The new sheet is placed after the last worksheet. After the count goes up by
                    // one, it is fetched by that new last index.
                    int shtCount = wkb.Worksheets.Count;
                    wkb.Sheets.Add(Missing.Value,
                                   this.excelApp.Worksheets[shtCount],
                                   Missing.Value,
                                   Missing.Value);
                    shtCount = shtCount + 1;
                    sht = (EXCEL.Worksheet) wkb.Worksheets[shtCount];
                    // For example, a workbook with 3 worksheets gets a fourth named "XLFiX4_"
                    // followed by the table key.
                    sht.Name = ACTIVATION_PREFIX + shtCount.ToString() + "_" + table.Key;
                }
                catch(Exception ex)
                {
                    this.GetSelectedCultureInfo("CreateMessageSheet");
                    QuickFix.Logger.LogMessage("CreateMessageSheet: Failed to create sheet: " +
                                               ex.Message, LogTypes.LOG_WARN);
                    isSuccess = false;
                    return isSuccess;
                }
            }
            try
            {
                this.GetRequiredCultureInfo("CreateMessageSheet");
                // The header range starts at A1 and is as wide as the column list, e.g. A1:F1 for
                // six columns. The name assigned next marks it as this table's range.
                r = (EXCEL.Range) sht.get_Range("A1", Type.Missing).get_Resize(1,
                                                                               table.ColumnNames.Count);
                r.Name = sheetName;
            }
            catch(Exception ex)
            {
                this.GetSelectedCultureInfo("CreateMessageSheet");
                QuickFix.Logger.LogMessage("CreateMessageSheet: Failed to initialize sheet range: " +
                                           ex.Message, LogTypes.LOG_WARN);
                isSuccess = false;
                return isSuccess;
            }
            this.GetSelectedCultureInfo("CreateMessageSheet");
            this.FormatMessageSheet(wkb, table, sht, r, protect, filter);
            isSuccess = true;
            return isSuccess;
        }

        /// <summary>
        /// Fills and formats a message sheet: header names in row 1, optional AutoFilter, autofit
        /// and header colour, per-column number formats from the field dictionary, locking of the
        /// message columns, optional protection, and frozen panes at B2. Each step has its own try,
        /// so one failing step does not stop the rest.
        /// </summary>
        private void FormatMessageSheet(EXCEL.Workbook wkb,
                                        Table table,
                                        EXCEL.Worksheet sht,
                                        EXCEL.Range rng,
                                        bool protect,
                                        bool filter)
        {
            object missing = Missing.Value;
            EXCEL.Range nameCel;
            string sheetName = "XLFiX_" + table.Name;
            string rngName = "XLFiX_" + table.Key;
            object[] headerAry = table.ColumnNames.ToArray();
            this.GetRequiredCultureInfo("FormatMessageSheet");
            try
            {
                // A 1-D array assigned to a one-row range fills it left to right, one column name
                // per cell.
                rng.Value2 = headerAry;
            }
            catch(Exception ex)
            {
                QuickFix.Logger.LogMessage("FormatMessageSheet: Failed to set message fields: " +
                                           ex.Message, LogTypes.LOG_WARN);
            }
            try
            {
                if(filter)
                {
                    this.GetRequiredCultureInfo("FormatMessageSheet");
                    rng.Select();
                    this.GetRequiredCultureInfo("FormatMessageSheet");
                    object sht2 = this.excelApp.ActiveSheet;
                    object mode = sht2;
                    // AutoFilter with no arguments toggles, so it is called only when filtering is
                    // off, which turns it on from A1. EnableAutoFilter keeps the filter usable
                    // once the sheet is protected.
                    if(!Convert.ToBoolean(LateBinding.LateGet(mode, null, "AutoFilterMode",
                                                              new object[]{}, null, null)))
                        LateBinding.LateCall(LateBinding.LateGet(sht2, null, "Range",
                                                                 new object[]{"A1"}, null, null), null,
                                             "AutoFilter", new object[]{}, null, null);
                    LateBinding.LateSetComplex(sht2, null, "EnableAutoFilter", new object[]{true},
                                               null, false, true);
                    sht2 = null;
                }
            }
            catch(Exception ex)
            {
                QuickFix.Logger.LogMessage("FormatMessageSheet: Failed to set AutoFilter: " +
                                           ex.Message, LogTypes.LOG_ERROR);
            }
            try
            {
                this.GetRequiredCultureInfo("FormatMessageSheet");
                nameCel = rng;
                nameCel.EntireColumn.AutoFit();
                // The header row gets colour index 44. ResetMessageSheets later sets it to 0.
                nameCel.Interior.ColorIndex = 44;
                nameCel = null;
            }
            catch(Exception ex)
            {
                QuickFix.Logger.LogMessage("FormatMessageSheet: Failed to set header colours: " +
                                           ex.Message, LogTypes.LOG_ERROR);
            }
            try
            {
                this.GetRequiredCultureInfo("FormatMessageSheet");
                for(int rngColCount = 0; rngColCount <= rng.Columns.Count - 1; rngColCount++)
                {
                    nameCel = (EXCEL.Range) sht.Columns[rngColCount + 1, missing];
                    // Each column's format comes from the dictionary entry for the header name in
                    // that column. headerAry is 0-based while Excel columns are 1-based, hence the
                    // +1.
                    nameCel.NumberFormat = this.fieldDict.GetExcelFormat(
                        Convert.ToString(headerAry[rngColCount]));
                }
            }
            catch(Exception ex)
            {
                QuickFix.Logger.LogMessage("FormatMessageSheet: Failed to set number formats: " +
                                           ex.Message, LogTypes.LOG_ERROR);
            }
            try
            {
                this.GetRequiredCultureInfo("FormatMessageSheet");
                //unlock all columns, then lock the message columns
                sht.Columns.Locked = false;
                for(int rngColCount = 0; rngColCount <= rng.Columns.Count - 1; rngColCount++)
                {
                    nameCel = (EXCEL.Range) sht.Columns[rngColCount + 1, missing];
                    nameCel.Locked = true;
                }
            }
            catch(Exception ex)
            {
                QuickFix.Logger.LogMessage("FormatMessageSheet: Failed to unlock/lock cells: " +
                                           ex.Message, LogTypes.LOG_ERROR);
            }
            try
            {
                // UserInterfaceOnly protection still lets later updates through code write new
                // rows into the locked columns.
                if(protect)
                {
                    wkb.Activate();
                    sht.get_Range("A1", Missing.Value).Activate();
                    this.GetRequiredCultureInfo("FormatMessageSheet");
                    object mode = this.excelApp.ActiveSheet;
                    LateBinding.LateCall(mode, null, "Protect", new object[]{ (string) "glox",
                        false, true, false, true}, new string[]{"Password", "DrawingObjects", "Contents",
                                                                   "Scenarios", "UserInterfaceOnly"}, null);
                }
            }
            catch(Exception ex)
            {
                QuickFix.Logger.LogMessage("FormatMessageSheet: Failed to protect sheet: " +
                                           ex.Message, LogTypes.LOG_ERROR);
            }
            try
            {
                wkb.Activate();
                // Freezing with B2 active keeps row 1 (headers) and column A in view while
                // scrolling.
                sht.get_Range("B2", Missing.Value).Activate();
                this.GetRequiredCultureInfo("FormatMessageSheet");
                this.excelApp.ActiveWindow.FreezePanes = true;
            }
            catch(Exception ex)
            {
                QuickFix.Logger.LogMessage("FormatMessageSheet: Failed to freezepanes: " + ex.Message,
                                           LogTypes.LOG_ERROR);
            }
            this.GetSelectedCultureInfo("FormatMessageSheet");
        }

        /// <summary>
        /// Finds the table's sheet through its "XLFiX_&lt;name&gt;" range and removes its
        /// protection. A missing name is logged as an error and nothing else changes.
        /// </summary>
        private void UnprotectMessageSheet(EXCEL.Workbook wkb,
                                           Table table)
        {
            object missing = Missing.Value;
            this.GetRequiredCultureInfo("UnprotectMessageSheet");
            EXCEL.Range r;
            string rangeName = "XLFiX_" + table.Name;
            try
            {
                wkb.Activate();
                r = wkb.Names.Item(rangeName, missing, missing).RefersToRange;
                if(r != null)
                {
                    EXCEL.Worksheet wksheet = r.Worksheet;
                    this.GetRequiredCultureInfo("UnprotectMessageSheet");
                    wksheet.Unprotect("glox");
                }
            }
            catch(Exception ex)
            {
                QuickFix.Logger.LogMessage("UnprotectMessageSheet: Failed to unprotect sheet: " +
                                           rangeName + ":" + ex.Message, LogTypes.LOG_ERROR);
            }
        }

        /// <summary>
        /// Moves every queued batch of the table into its sheet, appending below the rows already
        /// there and growing the named range to cover them. It holds sheetLock for the whole loop
        /// and msgLock for each batch. The first exception ends the loop, and the batch being
        /// written stays queued for the next refresh.
        /// </summary>
        private void UpdateMessageSheet(EXCEL.Workbook wkb,
                                        Table table,
                                        bool filter)
        {
            string rangeName = "XLFiX_" + table.Name;
            // Declared outside the loop, so filter settings saved for one batch are still in place
            // when a later batch finds no AutoFilter.
            string[] filterAry = null;

            object missing = System.Reflection.Missing.Value;
            lock(sheetLock)
            {
                if(table != null)
                {
                    HighResTimer hiResTimer = new HighResTimer();
                    hiResTimer.StartTimer();
                    try
                    {
                        // Each pass removes one batch at its end, so the loop stops when the queue
                        // is empty, or at the first exception, which leaves the loop entirely.
                        while(table.QueueCount > 0)
                        {
                            this.GetRequiredCultureInfo("UpdateMessageSheet");
                            lock(msgLock)
                            {
                                // The current named range (header plus rows already written) is
                                // looked up again for each batch, because the previous pass
                                // renamed a larger range.
                                EXCEL.Range rng = wkb.Names.Item(rangeName, missing, missing).RefersToRange;
                                EXCEL.Worksheet wksheet = rng.Worksheet;
                                object data = table.NextBatch;
                                //first set the correct size of the range
                                ((EXCEL.Range) wksheet.Cells[table.RowCount + 1, 1]).get_Resize(table.BatchCount,
                                                                                                table.ColumnNames.Count).Value2 = data;
                                //redefine name for new range
                                rng.get_Resize(
                                    table.RowCount + table.BatchCount,
                                    table.ColumnNames.Count).Name = rangeName;

                                // Autofit and filter restoration failures are ignored, so they
                                // never stop the batch from being dequeued.
                                try
                                {
                                    //autofit the entire new range
                                    // Autofit when the sheet gets largish is a killer on performance.
                                    if(table.RowCount < 100)
                                        rng.EntireColumn.AutoFit();

                                    if(filter)
                                    {
                                        // The active filter criteria are captured and reapplied
                                        // after the write, so rows added under an active filter
                                        // are filtered the same way.
                                        this.SaveFilters(wksheet, ref filterAry);
                                        this.RestoreFilters(wksheet, filterAry, ref rng);
                                    }
                                }
                                catch(Exception ex)
                                {
                                }
                                //dequeue batch
                                table.DequeueBatch();
                            }
                            this.GetSelectedCultureInfo("UpdateMessageSheet");
                        }
                    }
                    catch(Exception ex)
                    {
                        QuickFix.Logger.LogMessage("UpdateMessageSheet: Failed to update message sheet, Excel may be busy ",
                                                   LogTypes.LOG_ERROR);
                        this.GetSelectedCultureInfo("UpdateMessageSheet");
                    }
                    hiResTimer.StopTimer();
                }
            }
        }

        /// <summary>
        /// Records each AutoFilter column's criteria as "Criteria1~Operator~Criteria2" in
        /// SaveArray[1..Count]. Columns without a filter get "". Index 0 is left unused. When the
        /// sheet has no AutoFilter, SaveArray is left as it was.
        /// </summary>
        private void SaveFilters(EXCEL.Worksheet sht,
                                 ref string[] SaveArray)
        {
            int i;
            try
            {
                // If no filters on sheet, return with null array
                if(!sht.AutoFilterMode)
                {
                    return;
                }
                this.GetRequiredCultureInfo("SaveFilters");
                EXCEL.AutoFilter aFilter = sht.AutoFilter;
                // One extra slot is allocated so the array can be indexed like Excel's 1-based
                // Filters collection.
                SaveArray = new string[aFilter.Filters.Count + 1];
                for(i = 1; i <= aFilter.Filters.Count; i++)
                {
                    EXCEL.Filter ftr = aFilter.Filters[i];
                    if(ftr.On)
                    {
                        try
                        {
                            // The first part is stored before Criteria2 is read. If reading
                            // Criteria2 throws, the entry stays as "Criteria1~Operator" and
                            // RestoreFilters handles that two-part form.
                            SaveArray[i] = Convert.ToString(ftr.Criteria1) + "~" +
                                           Convert.ToString((int) ftr.Operator);
                            SaveArray[i] = SaveArray[i] + "~" + Convert.ToString(ftr.Criteria2);
                        }
                        catch(Exception ex)
                        {
                        }
                    }
                    else
                    {
                        SaveArray[i] = "";
                    }
                    ftr = null;
                }
                aFilter = null;
            }
            catch(Exception ex)
            {
                QuickFix.Logger.LogMessage("SaveFilters: Failed to save AutoFilter filters: " +
                                           ex.Message, LogTypes.LOG_ERROR);
            }
        }

        /// <summary>
        /// Re-applies the criteria saved by SaveFilters to filterRange, column by column. Entries
        /// that are empty or fail to parse or apply are skipped, and a null array does nothing.
        /// </summary>
        public void RestoreFilters(EXCEL.Worksheet sht,
                                   string[] SaveArray,
                                   ref EXCEL.Range filterRange)
        {
            int InStrLocOne;
            int InStrLocTwo;
            int oper;
            try
            {
                if(SaveArray != null)
                {
                    // The loop starts at 1 because slot 0 is never filled by SaveFilters.
                    for(int i = 1; i <= Information.UBound(SaveArray, 1); i++)
                    {
                        if(!SaveArray[i].Equals(string.Empty))
                        {
                            try
                            {
                                // InStr is 1-based. For "=FOO~2~=BAR" the first "~" is at 5 and
                                // the second at 7.
                                InStrLocOne = Strings.InStr(SaveArray[i], "~", CompareMethod.Binary);
                                InStrLocTwo = Strings.InStr(InStrLocOne + 1, SaveArray[i], "~",
                                                            CompareMethod.Binary);
                                // With no second separator the entry has only Criteria1 and an
                                // operator, so only Criteria1 is applied.
                                if(InStrLocTwo == 0)
                                {
                                    this.GetRequiredCultureInfo("RestoreFilters");
                                    filterRange.AutoFilter(i,
                                                           Strings.Left(SaveArray[i], InStrLocOne - 1),
                                                           EXCEL.XlAutoFilterOperator.xlAnd,
                                                           Missing.Value,
                                                           Missing.Value);
                                }
                                else
                                {
                                    // The operator is the text between the separators, "2" in the
                                    // example. Criteria2 is everything after the second separator,
                                    // "=BAR".
                                    oper = Convert.ToInt32(Strings.Mid(SaveArray[i], InStrLocOne + 1,
                                                                       InStrLocTwo - InStrLocOne - 1));
                                    // An operator of 0 falls back to applying Criteria1 alone.
                                    if(oper != 0)
                                    {
                                        this.GetRequiredCultureInfo("RestoreFilters");
                                        filterRange.AutoFilter(i, Strings.Left(SaveArray[i],
                                                                               InStrLocOne - 1),
                                                               (EXCEL.XlAutoFilterOperator) oper,
                                                               Strings.Mid(SaveArray[i], InStrLocTwo + 1),
                                                               Missing.Value);
                                    }
                                    else
                                    {
                                        this.GetRequiredCultureInfo("RestoreFilters");
                                        filterRange.AutoFilter(i, Strings.Left(SaveArray[i],
                                                                               InStrLocOne - 1),
                                                               EXCEL.XlAutoFilterOperator.xlAnd,
                                                               Missing.Value,
                                                               Missing.Value);
                                    }
                                }
                            }
                            catch(Exception ex)
                            {
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                QuickFix.Logger.LogMessage("RestoreFilters: Failed to restore AutoFilter filters: " +
                                           ex.Message, LogTypes.LOG_ERROR);
            }
        }
        #region Sheet Template
        /// <summary>
        /// Writes a template array into the selected cells: 2 rows by UBound(arr, 2) columns. The
        /// user confirms first if the target holds data or is on a protected sheet. Errors are
        /// shown in a message box.
        /// </summary>
        private void InsertMsgTemplate(System.Array arr)
        {
            try
            {
                // For the templates built in this class, the array is count+1 wide, so UBound
                // gives count: the template's extra last column and its third row are not written.
                int colCount = Information.UBound(arr, 2);
                this.GetRequiredCultureInfo("InsertMsgTemplate");
                EXCEL.Range selectedRng = (EXCEL.Range) this.excelApp.Selection;
                // IsEmpty also returns true when the user agrees to overwrite, so this check
                // doubles as the overwrite prompt.
                if(this.IsEmpty(selectedRng.get_Resize(2, colCount)))
                {
                    this.GetRequiredCultureInfo("InsertMsgTemplate");
                    // IsProtected returns false when the sheet is unprotected or when the user
                    // chooses to continue anyway.
                    if(!this.IsProtected(selectedRng.get_Resize(2, colCount)))
                    {
                        this.GetRequiredCultureInfo("InsertMsgTemplate");
                        selectedRng.get_Resize(2, colCount).Value2 = arr;
                    }
                }
                this.GetSelectedCultureInfo("InsertMsgTemplate");
            }
            catch(Exception ex)
            {
                Interaction.MsgBox("Unable to Insert Template:" + ex.Message);
            }
        }

        /// <summary>
        /// Returns true when every cell of the range is empty, or when the user confirms
        /// overwriting. A read failure is reported and treated as empty, so the prompt is skipped.
        /// </summary>
        private bool IsEmpty(EXCEL.Range rng)
        {
            bool isEmpty = true;
            object[,] rangeData = new object[2, 2];
            try
            {
                this.GetRequiredCultureInfo("IsEmpty");
                rangeData = new object[rng.Rows.Count+1, rng.Columns.Count+1];
                // Value2 of a multi-cell range is 1-based, so the loops below run from 1. A
                // single-cell range would not cast to object[,], which ends in the error box.
                rangeData = (object[,]) rng.Value2;
                for(int row = 1; row <= rng.Rows.Count; row++)
                {
                    for(int col = 1; col <= rng.Columns.Count; col++)
                    {
                        if(rangeData[row, col] != null)
                            isEmpty = false;
                    }
                }
            }
            catch(Exception ex)
            {
                Interaction.MsgBox("Failed to check contents of destination range:" + ex.Message,
                                   MsgBoxStyle.Exclamation,
                                   null);
            }
            this.GetSelectedCultureInfo("IsEmpty");
            if(isEmpty == false)
            {
                MsgBoxResult res = Interaction.MsgBox("Do you want to replace the contents of the destination cells",
                                                      MsgBoxStyle.OkCancel,
                                                      ACTIVATION_PREFIX);
                if(res == MsgBoxResult.Ok)
                    isEmpty = true;
            }
            return isEmpty;
        }

        /// <summary>
        /// Reports whether the range's sheet has user-interface-only protection. It starts from
        /// true, so a failed check still prompts. It returns false when the sheet is unprotected or
        /// the user clicks OK to continue.
        /// </summary>
        private bool IsProtected(EXCEL.Range rng)
        {
            bool isProt = true;
            this.GetRequiredCultureInfo("IsProtected");
            try
            {
                EXCEL.Worksheet sht = rng.Worksheet;
                isProt = sht.ProtectionMode;
            }
            catch(Exception ex)
            {
            }
            this.GetSelectedCultureInfo("IsProtected");
            if(isProt)
            {
                MsgBoxResult res = Interaction.MsgBox("Destination sheet is protected, do you want to continue?",
                                                      MsgBoxStyle.OkCancel,
                                                      ACTIVATION_PREFIX);
                if(res == MsgBoxResult.Ok)
                    isProt = false;
            }
            return isProt;
        }
        #endregion Sheet Template
        #endregion Sheet Helpers

        #region Workbook Interceptors
        /// <summary>
        /// When the FIX workbook closes, its message sheet headers are reset with screen updating
        /// off. If a manager exists and is not already closing, the progress dialog is shown, and
        /// the workbook and dictionary references are cleared. Other workbooks are ignored.
        /// </summary>
        private void OnWorkbookClose(EXCEL.Workbook wbk, ref bool cancel)
        {
            EXCEL.Range selectedRng = null;
            if(this.fixBook != null && wbk.Equals(this.fixBook))
            {
                selectedRng = this.FreezeScreen(selectedRng);
                try
                {
                    this.ResetMessageSheets(wbk);
                }
                catch(Exception ex)
                {
                }
                this.UnfreezeScreen(selectedRng);
                if(frmManager != null)
                {
                    // The progress dialog is skipped when ManagerClosing started the sequence,
                    // because that path already handles shutdown.
                    if(!this.isManagerClosing)
                    {
                        ProgressForm dlg = new ProgressForm(frmManager);
                        DialogResult res = dlg.ShowDialog();
                    }
                    // Cleared only inside the manager check. With no manager, fixBook keeps
                    // pointing at the closing workbook.
                    this.fixBook = null;
                    this.fieldDict = null;
                }
            }
        }

        /// <summary>
        /// When a workbook containing XLFiX_ConfigFileName opens while no manager exists, it
        /// creates the manager, loads that settings file, restores the saved window bounds and
        /// shows the form minimised. Workbooks without that name throw at the lookup, and the error
        /// is swallowed.
        /// </summary>
        private void OnWorkbookOpen(EXCEL.Workbook wbk)
        {
            object missing = System.Reflection.Missing.Value;
            string settingsFileStr;
            try
            {
                // An already open manager is left alone, so opening a second FIX workbook does not
                // switch its configuration.
                if(frmManager == null)
                {
                    this.GetRequiredCultureInfo("OnWorkbookOpen");
                    settingsFileStr = Convert.ToString(this.excelApp.Evaluate(wbk.Names.Item(
                        "XLFiX_ConfigFileName", missing, missing).Value));
                    this.InitializeManagerDialog();
                    frmManager.Select();
                    QuickFix.Logger.LogMessage("OnWorkbookOpen: opening " + wbk.Name, LogTypes.LOG_NORMAL);
                    // Loading the settings file is expected to trigger the manager's table events,
                    // which set fixBook. SetupManager therefore runs afterwards.
                    frmManager.OpenConfigFile(settingsFileStr);
                    this.SetupManager();
                    // Opened minimised so it does not cover the workbook. ManagerButton_Click
                    // restores it to normal when the user asks for it.
                    frmManager.WindowState = FormWindowState.Minimized;
                    frmManager.Show();
                    frmManager.Activate();
                }
            }
            catch(Exception ex)
            {
            }
            this.GetSelectedCultureInfo("OnWorkbookOpen");
        }

        /// <summary>
        /// Handler for the Excel Workbook BeforeSave event
        /// </summary>
        /// <param name="wbk">The workbook being saved.</param>
        /// <param name="saveAs">True when the workbook is saved under a new name.</param>
        /// <param name="Cancel">Not used.</param>
        private void OnWorkbookSave(EXCEL.Workbook wbk, bool saveAs, ref bool Cancel)
        {
            // Only a Save As of the FIX workbook is handled: headers are reset, the progress
            // dialog is shown unless the manager is closing, and the workbook is detached. An
            // ordinary save changes nothing.
            EXCEL.Range selectedRng = null;
            if(this.fixBook != null && wbk.Equals(this.fixBook))
            {
                if(saveAs)
                {
                    selectedRng = this.FreezeScreen(selectedRng);
                    try
                    {
                        this.ResetMessageSheets(wbk);
                    }
                    catch(Exception ex)
                    {
                    }
                    this.UnfreezeScreen(selectedRng);
                    if(frmManager != null && !this.isManagerClosing)
                    {
                        ProgressForm dlg = new ProgressForm(frmManager);
                        DialogResult res = dlg.ShowDialog();
                    }
                    // After Save As the workbook is no longer used for message sheets until
                    // CreateMessageTables sets one again.
                    this.fixBook = null;
                }
            }
        }
        #endregion Workbook Interceptors
    }
}
