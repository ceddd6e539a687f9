/*
 * Shows a message board window that holds one message control filling the client area, with that
 * control's caption hidden. On load it docks itself visually against the right side of the main
 * form and takes that form's height. The IFusionForm members do no work: UpdateForm reports false
 * and the search and save methods report true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using CynoNo.Core;
using CynoNo.Util.Data;

using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;

namespace CynoNo.Fusion.Studio
{
    public class FormChat : DevExpress.XtraEditors.XtraForm, IFusionForm
    {
        private System.ComponentModel.IContainer components = null;
        private ControlMessage controlMessages;

        public FormChat()
        {
            InitializeComponent();
            controlMessages.ShowCaption(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChat));
            this.controlMessages = new ControlMessage();
            this.SuspendLayout();
            // 
            // controlMessages
            // 
            this.controlMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlMessages.Location = new System.Drawing.Point(0, 0);
            this.controlMessages.Name = "controlMessages";
            this.controlMessages.Size = new System.Drawing.Size(297, 544);
            this.controlMessages.TabIndex = 0;
            // 
            // FormChat
            // 
            this.ClientSize = new System.Drawing.Size(297, 544);
            this.Controls.Add(this.controlMessages);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormChat";
            this.Text = "Message board";
            this.Load += new System.EventHandler(this.FormChat_Load);
            this.ResumeLayout(false);
        }

        private void FormChat_Load(object sender, EventArgs e)
        {
            Form mainForm = Global.MainForm;

            // Without a main form, the designer size and default position stay as they are.
            if (mainForm != null)
            {
                int width, height, left;

                width = this.Size.Width;
                height = mainForm.Size.Height;
                // The width stays this form's own, so only the height and horizontal position
                // follow the main form.
                left = mainForm.Size.Width - width;

                // For example, a 1000x700 main form and a 297-wide chat form give location (693,
                // 20) and size 297x660.
                this.Location = new Point(left - 10, 20);
                this.Size = new Size(width, height - 40);         
            }
        }

        public Boolean UpdateForm(EUpdateMode type)
        {
            return false;
        }

        public Boolean SearchForm(String lookup)
        {
            return true;
        }

        public Boolean SaveAsWord(String sFile)
        {
            return true;
        }

        public Boolean SaveAsExcel(String sFile)
        {
            return true;
        }

        public Boolean SaveAsText(String sFile)
        {
            return true;
        }

        public Boolean SaveAsPDF(String sFile)
        {
            return true;
        }

        public Boolean SaveAsHTML(String sFile)
        {
            return true;
        }

        public Boolean SaveAsMHT(String sFile)
        {            
            return true;
        }

        public Boolean SaveAsImage(String sFile)
        {
            return true;
        }
    }
}
