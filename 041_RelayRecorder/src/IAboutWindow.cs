/*
 * Describes the window members the app needs to show, own, bind and close an About dialog.
 */
using System;
using System.Windows;

namespace RelayRecorder
{
    public interface IAboutWindow
    {
        Window Owner { get; set; }
        Nullable<bool> ShowDialog();

        object DataContext { get; set; }

        bool Activate();

        void Close();
    }
}
