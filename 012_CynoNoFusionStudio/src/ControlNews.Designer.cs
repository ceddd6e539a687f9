      using System;
      using System.Windows.Forms;
      using DevExpress.XtraEditors;
      using System.Diagnostics.CodeAnalysis;
      using CynoNo;
      using CynoNo.Fusion.Studio;
      using CynoNo.Fusion.Studio.Properties;
      namespace CynoNo.Fusion.Studio
      {
          partial class ControlNews : XtraUserControl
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
                  this.components = new System.ComponentModel.Container();
                  this.groupNews = new DevExpress.XtraEditors.GroupControl();
                  this.panelWeb = new System.Windows.Forms.Panel();
                  this.richTextNews = new System.Windows.Forms.RichTextBox();
                  this.timerGetNews = new System.Windows.Forms.Timer(this.components);
                  ((System.ComponentModel.ISupportInitialize)(this.groupNews)).BeginInit();
                  this.groupNews.SuspendLayout();
                  this.panelWeb.SuspendLayout();
                  this.SuspendLayout();
                  // 
                  // groupNews
                  // 
                  this.groupNews.Appearance.BackColor = System.Drawing.SystemColors.Window;
                  this.groupNews.Appearance.Options.UseBackColor = true;
                  this.groupNews.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
                  this.groupNews.AppearanceCaption.Options.UseFont = true;
                  this.groupNews.Controls.Add(this.panelWeb);
                  this.groupNews.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.groupNews.Location = new System.Drawing.Point(0, 0);
                  this.groupNews.Name = "groupNews";
                  this.groupNews.Size = new System.Drawing.Size(299, 240);
                  this.groupNews.TabIndex = 0;
                  this.groupNews.Text = "Product news";
                  // 
                  // panelWeb
                  // 
                  this.panelWeb.Controls.Add(this.richTextNews);
                  this.panelWeb.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.panelWeb.Location = new System.Drawing.Point(2, 23);
                  this.panelWeb.Name = "panelWeb";
                  this.panelWeb.Size = new System.Drawing.Size(295, 215);
                  this.panelWeb.TabIndex = 0;
                  // 
                  // richTextNews
                  // 
                  this.richTextNews.BackColor = System.Drawing.SystemColors.Window;
                  this.richTextNews.BorderStyle = System.Windows.Forms.BorderStyle.None;
                  this.richTextNews.Cursor = System.Windows.Forms.Cursors.IBeam;
                  this.richTextNews.Dock = System.Windows.Forms.DockStyle.Fill;
                  this.richTextNews.Location = new System.Drawing.Point(0, 0);
                  this.richTextNews.Name = "richTextNews";
                  this.richTextNews.ReadOnly = true;
                  this.richTextNews.Size = new System.Drawing.Size(295, 215);
                  this.richTextNews.TabIndex = 0;
                  this.richTextNews.Text = "";
                  this.richTextNews.Visible = false;
                  // 
                  // timerGetNews
                  // 
                  this.timerGetNews.Enabled = true;
                  this.timerGetNews.Interval = 1000;
                  this.timerGetNews.Tick += new System.EventHandler(this.timerGetNews_Tick);
                  // 
                  // ControlNews
                  // 
                  this.Controls.Add(this.groupNews);
                  this.Name = "ControlNews";
                  this.Size = new System.Drawing.Size(299, 240);
                  this.Load += new System.EventHandler(this.ControlNews_Load);
                  ((System.ComponentModel.ISupportInitialize)(this.groupNews)).EndInit();
                  this.groupNews.ResumeLayout(false);
                  this.panelWeb.ResumeLayout(false);
                  this.ResumeLayout(false);
      
              }
      
              #endregion
      
              private GroupControl groupNews;
              private System.Windows.Forms.RichTextBox richTextNews;
              private Panel panelWeb;
              private WebBrowser browser;
              private string sNews = "";
              private System.Windows.Forms.Timer timerGetNews;
      
          }
      }
