/*
 * Supplies fixed app settings for the capture recorder: several feature switches that return true,
 * localized strings from the recorder resource library, a lazily loaded app icon, and a debug-menu
 * flag read from the build dependencies given to the constructor. The duration limit is switched
 * off, and it is virtual, as is the debug flag, so a subclass can change them.
 */
using System;
using System.Windows.Media.Imaging;
using LiteRecorderRes;

namespace RelayRecorder
{
    class CaptureAppConfig : SnagitLite.IAppConfig
    {
        private SnagitLite.IBuildDependencies _buildDependencies;

        public CaptureAppConfig(SnagitLite.IBuildDependencies buildDependencies)
        {
            _buildDependencies = buildDependencies;
        }

        // Public Properties
        public String InstallSuccessfulMessage { get { return Resources.InstallSuccessfulMessage; } }
        public bool EnableCountdownDefault { get { return true; } }
        public bool EnableSelectionMagnifier { get { return true; } }
        public bool EnableSelectionHelp { get { return true; } }
        public String CannotLaunchTitle { get { return Resources.CannotLaunchTitle; } }
        public String NoParamsLaunchMessage { get { return Resources.NoParamsLaunchMessage; } }
        public String NoParamsLaunchTitle { get { return Resources.NoParamsLaunchTitle; } }
        /// <summary>
        /// With limiting off, the maximum duration reported is zero.
        /// </summary>
        public virtual bool IsDurationLimited { get { return false; } }
        public virtual TimeSpan MaxVideoDuration { get { return TimeSpan.Zero; } }
        public String CannotLaunchMessage { get { return Resources.CannotLaunchMessageScreenCast; } }
        public String HudWindowTitle { get { return LiteRecorderRes.Resources.ProductName; } }

        private BitmapSource _appIcon;
        /// <summary>
        /// On first access the icon is loaded from a pack URI in the RelayRecorder assembly and
        /// cached in _appIcon. Because the container registers this class as transient, each
        /// instance loads and keeps its own copy.
        /// </summary>
        public BitmapSource AppIcon => _appIcon ?? (_appIcon = new BitmapImage(new Uri("pack://application:,,,/RelayRecorder;Component/TechSmithCapture.ico")));

        public virtual bool ShowDebugMenu { get { return _buildDependencies.ShowDebugMenu; } }
        public String FinishedUploadingMessage { get { return Resources.FinishedUploadingMessageScreencast; } }
        public bool IsSignOutVisible { get { return true; } }
        public bool AllowRunInBackground { get { return true; } }
        public bool AllowRunOnStartup { get { return true; } }
    }
}
