/*
 * Builds each window and overlay the recorder shows, giving several of them the app icon, title
 * and themed resources from the app config. The recording and HUD windows receive a merged
 * resource dictionary built from resource paths, with high-contrast brushes added when Windows is
 * in high-contrast mode. The about dialog gets a view model whose commands open EULA and licenses
 * windows owned by it, and whose environment tag comes from the startup host.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using LiteRecorderCommon;
using LiteRecorderCommon.DestinationPicker;
using LiteRecorderCommon.DestinationPickerWindow;
using LiteRecorderCommon.SignIn;
using LiteRecorderCommon.VideoRecorder.Webcam;
using RecorderUI;
using SnagitLite;
using SnagitLite.PreviewRecording;
using SnagitLite.Settings;
using SnagitLite.SignIn;
using SnagitLite.Startup;
using WPFCommonViewModel.Command;

namespace RelayRecorder
{
    public class RelayUIFactory : IUIFactory
    {
        /// <summary>
        /// Each tag starts with a space. The about dialog gets one only for the STAGE or DEV host.
        /// </summary>
        private const string DEV_ENV_TAG = " DEV";
        private const string STAGE_ENV_TAG = " STAGE";
        private readonly IAppConfig _appConfig;
        private readonly IStartupParams _startupParams;

        public RelayUIFactory(IAppConfig appConfig, IStartupParams startupParams)
        {
            _appConfig = appConfig;
            _startupParams = startupParams;
        }

        public IRecordingWindow CreateRecordingWindow()
        {
            RecordingWindowWrapper recordingWindow = new RecordingWindowWrapper();
            // This dictionary merges one source normally and two in high contrast.
            recordingWindow.CustomResources = CreateMergedDictionary(new []
            {
                @"/LiteRecorderRes;Component/Brushes.xaml"
            });
            return recordingWindow;
        }

        public IPreviewCaptureWindow CreatePreviewRecordingWindow()
        {
            return new PreviewRecordingWindow {Icon = _appConfig.AppIcon};
        }

        public IPreviewImageWindow CreatePreviewImageWindow()
        {
            return new PreviewImageWindow();
        }

        public ICaptureWindow CreateCaptureWindow()
        {
            return new CaptureWindow();
        }

        public IHudWindow CreateHudWindow()
        {
            var hudWindow = new HudWindowWrapper();
            hudWindow.WindowTitle = _appConfig.HudWindowTitle;
            hudWindow.Icon = _appConfig.AppIcon;
            // Same merge as the recording window plus glyphs: two sources normally, three in high
            // contrast.
            hudWindow.CustomResources = CreateMergedDictionary(new[]
            {
                @"/LiteRecorderRes;Component/Brushes.xaml",
                @"/LiteRecorderRes;Component/Glyphs.xaml",
            });
            return hudWindow;
        }

        public IPreferencesDialog CreatePreferencesDialog()
        {
            return new PreferencesDialog();
        }

        public ISpinnerOverlay CreateSpinnerOverlay()
        {
            return new SpinnerOverlayWindow();
        }

        public ICameraPreviewWindow CreateRecordingCamPreviewWindow()
        {
            return new CameraPreviewWindow();
        }

        public Window CreateAboutDialog(Window owner)
        {
            // The window is only built here, not shown; the caller decides how to display it.
            var aboutWindow = new AboutWindow
            {
                Owner = owner,                
            };

            aboutWindow.DataContext = new AboutWindowViewModel
            {
                ShowEULACommand = new RelayCommand(() =>
                {
                    var eulaDialog = new EULAWindow
                    {
                        Owner = aboutWindow
                    };
                    eulaDialog.ShowDialog();
                }),

                ShowLicenseCommand = new RelayCommand(() =>
                {
                    var licenseDialog = new LicensesWindow
                    {
                        Owner = aboutWindow
                    };
                    licenseDialog.ShowDialog();
                }),

                Environment = GetAboutDialogEnvironmentTag()
            };

            return aboutWindow;
        }

        public ISignInWindow CreateSignInWindow()
        {
            return new SignInWindow { Icon = _appConfig.AppIcon };
        }

        public IDestinationPickerMenu CreateDestinationPicker()
        {
            return new DestinationPickerMenu();
        }

        /// <summary>
        /// Builds an empty dictionary and merges one child per source, in order. WPF looks up a key
        /// in later merged dictionaries first, so the high-contrast brushes appended last override
        /// matching keys from the earlier files.
        /// </summary>
        private ResourceDictionary CreateMergedDictionary(IEnumerable<string> sources)
        {
            var mergedDictionary = new ResourceDictionary();
            if (SystemParameters.HighContrast)
            {
                sources = sources.Concat(new[]
                {
                    $@"/LiteRecorderRes;Component/HighContrastBrushes.xaml"
                });
            }

            foreach (var source in sources)
            {
                mergedDictionary.MergedDictionaries.Add(new ResourceDictionary
                {
                    Source = new Uri(source, UriKind.RelativeOrAbsolute)
                });
            }
            return mergedDictionary;
        }

        /// <summary>
        /// Maps the startup host to the about dialog's tag. Host.STAGE gives " STAGE", Host.DEV
        /// gives " DEV", and any other host gives an empty string.
        /// </summary>
        private string GetAboutDialogEnvironmentTag()
        {
            switch (_startupParams.Host)
            {
                case Host.STAGE: return STAGE_ENV_TAG;
                case Host.DEV: return DEV_ENV_TAG;
                default: return string.Empty;
            }
        }
    }
}
