/*
 * WPF about window that also serves as IAboutWindow. Its explicit interface members pass each call
 * straight to the Window's own Owner, ShowDialog, DataContext, Activate and Close, so callers
 * holding the interface get the same behaviour as the Window.
 */
using System.Windows;

namespace RelayRecorder
{
    public partial class AboutWindow : Window, IAboutWindow
    {
        public AboutWindow()
        {
            InitializeComponent();
        }

        Window IAboutWindow.Owner
        {
            get { return Owner; }
            set { Owner = value; }
        }

        bool? IAboutWindow.ShowDialog()
        {
            return ShowDialog();
        }

        object IAboutWindow.DataContext
        {
            get { return DataContext; }
            set { DataContext = value; }
        }

        bool IAboutWindow.Activate()
        {
            return Activate();
        }

        void IAboutWindow.Close()
        {
            Close();
        }
    }
}
