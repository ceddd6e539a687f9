namespace CynoNo.Fusion.Studio
{
	partial class ControlLineStyle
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
            this.groupLineStyle = new DevExpress.XtraEditors.GroupControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.spinLineThickness = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.comboLineStyle = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.colorEditLine = new DevExpress.XtraEditors.ColorEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupLineStyle)).BeginInit();
            this.groupLineStyle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinLineThickness.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboLineStyle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditLine.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupLineStyle
            // 
            this.groupLineStyle.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupLineStyle.AppearanceCaption.Options.UseFont = true;
            this.groupLineStyle.Controls.Add(this.labelControl3);
            this.groupLineStyle.Controls.Add(this.spinLineThickness);
            this.groupLineStyle.Controls.Add(this.labelControl2);
            this.groupLineStyle.Controls.Add(this.comboLineStyle);
            this.groupLineStyle.Controls.Add(this.labelControl1);
            this.groupLineStyle.Controls.Add(this.colorEditLine);
            this.groupLineStyle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupLineStyle.Location = new System.Drawing.Point(0, 0);
            this.groupLineStyle.Name = "groupLineStyle";
            this.groupLineStyle.Size = new System.Drawing.Size(311, 145);
            this.groupLineStyle.TabIndex = 13;
            this.groupLineStyle.Text = "Line Style";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(17, 111);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(53, 13);
            this.labelControl3.TabIndex = 13;
            this.labelControl3.Text = "Thickness: ";
            // 
            // spinLineThickness
            // 
            this.spinLineThickness.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinLineThickness.Location = new System.Drawing.Point(99, 108);
            this.spinLineThickness.Name = "spinLineThickness";
            this.spinLineThickness.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinLineThickness.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinLineThickness.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinLineThickness.Size = new System.Drawing.Size(195, 20);
            this.spinLineThickness.TabIndex = 15;
            this.spinLineThickness.EditValueChanged += new System.EventHandler(this.ControlLineStyle_ValueChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(17, 72);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(58, 13);
            this.labelControl2.TabIndex = 12;
            this.labelControl2.Text = "Dash Style: ";
            // 
            // comboLineStyle
            // 
            this.comboLineStyle.Location = new System.Drawing.Point(99, 69);
            this.comboLineStyle.Name = "comboLineStyle";
            this.comboLineStyle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboLineStyle.Properties.Items.AddRange(new object[] {
            "Solid",
            "Dash",
            "Dot",
            "DashDot",
            "DashDotDot"});
            this.comboLineStyle.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboLineStyle.Size = new System.Drawing.Size(195, 20);
            this.comboLineStyle.TabIndex = 16;
            this.comboLineStyle.EditValueChanged += new System.EventHandler(this.ControlLineStyle_ValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(17, 36);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(32, 13);
            this.labelControl1.TabIndex = 11;
            this.labelControl1.Text = "Color: ";
            // 
            // colorEditLine
            // 
            this.colorEditLine.EditValue = System.Drawing.Color.Empty;
            this.colorEditLine.Location = new System.Drawing.Point(99, 33);
            this.colorEditLine.Name = "colorEditLine";
            this.colorEditLine.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorEditLine.Size = new System.Drawing.Size(195, 20);
            this.colorEditLine.TabIndex = 14;
            this.colorEditLine.EditValueChanged += new System.EventHandler(this.ControlLineStyle_ValueChanged);
            // 
            // ControlLineStyle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupLineStyle);
            this.Name = "ControlLineStyle";
            this.Size = new System.Drawing.Size(311, 145);
            ((System.ComponentModel.ISupportInitialize)(this.groupLineStyle)).EndInit();
            this.groupLineStyle.ResumeLayout(false);
            this.groupLineStyle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinLineThickness.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboLineStyle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditLine.Properties)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

        private DevExpress.XtraEditors.GroupControl groupLineStyle;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SpinEdit spinLineThickness;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ComboBoxEdit comboLineStyle;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ColorEdit colorEditLine;
	}
}
