namespace CynoNo.Fusion.Studio
{
    partial class ControlBrokers
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlBrokers));
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("Item1", 0);
            this.panelTop = new DevExpress.XtraEditors.PanelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelTable = new DevExpress.XtraEditors.LabelControl();
            this.imageListItems = new System.Windows.Forms.ImageList(this.components);
            this.panelBottom = new DevExpress.XtraEditors.PanelControl();
            this.buttonEdit = new DevExpress.XtraEditors.SimpleButton();
            this.buttonRemove = new DevExpress.XtraEditors.SimpleButton();
            this.buttonAdd = new DevExpress.XtraEditors.SimpleButton();
            this.panelMain = new DevExpress.XtraEditors.PanelControl();
            this.groupForecast = new DevExpress.XtraEditors.GroupControl();
            this.listViewBrokers = new System.Windows.Forms.ListView();
            ((System.ComponentModel.ISupportInitialize)(this.panelTop)).BeginInit();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupForecast)).BeginInit();
            this.groupForecast.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelTop.Controls.Add(this.labelControl2);
            this.panelTop.Controls.Add(this.labelTable);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(386, 75);
            this.panelTop.TabIndex = 6;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelControl2.Location = new System.Drawing.Point(20, 39);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(345, 32);
            this.labelControl2.TabIndex = 10;
            this.labelControl2.Text = "Store in this list preconfigured broker connections to your \r\nfavorite brokers. Add and remove connections as necessary. ";
            // 
            // labelTable
            // 
            this.labelTable.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelTable.Appearance.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.labelTable.Appearance.ForeColor = System.Drawing.Color.SlateGray;
            this.labelTable.Location = new System.Drawing.Point(20, 8);
            this.labelTable.Name = "labelTable";
            this.labelTable.Size = new System.Drawing.Size(182, 25);
            this.labelTable.TabIndex = 7;
            this.labelTable.Text = "Available Brokers";
            // 
            // imageListItems
            // 
            this.imageListItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListItems.ImageStream")));
            this.imageListItems.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListItems.Images.SetKeyName(0, "plug_32.png");
            // 
            // panelBottom
            // 
            this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBottom.Controls.Add(this.buttonEdit);
            this.panelBottom.Controls.Add(this.buttonRemove);
            this.panelBottom.Controls.Add(this.buttonAdd);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 412);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(386, 48);
            this.panelBottom.TabIndex = 14;
            // 
            // buttonEdit
            // 
            this.buttonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonEdit.Image = global::CynoNo.Fusion.Studio.Properties.Resources.document_text_16;
            this.buttonEdit.Location = new System.Drawing.Point(113, 3);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(70, 26);
            this.buttonEdit.TabIndex = 19;
            this.buttonEdit.Text = "Edit";
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonRemove.Image = global::CynoNo.Fusion.Studio.Properties.Resources.delete2;
            this.buttonRemove.Location = new System.Drawing.Point(203, 3);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(70, 26);
            this.buttonRemove.TabIndex = 19;
            this.buttonRemove.Text = "Remove";
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonAdd.Image = global::CynoNo.Fusion.Studio.Properties.Resources.add2;
            this.buttonAdd.Location = new System.Drawing.Point(22, 3);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(69, 26);
            this.buttonAdd.TabIndex = 18;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // panelMain
            // 
            this.panelMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelMain.Controls.Add(this.groupForecast);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 75);
            this.panelMain.Name = "panelMain";
            this.panelMain.Padding = new System.Windows.Forms.Padding(20);
            this.panelMain.Size = new System.Drawing.Size(386, 337);
            this.panelMain.TabIndex = 15;
            // 
            // groupForecast
            // 
            this.groupForecast.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.groupForecast.AppearanceCaption.Options.UseFont = true;
            this.groupForecast.Controls.Add(this.listViewBrokers);
            this.groupForecast.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupForecast.Location = new System.Drawing.Point(20, 20);
            this.groupForecast.Margin = new System.Windows.Forms.Padding(5);
            this.groupForecast.Name = "groupForecast";
            this.groupForecast.Size = new System.Drawing.Size(346, 297);
            this.groupForecast.TabIndex = 12;
            this.groupForecast.Text = "Broker connections";
            // 
            // listViewBrokers
            // 
            this.listViewBrokers.BackColor = System.Drawing.SystemColors.Window;
            this.listViewBrokers.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewBrokers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewBrokers.Font = new System.Drawing.Font("Tahoma", 10F);
            this.listViewBrokers.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1});
            this.listViewBrokers.LargeImageList = this.imageListItems;
            this.listViewBrokers.Location = new System.Drawing.Point(2, 25);
            this.listViewBrokers.MultiSelect = false;
            this.listViewBrokers.Name = "listViewBrokers";
            this.listViewBrokers.Size = new System.Drawing.Size(342, 270);
            this.listViewBrokers.SmallImageList = this.imageListItems;
            this.listViewBrokers.TabIndex = 1;
            this.listViewBrokers.UseCompatibleStateImageBehavior = false;
            this.listViewBrokers.View = System.Windows.Forms.View.List;
            // 
            // ControlBrokers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelTop);
            this.Name = "ControlBrokers";
            this.Size = new System.Drawing.Size(386, 460);
            this.Load += new System.EventHandler(this.ControlBrokers_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelTop)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupForecast)).EndInit();
            this.groupForecast.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelTop;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelTable;
        private System.Windows.Forms.ImageList imageListItems;
        private DevExpress.XtraEditors.PanelControl panelBottom;
        private DevExpress.XtraEditors.SimpleButton buttonEdit;
        private DevExpress.XtraEditors.SimpleButton buttonRemove;
        private DevExpress.XtraEditors.SimpleButton buttonAdd;
        private DevExpress.XtraEditors.PanelControl panelMain;
        private DevExpress.XtraEditors.GroupControl groupForecast;
        private System.Windows.Forms.ListView listViewBrokers;
    }
}
