namespace CynoNo.Fusion.Studio
{
    partial class ControlBroker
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
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            this.panelMain = new DevExpress.XtraEditors.PanelControl();
            this.groupBroker = new DevExpress.XtraEditors.GroupControl();
            this.textEditParam_3 = new DevExpress.XtraEditors.TextEdit();
            this.textEditParam_2 = new DevExpress.XtraEditors.TextEdit();
            this.textEditParam_1 = new DevExpress.XtraEditors.TextEdit();
            this.labelParamName_3 = new DevExpress.XtraEditors.LabelControl();
            this.labelParamName_2 = new DevExpress.XtraEditors.LabelControl();
            this.labelParamName_1 = new DevExpress.XtraEditors.LabelControl();
            this.textEditPass = new DevExpress.XtraEditors.TextEdit();
            this.textEditLogin = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.comboProvider = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.textEditName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBroker)).BeginInit();
            this.groupBroker.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditParam_3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditParam_2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditParam_1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPass.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLogin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboProvider.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelMain.Controls.Add(this.groupBroker);
            this.panelMain.Controls.Add(this.comboProvider);
            this.panelMain.Controls.Add(this.labelControl1);
            this.panelMain.Controls.Add(this.textEditName);
            this.panelMain.Controls.Add(this.labelControl2);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(395, 336);
            this.panelMain.TabIndex = 0;
            // 
            // groupBroker
            // 
            this.groupBroker.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupBroker.AppearanceCaption.Options.UseFont = true;
            this.groupBroker.Controls.Add(this.textEditParam_3);
            this.groupBroker.Controls.Add(this.textEditParam_2);
            this.groupBroker.Controls.Add(this.textEditParam_1);
            this.groupBroker.Controls.Add(this.labelParamName_3);
            this.groupBroker.Controls.Add(this.labelParamName_2);
            this.groupBroker.Controls.Add(this.labelParamName_1);
            this.groupBroker.Controls.Add(this.textEditPass);
            this.groupBroker.Controls.Add(this.textEditLogin);
            this.groupBroker.Controls.Add(this.labelControl4);
            this.groupBroker.Controls.Add(this.labelControl3);
            this.groupBroker.Location = new System.Drawing.Point(18, 94);
            this.groupBroker.Name = "groupBroker";
            this.groupBroker.Size = new System.Drawing.Size(357, 220);
            this.groupBroker.TabIndex = 2;
            this.groupBroker.Text = "Connection Properties";
            // 
            // textEditParam_3
            // 
            this.textEditParam_3.Location = new System.Drawing.Point(85, 180);
            this.textEditParam_3.Name = "textEditParam_3";
            this.textEditParam_3.Size = new System.Drawing.Size(254, 20);
            toolTipTitleItem1.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem1.Appearance.Options.UseImage = true;
            toolTipTitleItem1.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem1.Text = "Connection parameter";
            superToolTip1.Items.Add(toolTipTitleItem1);
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Fill your personal data for this connection exactly as received from your broker" +
                "age. The number of relevant fields may vary depoending on the choice of provider" +
                ".";
            superToolTip1.Items.Add(toolTipItem1);
            this.textEditParam_3.SuperTip = superToolTip1;
            this.textEditParam_3.TabIndex = 16;
            // 
            // textEditParam_2
            // 
            this.textEditParam_2.Location = new System.Drawing.Point(85, 145);
            this.textEditParam_2.Name = "textEditParam_2";
            this.textEditParam_2.Size = new System.Drawing.Size(254, 20);
            toolTipTitleItem2.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem2.Appearance.Options.UseImage = true;
            toolTipTitleItem2.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem2.Text = "Connection parameter";
            superToolTip2.Items.Add(toolTipTitleItem2);
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Fill your personal data for this connection exactly as received from your broker" +
                "age. The number of relevant fields may vary depoending on the choice of provider" +
                ".";
            superToolTip2.Items.Add(toolTipItem2);
            this.textEditParam_2.SuperTip = superToolTip2;
            this.textEditParam_2.TabIndex = 15;
            // 
            // textEditParam_1
            // 
            this.textEditParam_1.Location = new System.Drawing.Point(85, 110);
            this.textEditParam_1.Name = "textEditParam_1";
            this.textEditParam_1.Size = new System.Drawing.Size(254, 20);
            toolTipTitleItem3.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem3.Appearance.Options.UseImage = true;
            toolTipTitleItem3.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem3.Text = "Connection parameter";
            superToolTip3.Items.Add(toolTipTitleItem3);
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Fill your personal data for this connection exactly as received from your broker" +
                "age. The number of relevant fields may vary depoending on the choice of provider" +
                ".";
            superToolTip3.Items.Add(toolTipItem3);
            this.textEditParam_1.SuperTip = superToolTip3;
            this.textEditParam_1.TabIndex = 14;
            // 
            // labelParamName_3
            // 
            this.labelParamName_3.Location = new System.Drawing.Point(15, 183);
            this.labelParamName_3.Name = "labelParamName_3";
            this.labelParamName_3.Size = new System.Drawing.Size(46, 13);
            this.labelParamName_3.TabIndex = 13;
            this.labelParamName_3.Text = "Param 3: ";
            // 
            // labelParamName_2
            // 
            this.labelParamName_2.Location = new System.Drawing.Point(15, 148);
            this.labelParamName_2.Name = "labelParamName_2";
            this.labelParamName_2.Size = new System.Drawing.Size(46, 13);
            this.labelParamName_2.TabIndex = 12;
            this.labelParamName_2.Text = "Param 2: ";
            // 
            // labelParamName_1
            // 
            this.labelParamName_1.Location = new System.Drawing.Point(15, 113);
            this.labelParamName_1.Name = "labelParamName_1";
            this.labelParamName_1.Size = new System.Drawing.Size(43, 13);
            this.labelParamName_1.TabIndex = 11;
            this.labelParamName_1.Text = "Param 1:";
            // 
            // textEditPass
            // 
            this.textEditPass.Location = new System.Drawing.Point(85, 75);
            this.textEditPass.Name = "textEditPass";
            this.textEditPass.Properties.PasswordChar = '*';
            this.textEditPass.Size = new System.Drawing.Size(254, 20);
            toolTipTitleItem4.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem4.Appearance.Options.UseImage = true;
            toolTipTitleItem4.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem4.Text = "Password";
            superToolTip4.Items.Add(toolTipTitleItem4);
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Fill your personal data for this connection exactly as received from your broker" +
                "age. The number of relevant fields may vary depoending on the choice of provider" +
                ".";
            superToolTip4.Items.Add(toolTipItem4);
            this.textEditPass.SuperTip = superToolTip4;
            this.textEditPass.TabIndex = 10;
            // 
            // textEditLogin
            // 
            this.textEditLogin.Location = new System.Drawing.Point(85, 40);
            this.textEditLogin.Name = "textEditLogin";
            this.textEditLogin.Size = new System.Drawing.Size(254, 20);
            toolTipTitleItem5.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem5.Appearance.Options.UseImage = true;
            toolTipTitleItem5.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem5.Text = "Broker login";
            superToolTip5.Items.Add(toolTipTitleItem5);
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "Fill your personal data for this connection exactly as received from your broker" +
                "age. The number of relevant fields may vary depoending on the choice of provider" +
                ".";
            superToolTip5.Items.Add(toolTipItem5);
            this.textEditLogin.SuperTip = superToolTip5;
            this.textEditLogin.TabIndex = 8;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(15, 78);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(53, 13);
            this.labelControl4.TabIndex = 3;
            this.labelControl4.Text = "Password: ";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(15, 43);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(32, 13);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "Login: ";
            // 
            // comboProvider
            // 
            this.comboProvider.Location = new System.Drawing.Point(85, 19);
            this.comboProvider.Name = "comboProvider";
            this.comboProvider.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboProvider.Properties.NullText = "[none]";
            this.comboProvider.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboProvider.Size = new System.Drawing.Size(290, 20);
            toolTipTitleItem6.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem6.Appearance.Options.UseImage = true;
            toolTipTitleItem6.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem6.Text = "Provider";
            superToolTip6.Items.Add(toolTipTitleItem6);
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "Select technology provider for this connection\r\nfrom the list of available provid" +
                "ers";
            superToolTip6.Items.Add(toolTipItem6);
            this.comboProvider.SuperTip = superToolTip6;
            this.comboProvider.TabIndex = 4;
            this.comboProvider.SelectedIndexChanged += new System.EventHandler(this.comboProvider_SelectedIndexChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(18, 26);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(47, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Provider: ";
            // 
            // textEditName
            // 
            this.textEditName.Location = new System.Drawing.Point(85, 55);
            this.textEditName.Name = "textEditName";
            this.textEditName.Size = new System.Drawing.Size(290, 20);
            toolTipTitleItem7.Appearance.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem7.Appearance.Options.UseImage = true;
            toolTipTitleItem7.Image = global::CynoNo.Fusion.Studio.Properties.Resources.about16;
            toolTipTitleItem7.Text = "Connection name";
            superToolTip7.Items.Add(toolTipTitleItem7);
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = "Give any convenient name to this connection \r\nto distinguish it from other connec" +
                "tions on your list";
            superToolTip7.Items.Add(toolTipItem7);
            this.textEditName.SuperTip = superToolTip7;
            this.textEditName.TabIndex = 6;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(18, 58);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(34, 13);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "Name: ";
            // 
            // ControlBroker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Name = "ControlBroker";
            this.Size = new System.Drawing.Size(395, 336);
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBroker)).EndInit();
            this.groupBroker.ResumeLayout(false);
            this.groupBroker.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditParam_3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditParam_2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditParam_1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPass.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLogin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboProvider.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditName.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelMain;
        private DevExpress.XtraEditors.GroupControl groupBroker;
        private DevExpress.XtraEditors.TextEdit textEditPass;
        private DevExpress.XtraEditors.TextEdit textEditLogin;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.ComboBoxEdit comboProvider;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit textEditName;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit textEditParam_3;
        private DevExpress.XtraEditors.TextEdit textEditParam_2;
        private DevExpress.XtraEditors.TextEdit textEditParam_1;
        private DevExpress.XtraEditors.LabelControl labelParamName_3;
        private DevExpress.XtraEditors.LabelControl labelParamName_2;
        private DevExpress.XtraEditors.LabelControl labelParamName_1;

    }
}
