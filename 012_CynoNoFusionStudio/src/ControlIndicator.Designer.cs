namespace CynoNo.Fusion.Studio
{
    partial class ControlIndicator
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private DevExpress.XtraEditors.ListBoxControl ListAll;
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelMain = new DevExpress.XtraEditors.PanelControl();
            this.groupIndicator = new DevExpress.XtraEditors.GroupControl();
            this.listIndicators = new DevExpress.XtraEditors.ListBoxControl();
            this.panelLeft = new DevExpress.XtraEditors.PanelControl();
            this.buttonClean = new DevExpress.XtraEditors.SimpleButton();
            this.buttonRemove = new DevExpress.XtraEditors.SimpleButton();
            this.buttonAdd = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupIndicator)).BeginInit();
            this.groupIndicator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listIndicators)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).BeginInit();
            this.panelLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelMain.Controls.Add(this.groupIndicator);
            this.panelMain.Controls.Add(this.panelLeft);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(291, 134);
            this.panelMain.TabIndex = 0;
            // 
            // groupIndicator
            // 
            this.groupIndicator.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupIndicator.AppearanceCaption.Options.UseFont = true;
            this.groupIndicator.Controls.Add(this.listIndicators);
            this.groupIndicator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupIndicator.Location = new System.Drawing.Point(41, 0);
            this.groupIndicator.Name = "groupIndicator";
            this.groupIndicator.Size = new System.Drawing.Size(250, 134);
            this.groupIndicator.TabIndex = 2;
            this.groupIndicator.Text = "Title";
            // 
            // listIndicators
            // 
            this.listIndicators.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listIndicators.Location = new System.Drawing.Point(2, 22);
            this.listIndicators.Name = "listIndicators";
            this.listIndicators.Size = new System.Drawing.Size(246, 110);
            this.listIndicators.TabIndex = 1;
            // 
            // panelLeft
            // 
            this.panelLeft.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelLeft.Controls.Add(this.buttonClean);
            this.panelLeft.Controls.Add(this.buttonRemove);
            this.panelLeft.Controls.Add(this.buttonAdd);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.Location = new System.Drawing.Point(0, 0);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(41, 134);
            this.panelLeft.TabIndex = 0;
            // 
            // buttonClean
            // 
            this.buttonClean.Image = global::CynoNo.Fusion.Studio.Properties.Resources.navigate_left2_16;
            this.buttonClean.Location = new System.Drawing.Point(3, 80);
            this.buttonClean.Name = "buttonClean";
            this.buttonClean.Size = new System.Drawing.Size(25, 23);
            this.buttonClean.TabIndex = 2;
            this.buttonClean.ToolTip = "Remove all indicators from this chart";
            this.buttonClean.Click += new System.EventHandler(this.buttonClean_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Image = global::CynoNo.Fusion.Studio.Properties.Resources.navigate_left_16;
            this.buttonRemove.Location = new System.Drawing.Point(3, 51);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(25, 23);
            this.buttonRemove.TabIndex = 1;
            this.buttonRemove.ToolTip = "Remove selected indicator from chart";
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Image = global::CynoNo.Fusion.Studio.Properties.Resources.navigate_right_16;
            this.buttonAdd.Location = new System.Drawing.Point(3, 22);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(25, 23);
            this.buttonAdd.TabIndex = 0;
            this.buttonAdd.ToolTip = "Add indicator to this chart";
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // ControlIndicator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Name = "ControlIndicator";
            this.Size = new System.Drawing.Size(291, 134);
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupIndicator)).EndInit();
            this.groupIndicator.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listIndicators)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).EndInit();
            this.panelLeft.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelMain;
        private DevExpress.XtraEditors.PanelControl panelLeft;
        private DevExpress.XtraEditors.ListBoxControl listIndicators;
        private DevExpress.XtraEditors.SimpleButton buttonClean;
        private DevExpress.XtraEditors.SimpleButton buttonRemove;
        private DevExpress.XtraEditors.SimpleButton buttonAdd;
        private DevExpress.XtraEditors.GroupControl groupIndicator;
    }
}
