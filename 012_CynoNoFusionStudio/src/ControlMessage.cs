/*
 * Provides a message board panel that polls a remote tracker for chat messages and shows them as
 * RTF in a read-only rich text box. A timer calls UpdateChat. When no message ID is known yet, it
 * requests the full history through one WebClient. Otherwise it asks only for the last message ID
 * through the other, and ChatHistoryCheck requests the history when that ID has changed.
 * ChatHistoryRead renders the history via ChatRtf, which stores the ID of the list's first element
 * in iLastMessageID for the next poll. The send area stays hidden until a history reply reports
 * the expected account type, and a successful send triggers an immediate refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Web.Services;
using System.Net;
using System.Threading;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using CynoNo.Fusion.Type;
using CynoNo.Util;
using CynoNo.Fusion.Studio.Properties;

namespace CynoNo.Fusion.Studio
{
    /// <summary>
    /// All visible UI sits in groupMessage; the top panel of splitMessage holds the message view,
    /// navigator and filter, and the bottom panel holds the memo and send controls.
    /// </summary>
    public class ControlMessage : XtraUserControl
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SplitContainerControl splitMessage;
        private DevExpress.XtraEditors.PanelControl panelSend;
        private DevExpress.XtraEditors.GroupControl groupMessage;
        private DevExpress.XtraEditors.SimpleButton buttonSend;
        private DevExpress.XtraEditors.ComboBoxEdit comboSendTo;
        private DevExpress.XtraEditors.MemoEdit memoMessage;
        private DevExpress.XtraEditors.SimpleButton buttonFilter;
        private DevExpress.XtraEditors.PanelControl panelFilter;
        private DevExpress.XtraEditors.PanelControl panelSendButton;
        private DevExpress.XtraEditors.PanelControl panelSpacer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutFilter;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.SimpleButton buttonSearch;
        private DevExpress.XtraEditors.DateEdit dateEditFrom;
        private DevExpress.XtraEditors.TextEdit textEditSearch;
        private DevExpress.XtraEditors.ControlNavigator navigatorMessages;
        private DevExpress.XtraEditors.PanelControl panelNavigator;
        private DevExpress.XtraEditors.LabelControl labelRange;
        private System.Windows.Forms.RichTextBox richTextMessage;
        private DevExpress.XtraEditors.SimpleButton buttonHide;
        private DevExpress.XtraEditors.ComboBoxEdit comboTo;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.ComboBoxEdit comboFrom;
        private System.Windows.Forms.Timer timerGetMessages;
        /// <summary>
        /// Zero until ChatRtf parses a message; while zero, UpdateChat requests the whole history
        /// instead of the last-ID check.
        /// </summary>
        private int iLastMessageID;
        /// <summary>
        /// Created in Load and bound to ChatHistoryCheck; used only for the last-message-ID
        /// request.
        /// </summary>
        private WebClient webCheck;
        /// <summary>
        /// Created in Load and bound to ChatHistoryRead; issues every history request, whether from
        /// UpdateChat or ChatHistoryCheck.
        /// </summary>
        private WebClient webUpdate;

        public ControlMessage()
        {
            InitializeComponent();
            richTextMessage.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the filter and navigator panels start hidden, and the timer starts
        /// enabled with an interval that Load replaces.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitMessage = new DevExpress.XtraEditors.SplitContainerControl();
            this.richTextMessage = new System.Windows.Forms.RichTextBox();
            this.panelNavigator = new DevExpress.XtraEditors.PanelControl();
            this.buttonFilter = new DevExpress.XtraEditors.SimpleButton();
            this.labelRange = new DevExpress.XtraEditors.LabelControl();
            this.navigatorMessages = new DevExpress.XtraEditors.ControlNavigator();
            this.panelFilter = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutFilter = new System.Windows.Forms.TableLayoutPanel();
            this.comboFrom = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.buttonSearch = new DevExpress.XtraEditors.SimpleButton();
            this.dateEditFrom = new DevExpress.XtraEditors.DateEdit();
            this.textEditSearch = new DevExpress.XtraEditors.TextEdit();
            this.buttonHide = new DevExpress.XtraEditors.SimpleButton();
            this.comboTo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.memoMessage = new DevExpress.XtraEditors.MemoEdit();
            this.panelSend = new DevExpress.XtraEditors.PanelControl();
            this.panelSendButton = new DevExpress.XtraEditors.PanelControl();
            this.buttonSend = new DevExpress.XtraEditors.SimpleButton();
            this.panelSpacer = new DevExpress.XtraEditors.PanelControl();
            this.comboSendTo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.groupMessage = new DevExpress.XtraEditors.GroupControl();
            this.timerGetMessages = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitMessage)).BeginInit();
            this.splitMessage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelNavigator)).BeginInit();
            this.panelNavigator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelFilter)).BeginInit();
            this.panelFilter.SuspendLayout();
            this.tableLayoutFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoMessage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSend)).BeginInit();
            this.panelSend.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSendButton)).BeginInit();
            this.panelSendButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSpacer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboSendTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupMessage)).BeginInit();
            this.groupMessage.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitMessage
            // 
            this.splitMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMessage.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitMessage.Horizontal = false;
            this.splitMessage.Location = new System.Drawing.Point(2, 23);
            this.splitMessage.Name = "splitMessage";
            // 
            // splitMessage.Panel1
            // 
            this.splitMessage.Panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.splitMessage.Panel1.Controls.Add(this.richTextMessage);
            this.splitMessage.Panel1.Controls.Add(this.panelNavigator);
            this.splitMessage.Panel1.Controls.Add(this.panelFilter);
            this.splitMessage.Panel1.Text = "Panel1";
            // 
            // splitMessage.Panel2
            // 
            this.splitMessage.Panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.splitMessage.Panel2.Controls.Add(this.memoMessage);
            this.splitMessage.Panel2.Controls.Add(this.panelSend);
            this.splitMessage.Panel2.Text = "Panel2";
            this.splitMessage.Size = new System.Drawing.Size(281, 383);
            this.splitMessage.SplitterPosition = 112;
            this.splitMessage.TabIndex = 0;
            this.splitMessage.Text = "splitMessage";
            // 
            // richTextMessage
            // 
            this.richTextMessage.BackColor = System.Drawing.SystemColors.Window;
            this.richTextMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextMessage.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.richTextMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextMessage.Location = new System.Drawing.Point(0, 166);
            this.richTextMessage.Name = "richTextMessage";
            this.richTextMessage.ReadOnly = true;
            this.richTextMessage.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.richTextMessage.Size = new System.Drawing.Size(281, 99);
            this.richTextMessage.TabIndex = 3;
            this.richTextMessage.Text = "";
            this.richTextMessage.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.richTextMessage_LinkClicked);
            // 
            // panelNavigator
            // 
            this.panelNavigator.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelNavigator.Controls.Add(this.buttonFilter);
            this.panelNavigator.Controls.Add(this.labelRange);
            this.panelNavigator.Controls.Add(this.navigatorMessages);
            this.panelNavigator.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelNavigator.Location = new System.Drawing.Point(0, 143);
            this.panelNavigator.Name = "panelNavigator";
            this.panelNavigator.Size = new System.Drawing.Size(281, 23);
            this.panelNavigator.TabIndex = 2;
            this.panelNavigator.Text = "Navigator";
            this.panelNavigator.Visible = false;
            // 
            // buttonFilter
            // 
            this.buttonFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFilter.Image = global::CynoNo.Fusion.Studio.Properties.Resources.find_text16;
            this.buttonFilter.Location = new System.Drawing.Point(188, 2);
            this.buttonFilter.Name = "buttonFilter";
            this.buttonFilter.Size = new System.Drawing.Size(88, 20);
            this.buttonFilter.TabIndex = 1;
            this.buttonFilter.Text = "Search";
            this.buttonFilter.Visible = false;
            this.buttonFilter.Click += new System.EventHandler(this.buttonFilter_Click);
            // 
            // labelRange
            // 
            this.labelRange.Location = new System.Drawing.Point(125, 6);
            this.labelRange.Name = "labelRange";
            this.labelRange.Size = new System.Drawing.Size(45, 13);
            this.labelRange.TabIndex = 3;
            this.labelRange.Text = "# 1 - 100";
            // 
            // navigatorMessages
            // 
            this.navigatorMessages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.navigatorMessages.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.navigatorMessages.Buttons.Append.Visible = false;
            this.navigatorMessages.Buttons.CancelEdit.Visible = false;
            this.navigatorMessages.Buttons.Edit.Visible = false;
            this.navigatorMessages.Buttons.EndEdit.Visible = false;
            this.navigatorMessages.Buttons.Remove.Visible = false;
            this.navigatorMessages.Location = new System.Drawing.Point(3, 3);
            this.navigatorMessages.Name = "navigatorMessages";
            this.navigatorMessages.Size = new System.Drawing.Size(116, 17);
            this.navigatorMessages.TabIndex = 1;
            this.navigatorMessages.Text = "Messages";
            // 
            // panelFilter
            // 
            this.panelFilter.Controls.Add(this.tableLayoutFilter);
            this.panelFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFilter.Location = new System.Drawing.Point(0, 0);
            this.panelFilter.Name = "panelFilter";
            this.panelFilter.Size = new System.Drawing.Size(281, 143);
            this.panelFilter.TabIndex = 0;
            this.panelFilter.Text = "panelControl1";
            this.panelFilter.Visible = false;
            // 
            // tableLayoutFilter
            // 
            this.tableLayoutFilter.ColumnCount = 2;
            this.tableLayoutFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 68.16479F));
            this.tableLayoutFilter.Controls.Add(this.comboFrom, 1, 1);
            this.tableLayoutFilter.Controls.Add(this.labelControl1, 0, 1);
            this.tableLayoutFilter.Controls.Add(this.labelControl2, 0, 2);
            this.tableLayoutFilter.Controls.Add(this.labelControl4, 0, 3);
            this.tableLayoutFilter.Controls.Add(this.buttonSearch, 1, 4);
            this.tableLayoutFilter.Controls.Add(this.dateEditFrom, 1, 2);
            this.tableLayoutFilter.Controls.Add(this.textEditSearch, 1, 3);
            this.tableLayoutFilter.Controls.Add(this.buttonHide, 0, 4);
            this.tableLayoutFilter.Controls.Add(this.comboTo, 1, 0);
            this.tableLayoutFilter.Controls.Add(this.labelControl3, 0, 0);
            this.tableLayoutFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutFilter.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutFilter.Name = "tableLayoutFilter";
            this.tableLayoutFilter.Padding = new System.Windows.Forms.Padding(3);
            this.tableLayoutFilter.RowCount = 5;
            this.tableLayoutFilter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutFilter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutFilter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutFilter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutFilter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutFilter.Size = new System.Drawing.Size(277, 139);
            this.tableLayoutFilter.TabIndex = 1;
            // 
            // comboFrom
            // 
            this.comboFrom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboFrom.EditValue = "[Everybody]";
            this.comboFrom.Location = new System.Drawing.Point(87, 32);
            this.comboFrom.Name = "comboFrom";
            this.comboFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboFrom.Properties.Items.AddRange(new object[] {
            "[Everybody]"});
            this.comboFrom.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboFrom.Size = new System.Drawing.Size(184, 20);
            this.comboFrom.TabIndex = 2;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(6, 32);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(37, 13);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "Author:";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(6, 58);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(27, 13);
            this.labelControl2.TabIndex = 4;
            this.labelControl2.Text = "Date:";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(6, 84);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(60, 13);
            this.labelControl4.TabIndex = 6;
            this.labelControl4.Text = "Search text:";
            // 
            // buttonSearch
            // 
            this.buttonSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSearch.Image = global::CynoNo.Fusion.Studio.Properties.Resources.find_text16;
            this.buttonSearch.Location = new System.Drawing.Point(196, 110);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(75, 23);
            this.buttonSearch.TabIndex = 7;
            this.buttonSearch.Text = "Search";
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // dateEditFrom
            // 
            this.dateEditFrom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dateEditFrom.EditValue = null;
            this.dateEditFrom.Location = new System.Drawing.Point(87, 58);
            this.dateEditFrom.Name = "dateEditFrom";
            this.dateEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditFrom.Size = new System.Drawing.Size(184, 20);
            this.dateEditFrom.TabIndex = 8;
            // 
            // textEditSearch
            // 
            this.textEditSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textEditSearch.Location = new System.Drawing.Point(87, 84);
            this.textEditSearch.Name = "textEditSearch";
            this.textEditSearch.Size = new System.Drawing.Size(184, 20);
            this.textEditSearch.TabIndex = 10;
            // 
            // buttonHide
            // 
            this.buttonHide.Image = global::CynoNo.Fusion.Studio.Properties.Resources.delete2;
            this.buttonHide.Location = new System.Drawing.Point(6, 110);
            this.buttonHide.Name = "buttonHide";
            this.buttonHide.Size = new System.Drawing.Size(75, 23);
            this.buttonHide.TabIndex = 11;
            this.buttonHide.Text = "Hide";
            this.buttonHide.Click += new System.EventHandler(this.buttonHide_Click);
            // 
            // comboTo
            // 
            this.comboTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboTo.EditValue = "[All messages]";
            this.comboTo.Location = new System.Drawing.Point(87, 6);
            this.comboTo.Name = "comboTo";
            this.comboTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboTo.Properties.Items.AddRange(new object[] {
            "[All messages]",
            "[Private messages]"});
            this.comboTo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboTo.Size = new System.Drawing.Size(184, 20);
            this.comboTo.TabIndex = 12;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(6, 6);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(33, 13);
            this.labelControl3.TabIndex = 13;
            this.labelControl3.Text = "Scope:";
            // 
            // memoMessage
            // 
            this.memoMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memoMessage.Location = new System.Drawing.Point(0, 30);
            this.memoMessage.Name = "memoMessage";
            this.memoMessage.Properties.NullText = "Type your message here";
            this.memoMessage.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoMessage.Size = new System.Drawing.Size(281, 82);
            this.memoMessage.TabIndex = 1;
            // 
            // panelSend
            // 
            this.panelSend.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelSend.Controls.Add(this.panelSendButton);
            this.panelSend.Controls.Add(this.panelSpacer);
            this.panelSend.Controls.Add(this.comboSendTo);
            this.panelSend.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSend.Location = new System.Drawing.Point(0, 0);
            this.panelSend.Name = "panelSend";
            this.panelSend.Padding = new System.Windows.Forms.Padding(5);
            this.panelSend.Size = new System.Drawing.Size(281, 30);
            this.panelSend.TabIndex = 0;
            this.panelSend.Text = "panelControl1";
            // 
            // panelSendButton
            // 
            this.panelSendButton.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelSendButton.Controls.Add(this.buttonSend);
            this.panelSendButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSendButton.Location = new System.Drawing.Point(188, 5);
            this.panelSendButton.Name = "panelSendButton";
            this.panelSendButton.Size = new System.Drawing.Size(88, 20);
            this.panelSendButton.TabIndex = 2;
            this.panelSendButton.Text = "panelControl2";
            // 
            // buttonSend
            // 
            this.buttonSend.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonSend.Image = global::CynoNo.Fusion.Studio.Properties.Resources.mail_add_16;
            this.buttonSend.Location = new System.Drawing.Point(0, 0);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new System.Drawing.Size(88, 20);
            this.buttonSend.TabIndex = 2;
            this.buttonSend.Text = "Send";
            this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // panelSpacer
            // 
            this.panelSpacer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelSpacer.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelSpacer.Location = new System.Drawing.Point(176, 5);
            this.panelSpacer.Name = "panelSpacer";
            this.panelSpacer.Size = new System.Drawing.Size(12, 20);
            this.panelSpacer.TabIndex = 0;
            this.panelSpacer.Text = "panelSpacer";
            // 
            // comboSendTo
            // 
            this.comboSendTo.Dock = System.Windows.Forms.DockStyle.Left;
            this.comboSendTo.EditValue = "[Public]";
            this.comboSendTo.Enabled = false;
            this.comboSendTo.Location = new System.Drawing.Point(5, 5);
            this.comboSendTo.Name = "comboSendTo";
            this.comboSendTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboSendTo.Properties.Items.AddRange(new object[] {
            "[Public]"});
            this.comboSendTo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboSendTo.Size = new System.Drawing.Size(171, 20);
            this.comboSendTo.TabIndex = 1;
            // 
            // groupMessage
            // 
            this.groupMessage.Appearance.ForeColor = System.Drawing.Color.Black;
            this.groupMessage.Appearance.Options.UseForeColor = true;
            this.groupMessage.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.groupMessage.AppearanceCaption.Options.UseFont = true;
            this.groupMessage.Controls.Add(this.splitMessage);
            this.groupMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupMessage.Location = new System.Drawing.Point(0, 0);
            this.groupMessage.Name = "groupMessage";
            this.groupMessage.Size = new System.Drawing.Size(285, 408);
            this.groupMessage.TabIndex = 1;
            this.groupMessage.Text = "Message Board";
            // 
            // timerGetMessages
            // 
            this.timerGetMessages.Enabled = true;
            this.timerGetMessages.Interval = 480000;
            this.timerGetMessages.Tick += new System.EventHandler(this.timerGetMessages_Tick);
            // 
            // ControlMessage
            // 
            this.Controls.Add(this.groupMessage);
            this.Name = "ControlMessage";
            this.Size = new System.Drawing.Size(285, 408);
            this.Load += new System.EventHandler(this.ControlMessage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.splitMessage)).EndInit();
            this.splitMessage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelNavigator)).EndInit();
            this.panelNavigator.ResumeLayout(false);
            this.panelNavigator.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelFilter)).EndInit();
            this.panelFilter.ResumeLayout(false);
            this.tableLayoutFilter.ResumeLayout(false);
            this.tableLayoutFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoMessage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSend)).EndInit();
            this.panelSend.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelSendButton)).EndInit();
            this.panelSendButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelSpacer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboSendTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupMessage)).EndInit();
            this.groupMessage.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        public void ShowCaption(bool show)
        {
            groupMessage.ShowCaption = show; 
        }

        /// <summary>
        /// True only when both split panels are shown; setting false collapses the split to Panel1,
        /// hiding the memo and send controls held in Panel2.
        /// </summary>
        public bool AllowSend
        {
            get
            {
                if (splitMessage.PanelVisibility == SplitPanelVisibility.Both) { return true; }
                return false; 
            }

            set
            {
                if (value) 
                { 
                    splitMessage.PanelVisibility = SplitPanelVisibility.Both; 
                }
                else 
                { 
                    splitMessage.PanelVisibility = SplitPanelVisibility.Panel1; 
                }
            }
        }

        private void ControlMessage_Load(object sender, EventArgs e)
        {
            try
            {
                // Both clients must exist before the first poll, since UpdateChat and
                // ChatHistoryCheck call OpenReadAsync on these fields.
                webUpdate = new WebClient();
                webUpdate.Headers.Add(HttpRequestHeader.KeepAlive, "False");
                webUpdate.Headers.Add(HttpRequestHeader.UserAgent, "Mozilla/4.0");
                webUpdate.OpenReadCompleted +=new OpenReadCompletedEventHandler(ChatHistoryRead);

                webCheck = new WebClient();
                webCheck.Headers.Add(HttpRequestHeader.KeepAlive, "False");
                webCheck.Headers.Add(HttpRequestHeader.UserAgent, "Mozilla/4.0");
                webCheck.OpenReadCompleted +=new OpenReadCompletedEventHandler(ChatHistoryCheck);

                // A short interval makes the first poll follow about two seconds after load;
                // UpdateChat then lengthens it.
                timerGetMessages.Interval = 2000;
                // The compose area stays hidden until ChatHistoryRead sees the expected account
                // type.
                AllowSend = false;
            }
            catch (Exception ex)
            {
                Debug.Log(ex);
            }
        }

        private void buttonSend_Click(object sender, EventArgs e)
        {
            // Nothing is sent without a session.
            if (Global.Session.Length == 0) { return; }
            string sRemoteParameters = "Session=" + Global.Session;
            // Unlicensed installs always add a fixed To value to the request.
            if (!Global.bLicensed) { sRemoteParameters += "&To=Morgan"; }
            sRemoteParameters += "&Category=General";
            // Escaped so that characters such as &, = or line breaks cannot split the parameter
            // string; for example "a&b" becomes "a%26b".
            sRemoteParameters += "&Message=" + Uri.EscapeDataString(memoMessage.Text);
            string sResult = Net.GetWebResult("http://www.chatserver.example/tracker/chat_message.ashx", sRemoteParameters);
            // Only the exact reply OK clears the memo; any other reply leaves the text in place.
            // The immediate UpdateChat brings the new message into view.
            if (sResult == "OK")
            {
                memoMessage.Text = "";
                UpdateChat();
            }
        }

        private void buttonFilter_Click(object sender, EventArgs e)
        {
            // Shows the filter panel and hides its own button; buttonHide_Click reverses both.
            panelFilter.Visible = true;
            buttonFilter.Visible = false;
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {

        }

        private void buttonHide_Click(object sender, EventArgs e)
        {
            panelFilter.Visible = false;
            buttonFilter.Visible = true;
        }

        private void navigatorMessages_ButtonClick(object sender, DevExpress.XtraEditors.NavigatorButtonClickEventArgs e)
        {

        }

        private void richTextMessage_LinkClicked(object sender, System.Windows.Forms.LinkClickedEventArgs e)
        {
            // Any failure while parsing or starting the handler is swallowed, so a click never
            // raises out of the event.
            try
            {
                Uri uriLink;
                if (Uri.TryCreate(e.LinkText, UriKind.Absolute, out uriLink) &&
                    (uriLink.Scheme == Uri.UriSchemeHttp || uriLink.Scheme == Uri.UriSchemeHttps))
                {
                    System.Diagnostics.Process.Start(uriLink.AbsoluteUri);
                }
            }
            catch { }
        }

        public void UpdateChat()
        {
            // Set on every call, so after the first poll the timer runs at 610000 ms, a little
            // over ten minutes.
            timerGetMessages.Interval = 610000;
            if (Global.Session.Length == 0) { return; }
            try
            {
                // Once an ID is known, only the last-ID endpoint is queried, and its handler
                // decides whether the history is needed.
                if (iLastMessageID > 0)
                {
                    webCheck.OpenReadAsync(new Uri("http://www.chatserver.example/tracker/chat_last_msg.ashx"));
                }
                else
                {
                    String sUrl = String.Format("http://www.chatserver.example/tracker/chat_history.ashx?Session={0}",
                                                Global.Session);
                    webUpdate.OpenReadAsync(new Uri(sUrl));
                }
            }
            catch (Exception ex)
            {
                Debug.Log(ex);
            }
        }

        private void ChatHistoryCheck(object sender, OpenReadCompletedEventArgs e)
        {
            try
            {
                // Diagnostics only: logs when more than 10 connections to the chat host are open
                // at once and does not affect the request.
                Uri p = new Uri("http://www.chatserver.example");
                ServicePoint s = ServicePointManager.FindServicePoint(p);
                int iConnections = s.CurrentConnections;
                if (iConnections > 10) { CynoNo.Util.Debug.Log("Concurrent connections: " + iConnections.ToString()); }

                if (e.Error == null)
                {
                    Stream streamResult = e.Result;
                    StreamReader srResult = new StreamReader(streamResult);
                    String sXML = srResult.ReadToEnd();
                    sXML = Xml.GetValue(sXML, "Fusion");

                    // A reply that is not a number throws here and is logged by the catch, and no
                    // history request follows.
                    int iMessageID = Convert.ToInt32(sXML);
                    // Any difference, higher or lower, triggers a full history reload; equal IDs
                    // mean nothing is fetched.
                    if (iLastMessageID != iMessageID)
                    {
                        String sUrl = 
                            String.Format("http://www.chatserver.example/tracker/chat_history.ashx?Session={0}",
                                            Global.Session);
                        webUpdate.OpenReadAsync(new Uri(sUrl));
                    }
                }
                e.Result.Close();
            }
            catch (Exception ex)
            {
                Debug.Log(ex);
            }
        }

        private void ChatHistoryRead(object sender, OpenReadCompletedEventArgs e)
        {
            try
            {
                if (e.Error == null)
                {
                    Stream streamResult = e.Result;
                    StreamReader srResult = new StreamReader(streamResult);
                    String sXML = srResult.ReadToEnd();
                    sXML = Xml.GetValue(sXML, "Fusion");
                    // Read from the Fusion content before sXML is narrowed to ChatList on the next
                    // line, so the order of these two lines matters.
                    String sAccountType = Xml.GetValue(sXML, "AccountType");
                    sXML = Xml.GetValue(sXML, "ChatList");
                    // Only this exact account type enables sending; any other value leaves
                    // AllowSend as it was.
                    if (sAccountType == "StockFusion Studio") { AllowSend = true; }
                    // The whole view is replaced on each reply, then the caret moves to the end so
                    // the box scrolls to the last line.
                    richTextMessage.Rtf = ChatRtf(sXML);
                    richTextMessage.SelectionStart = richTextMessage.TextLength;
                }
                e.Result.Close();
            }
            catch (Exception ex)
            {
                Debug.Log(ex);
            }
        }

        public String ChatRtf(String sXML)
        {
            String sRtf = @"{\rtf1\ansi\ansicpg1251\deff0\deflang1049\deflangfe1049\deftab708" +
                          @"{\fonttbl{\f0\fswiss\fprq2\fcharset204 Tahoma;}{\f1\fnil\fprq2\fcharset2 Wingdings;}}" +
                          @"{\colortbl ;\red0\green0\blue255;\red153\green153\blue153;}" + 
                          @"{\*\generator StockFusion Studio 1.0;}\viewkind4\uc1\pard\nowidctlpar\f0\fs18 ";
            List<String> sMessages = Xml.Split(sXML, "ChatData");
            // Walks backwards, so element 0 of the split list is written last, at the bottom of
            // the view, and its ID becomes iLastMessageID. With no elements the body is empty and
            // iLastMessageID keeps its old value.
            for (int i = sMessages.Count - 1; i >= 0; i--)
            {
                sRtf += ChatMessageRtf(sMessages[i]);
                if (i == 0 && sMessages[i] != null) { 
                    ChatData cData = Serialize.FromXml<ChatData>(sMessages[i]);
                    if (cData != null) { iLastMessageID = cData.ID; }
                }
            }
            // Closes the group opened by the header.
            return (sRtf + @"}");
        }

        public String ChatMessageRtf(String sXML)
        {
            String sRtf = "";
            // Null or empty elements add nothing to the output.
            if (sXML == null || sXML.Length == 0) { return ""; }
            ChatData cData = Serialize.FromXml<ChatData>(sXML);
            // If deserialization yields null, the message is dropped and an empty string is
            // returned.
            if (cData != null)
            {
                sRtf = sRtf + @"\cf1\b " + RtfEscape(cData.From);
                sRtf = sRtf + @"   \cf2\b0\f1\fs16\'bf\f0    ";
                sRtf = sRtf + Date.LocalTime(cData.Time);
                String sTo = "";
                sRtf = sRtf + @"   \f1 *\f0    " + sTo + @"\par";
                String sText = RtfEscape(cData.Text);
                // Newlines become paragraph breaks only after escaping, so the backslash added
                // here is not doubled by RtfEscape.
                sText = sText.Replace("\n", @"\par ");
                sRtf = sRtf + @"\cf0\fs18 " + sText + @"\par";
            }
            return sRtf;
        }

        private static String RtfEscape(String sValue)
        {
            if (sValue == null) { return ""; }
            System.Text.StringBuilder sb = new System.Text.StringBuilder(sValue.Length);
            foreach (char c in sValue)
            {
                if (c == '\\' || c == '{' || c == '}') { sb.Append('\\').Append(c); }
                else if (c > 127) { sb.Append(@"\u").Append(unchecked((int)(short)c)).Append('?'); }
                else { sb.Append(c); }
            }
            return sb.ToString();
        }

        private void timerGetMessages_Tick(object sender, EventArgs e)
        {
            // Each tick runs one poll, and UpdateChat itself resets the interval.
            UpdateChat();
        }

    }
}
