#pragma warning disable 1591

namespace CynoNo.Fusion.Studio
{
    partial class ControlLines
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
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
            if (disposing && (controlLineStyle1 != null))
            {
                controlLineStyle1.Dispose();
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
            this.panelMid = new DevExpress.XtraEditors.PanelControl();
            this.groupLines = new DevExpress.XtraEditors.GroupControl();
            this.listLines = new DevExpress.XtraEditors.ImageListBoxControl();
            this.controlLineProp = new CynoNo.Fusion.Studio.ControlLineStyle();
            this.controlLineStyle1 = new CynoNo.Fusion.Studio.ControlLineStyle();
            ((System.ComponentModel.ISupportInitialize)(this.panelMid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupLines)).BeginInit();
            this.groupLines.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listLines)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMid
            // 
            this.panelMid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelMid.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelMid.Location = new System.Drawing.Point(0, 222);
            this.panelMid.Name = "panelMid";
            this.panelMid.Size = new System.Drawing.Size(316, 10);
            this.panelMid.TabIndex = 3;
            // 
            // groupLines
            // 
            this.groupLines.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupLines.AppearanceCaption.Options.UseFont = true;
            this.groupLines.Controls.Add(this.listLines);
            this.groupLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupLines.Location = new System.Drawing.Point(0, 0);
            this.groupLines.Name = "groupLines";
            this.groupLines.Padding = new System.Windows.Forms.Padding(10);
            this.groupLines.Size = new System.Drawing.Size(316, 222);
            this.groupLines.TabIndex = 14;
            this.groupLines.Text = "Indicator Lines";
            // 
            // listLines
            // 
            this.listLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listLines.Location = new System.Drawing.Point(12, 32);
            this.listLines.Name = "listLines";
            this.listLines.Size = new System.Drawing.Size(292, 178);
            this.listLines.TabIndex = 5;
            this.listLines.SelectedIndexChanged += new System.EventHandler(this.listLines_SelectedIndexChanged);
            // 
            // controlLineProp
            // 
            this.controlLineProp.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.controlLineProp.Location = new System.Drawing.Point(0, 232);
            this.controlLineProp.Name = "controlLineProp";
            this.controlLineProp.Size = new System.Drawing.Size(316, 149);
            this.controlLineProp.TabIndex = 0;
            this.controlLineProp.ValueChanged += new CynoNo.Fusion.Studio.ControlLineStyle.ValueChangedEventHandler(this.controlLineProp_ValueChanged);
            // 
            // controlLineStyle1
            // 
            this.controlLineStyle1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.controlLineStyle1.Location = new System.Drawing.Point(0, 232);
            this.controlLineStyle1.Name = "controlLineStyle1";
            this.controlLineStyle1.Size = new System.Drawing.Size(316, 149);
            this.controlLineStyle1.TabIndex = 0;
            // 
            // ControlLines
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupLines);
            this.Controls.Add(this.panelMid);
            this.Controls.Add(this.controlLineProp);
            this.Name = "ControlLines";
            this.Size = new System.Drawing.Size(316, 381);
            ((System.ComponentModel.ISupportInitialize)(this.panelMid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupLines)).EndInit();
            this.groupLines.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listLines)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private CynoNo.Fusion.Studio.ControlLineStyle controlLineProp;
        private DevExpress.XtraEditors.PanelControl panelMid;
        private DevExpress.XtraEditors.GroupControl groupLines;
        private DevExpress.XtraEditors.ImageListBoxControl listLines;
        private CynoNo.Fusion.Studio.ControlLineStyle controlLineStyle1;

    }
}
#pragma warning restore 1591
