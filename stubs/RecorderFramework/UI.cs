// Stand-in for the recorder framework's windows and view models (SnagitLite, RecorderUI, SnagitLite.PreviewRecording,
// SnagitLite.SignIn, LiteRecorderCommon.DestinationPicker, .VideoRecorder.Webcam): plain WPF windows, and view
// models whose commands switch the state they name.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using LiteRecorderCommon.DestinationPicker;
using LiteRecorderCommon.VideoRecorder.Webcam;
using SnagitLite.PreviewRecording;

namespace SnagitLite
{
    /// <summary>
    /// Declares the window and dialog interfaces and a factory that creates each of them, a
    /// single-instance event that carries the second launch's arguments, and plain WPF windows as
    /// the implementations. The view models' commands only set, flip or count the properties they
    /// expose, and Command runs its action on every Execute and reports CanExecute as true for any
    /// parameter.
    /// </summary>
    public interface ICaptureWindow { object DataContext { get; set; } }
    public interface IHudWindow { object DataContext { get; set; } }
    public interface IRecordingWindow { object DataContext { get; set; } }
    public interface IPreferencesDialog { bool? ShowDialog(); }
    public interface ISpinnerOverlay { void Show(); void Hide(); }

    public interface IUIFactory
    {
        Window CreateAboutDialog(Window owner);
        ICaptureWindow CreateCaptureWindow();
        IHudWindow CreateHudWindow();
        IPreferencesDialog CreatePreferencesDialog();
        ICameraPreviewWindow CreateRecordingCamPreviewWindow();
        IRecordingWindow CreateRecordingWindow();
        ISpinnerOverlay CreateSpinnerOverlay();
        IDestinationPickerMenu CreateDestinationPicker();
        SignIn.ISignInWindow CreateSignInWindow();
        IPreviewCaptureWindow CreatePreviewRecordingWindow();
        IPreviewImageWindow CreatePreviewImageWindow();
    }

    public class SecondInstanceLaunchedEventArgs : EventArgs
    {
        public SecondInstanceLaunchedEventArgs(string[] args) { Args = args; }
        public string[] Args { get; }
    }

    public interface ISingleInstance
    {
        event EventHandler<SecondInstanceLaunchedEventArgs> SecondInstanceLaunched;
    }

    public class Command : ICommand
    {
        readonly Action _execute;
        public Command(Action execute) { _execute = execute; }
        public event EventHandler CanExecuteChanged { add { } remove { } }
        public bool CanExecute(object parameter) => true;
        public void Execute(object parameter) => _execute();
    }
}

namespace SnagitLite.SignIn
{
    public interface ISignInWindow { bool? ShowDialog(); }
    public class SignInWindow : Window, ISignInWindow { }
}

namespace SnagitLite.PreviewRecording
{
    public interface IPreviewCaptureWindow { object DataContext { get; set; } }
    public interface IPreviewImageWindow { object DataContext { get; set; } }
    public class PreviewRecordingWindow : Window, IPreviewCaptureWindow { }
    public class PreviewImageWindow : Window, IPreviewImageWindow { }

    public class PreviewRecordingViewModel
    {
        public bool Deleted { get; private set; }
        public ICommand DeleteCommand => new Command(() => Deleted = true);
    }
}

namespace LiteRecorderCommon.DestinationPicker
{
    public interface IDestinationPickerMenu { }
    public class DestinationPickerMenu : System.Windows.Controls.ContextMenu, IDestinationPickerMenu { }
}

namespace LiteRecorderCommon.VideoRecorder.Webcam
{
    public interface ICameraPreviewWindow { void Show(); void Close(); }
    public class CameraPreviewWindow : Window, ICameraPreviewWindow { }
}

namespace RecorderUI
{
    using SnagitLite;

    public class CaptureWindow : Window, ICaptureWindow { }
    public class PreferencesDialog : Window, IPreferencesDialog { }
    public class SpinnerOverlayWindow : Window, ISpinnerOverlay { }
    public class EULAWindow : Window { }
    public class LicensesWindow : Window { }

    public class RecordingWindowWrapper : Window, IRecordingWindow
    {
        public ResourceDictionary CustomResources { get => Resources; set => Resources = value; }
    }

    public class HudWindowWrapper : Window, IHudWindow
    {
        public string WindowTitle { get => Title; set => Title = value; }
        public ResourceDictionary CustomResources { get => Resources; set => Resources = value; }
    }

    public class CaptureWindowViewModel
    {
        public bool Capturing { get; private set; }
        public ICommand StartCaptureCommand => new Command(() => Capturing = true);
    }

    public class ConfirmSelectionPrerecordingHudViewModel
    {
        public bool VideoChosen { get; private set; }
        public ICommand CaptureVideoCommand => new Command(() => VideoChosen = true);
    }

    public class ConfirmSelectionHudViewModel
    {
        public bool MuteSystemAudio { get; set; }
        public bool MuteMicrophone { get; set; }
        public bool RecordWebcam { get; set; }
        public bool IsFullScreenWebcam { get; set; }
        public string SelectedMicrophone { get; set; }
        public string SelectedWebcam { get; set; }
        public bool Confirmed { get; private set; }
        public ICommand ToggleWebcamCommand => new Command(() => RecordWebcam = !RecordWebcam);
        public ICommand ConfirmSelectionCommand => new Command(() => Confirmed = true);
    }

    public class RecordingHudViewModel
    {
        public bool Paused { get; private set; }
        public bool RecordWebcam { get; private set; }
        public bool MuteSystemAudio { get; private set; }
        public bool MuteMicrophone { get; private set; }
        public bool Finished { get; private set; }
        public int Restarts { get; private set; }
        public ICommand PauseCommand => new Command(() => Paused = !Paused);
        public ICommand ToggleWebcamCommand => new Command(() => RecordWebcam = !RecordWebcam);
        public ICommand ToggleSystemAudioCommand => new Command(() => MuteSystemAudio = !MuteSystemAudio);
        public ICommand ToggleMicrophoneCommand => new Command(() => MuteMicrophone = !MuteMicrophone);
        public ICommand RestartRecordingCommand => new Command(() => Restarts++);
        public ICommand FinishRecordingCommand => new Command(() => Finished = true);
    }

    public class DialogButton
    {
        public string Content { get; set; }
        public ICommand Command { get; set; }
    }

    public class DialogViewModel
    {
        public List<DialogButton> Buttons { get; } = new List<DialogButton>();
    }

    public class RecordingViewModel
    {
        public DialogViewModel Dialog { get; set; }
    }
}
