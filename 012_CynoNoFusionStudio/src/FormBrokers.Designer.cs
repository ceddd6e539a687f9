namespace CynoNo.Fusion.Studio
{
    partial class FormBrokers
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBrokers));
			this.buttonDone = new DevExpress.XtraEditors.SimpleButton();
			this.controlBrokerList = new CynoNo.Fusion.Studio.ControlBrokers();
			this.SuspendLayout();
			// 
			// buttonDone
			// 
			this.buttonDone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonDone.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonDone.Image = global::CynoNo.Fusion.Studio.Properties.Resources.exit_16;
			this.buttonDone.Location = new System.Drawing.Point(295, 391);
			this.buttonDone.Name = "buttonDone";
			this.buttonDone.Size = new System.Drawing.Size(70, 26);
			this.buttonDone.TabIndex = 19;
			this.buttonDone.Text = "Done";
			this.buttonDone.Click += new System.EventHandler(this.buttonDone_Click);
			// 
			// controlBrokerList
			// 
			this.controlBrokerList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.controlBrokerList.Location = new System.Drawing.Point(0, 0);
			this.controlBrokerList.Name = "controlBrokerList";
			this.controlBrokerList.Size = new System.Drawing.Size(387, 436);
			this.controlBrokerList.TabIndex = 16;
			// 
			// FormBrokers
			// 
			this.ClientSize = new System.Drawing.Size(387, 436);
			this.Controls.Add(this.buttonDone);
			this.Controls.Add(this.controlBrokerList);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormBrokers";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Broker Connections";
			this.ResumeLayout(false);

        }

        private ControlBrokers controlBrokerList;
        private DevExpress.XtraEditors.SimpleButton buttonDone;
    }
}
