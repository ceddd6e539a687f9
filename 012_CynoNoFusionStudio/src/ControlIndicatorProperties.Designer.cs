namespace CynoNo.Fusion.Studio {
    partial class ControlIndicatorProperties {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            if (disposing && (controlLineStyle1 != null)) {
                controlLineStyle1.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.controlLineStyle1 = new CynoNo.Fusion.Studio.ControlLineStyle();
            this.controlIndicatorLines = new CynoNo.Fusion.Studio.ControlLines();
            this.panelMid = new DevExpress.XtraEditors.PanelControl();
            this.groupSettings = new DevExpress.XtraEditors.GroupControl();
            this.controlIndicatorSettings = new CynoNo.Fusion.Studio.ControlSettings();
            ((System.ComponentModel.ISupportInitialize)(this.panelMid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupSettings)).BeginInit();
            this.groupSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // controlLineStyle1
            // 
            this.controlLineStyle1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.controlLineStyle1.Location = new System.Drawing.Point(0, 232);
            this.controlLineStyle1.Name = "controlLineStyle1";
            this.controlLineStyle1.Size = new System.Drawing.Size(316, 149);
            this.controlLineStyle1.TabIndex = 0;
            // 
            // controlIndicatorLines
            // 
            this.controlIndicatorLines.Dock = System.Windows.Forms.DockStyle.Right;
            this.controlIndicatorLines.IndicatorName = "Indicator Lines";
            this.controlIndicatorLines.Location = new System.Drawing.Point(349, 0);
            this.controlIndicatorLines.Name = "controlIndicatorLines";
            this.controlIndicatorLines.Size = new System.Drawing.Size(316, 411);
            this.controlIndicatorLines.TabIndex = 17;
            // 
            // panelMid
            // 
            this.panelMid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelMid.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelMid.Location = new System.Drawing.Point(339, 0);
            this.panelMid.Name = "panelMid";
            this.panelMid.Size = new System.Drawing.Size(10, 411);
            this.panelMid.TabIndex = 18;
            // 
            // groupSettings
            // 
            this.groupSettings.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupSettings.AppearanceCaption.Options.UseFont = true;
            this.groupSettings.Controls.Add(this.controlIndicatorSettings);
            this.groupSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupSettings.Location = new System.Drawing.Point(0, 0);
            this.groupSettings.Name = "groupSettings";
            this.groupSettings.Padding = new System.Windows.Forms.Padding(10);
            this.groupSettings.Size = new System.Drawing.Size(339, 411);
            this.groupSettings.TabIndex = 19;
            this.groupSettings.Text = "Indicator Settings";
            // 
            // controlIndicatorSettings
            // 
            this.controlIndicatorSettings.AutoScroll = true;
            this.controlIndicatorSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlIndicatorSettings.Location = new System.Drawing.Point(12, 32);
            this.controlIndicatorSettings.LookAndFeel.UseDefaultLookAndFeel = false;
            this.controlIndicatorSettings.Name = "controlIndicatorSettings";
            this.controlIndicatorSettings.Size = new System.Drawing.Size(315, 367);
            this.controlIndicatorSettings.TabIndex = 0;
            // 
            // ControlIndicatorProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupSettings);
            this.Controls.Add(this.panelMid);
            this.Controls.Add(this.controlIndicatorLines);
            this.Name = "ControlIndicatorProperties";
            this.Size = new System.Drawing.Size(665, 411);
            ((System.ComponentModel.ISupportInitialize)(this.panelMid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupSettings)).EndInit();
            this.groupSettings.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ControlLineStyle controlLineStyle1;
        private ControlLines controlIndicatorLines;
        private DevExpress.XtraEditors.PanelControl panelMid;
        private DevExpress.XtraEditors.GroupControl groupSettings;
        private ControlSettings controlIndicatorSettings;
    }
}
