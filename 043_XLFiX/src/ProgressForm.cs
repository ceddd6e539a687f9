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
        private Timer timer;
        private bool closing;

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
            this.timer = new Timer();
            this.timer.Interval = 250;
            this.timer.Tick += new EventHandler(this.timer_Tick);
            this.timer.Start();
        }

        // The first tick, once the dialog runs, asks the manager to close; the next ones wait for it.
        private void timer_Tick(object sender, EventArgs e)
        {
            if(!this.closing)
            {
                this.closing = true;
                this.manager.Close();
            }
            else if(this.manager.IsClosed || this.manager.IsDisposed)
            {
                this.timer.Stop();
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
