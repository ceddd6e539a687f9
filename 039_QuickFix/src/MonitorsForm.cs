/*
 * A borderless form holding a single details-view list that fills its client area, with Name,
 * Status and Time columns. Callers fill and read rows through SessionsListView. The list keeps
 * items sorted ascending by item text and allows only one full-row selection at a time.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace QuickFix
{
    public class MonitorsForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ListView lvSessions;
        private System.Windows.Forms.ColumnHeader chrName;
        private System.Windows.Forms.ColumnHeader chrStatus;
        private System.Windows.Forms.ColumnHeader chrTime;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public MonitorsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the form's own list control, so rows that callers add or change show up on the
        /// form at once.
        /// </summary>
        public ListView SessionsListView { get { return lvSessions; } }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvSessions = new System.Windows.Forms.ListView();
            this.chrName = new System.Windows.Forms.ColumnHeader();
            this.chrStatus = new System.Windows.Forms.ColumnHeader();
            this.chrTime = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lvSessions
            // 
            this.lvSessions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvSessions.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
                                                                                           this.chrName,
                                                                                           this.chrStatus,
                                                                                           this.chrTime} );
            this.lvSessions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvSessions.FullRowSelect = true;
            this.lvSessions.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvSessions.Location = new System.Drawing.Point( 0, 0 );
            this.lvSessions.MultiSelect = false;
            this.lvSessions.Name = "lvSessions";
            this.lvSessions.Size = new System.Drawing.Size( 528, 260 );
            this.lvSessions.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvSessions.TabIndex = 0;
            this.lvSessions.View = System.Windows.Forms.View.Details;
            // 
            // chrName
            // 
            this.chrName.Text = "Name";
            this.chrName.Width = 216;
            // 
            // chrStatus
            // 
            this.chrStatus.Text = "Status";
            this.chrStatus.Width = 143;
            // 
            // chrTime
            // 
            this.chrTime.Text = "Time";
            this.chrTime.Width = 168;
            // 
            // MonitorsForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size( 6, 15 );
            this.ClientSize = new System.Drawing.Size( 528, 260 );
            this.ControlBox = false;
            this.Controls.Add( this.lvSessions );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MonitorsForm";
            this.ResumeLayout( false );

        }
        #endregion

    }
}
