namespace XLFiX
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using QuickFix;

    /// <summary>
    /// Shown while the Session Manager closes (the workbook or Excel closing): asks it to close, which stops its
    /// sessions and monitors, and waits until it has closed.
    /// </summary>
    public class ProgressForm : Form
    {
        private SessionManagerForm manager;
        private ProgressBar progress;

        public ProgressForm(SessionManagerForm manager)
        {
            this.manager = manager;
            this.Text = "XLFiX";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(300, 70);
            Label label = new Label();
            label.Text = "Stopping FIX sessions, please wait...";
            label.Location = new Point(12, 10);
            label.Size = new Size(276, 20);
            this.progress = new ProgressBar();
            this.progress.Style = ProgressBarStyle.Marquee;
            this.progress.Location = new Point(12, 36);
            this.progress.Size = new Size(276, 20);
            this.Controls.Add(label);
            this.Controls.Add(this.progress);
        }

        // Shown while the manager closes; it runs the thread's messages itself rather than a modal loop, in which the
        // manager could not close (Mono drops the close of a form while another form is modal), until the manager has closed.
        public new DialogResult ShowDialog()
        {
            this.Show();
            this.manager.Close();
            while(!this.manager.IsClosed && !this.manager.IsDisposed)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            this.Close();
            return DialogResult.OK;
        }
    }
}
