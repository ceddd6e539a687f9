// Stand-in for the recorder framework's services (settings file, message box, app, logger, single instance,
// protocol set-up, token storage with its encryption, desktop and camera capture, redirects, recovery).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using System.Xml.Serialization;
using LiteRecorderCommon.Encryption;
using LiteRecorderInterfaces;
using SnagitLite.Settings;
using TechSmith.CloudServices.Api.OAuth;

namespace SnagitLite
{
    public class SnagitLiteApp : ISnagitLiteApp
    {
        public event SessionEndingCancelEventHandler SessionEnding
        {
            add { Application.Current.SessionEnding += value; }
            remove { Application.Current.SessionEnding -= value; }
        }

        public event ExitEventHandler Exit
        {
            add { Application.Current.Exit += value; }
            remove { Application.Current.Exit -= value; }
        }

        public void ShutdownApp() => Application.Current?.Shutdown();
    }

    public class TraceLogger : ILogger
    {
        public void Log(string message) => System.Diagnostics.Trace.WriteLine(message);
        public void Log(LogCategory category, string message) => System.Diagnostics.Trace.WriteLine(message, category.ToString());
    }

    /// <summary>The settings in one file of name=value lines in the user's app data.</summary>
    public class SettingsFile : ISettings
    {
        readonly string _path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Recorder", "settings.txt");
        readonly Dictionary<Setting, string> _values = new Dictionary<Setting, string>();

        public SettingsFile()
        {
            if (File.Exists(_path))
                foreach (var line in File.ReadAllLines(_path).Where(l => l.Contains("=")))
                    if (Enum.TryParse(line.Substring(0, line.IndexOf('=')), out Setting s)) _values[s] = line.Substring(line.IndexOf('=') + 1);
        }

        public event EventHandler<SettingChangedEventArgs> SettingChanged;

        public T Get<T>(Setting setting)
        {
            if (!_values.TryGetValue(setting, out var v)) return default(T);
            return typeof(T).IsEnum ? (T)Enum.Parse(typeof(T), v) : (T)Convert.ChangeType(v, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
        }

        public void Set<T>(Setting setting, T value)
        {
            _values[setting] = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            File.WriteAllLines(_path, _values.Select(kv => kv.Key + "=" + kv.Value));
            SettingChanged?.Invoke(this, new SettingChangedEventArgs(setting));
        }
    }
}

namespace LiteRecorderCommon
{
    public class WpfMessageBox : IMessageBox
    {
        public bool ShowModal(Window owner, string title, string message) =>
            MessageBox.Show(owner ?? Application.Current?.MainWindow, message, title, MessageBoxButton.OKCancel) == MessageBoxResult.OK;

        public bool ShowCentered(Window owner, string title, string message, Rect center) => ShowModal(owner, title, message);

        public MessageBoxResult ShowModal(Window owner, string title, string messageBoxText, MessageBoxButton button,
            IDictionary<MessageBoxResult, string> captionsForStandardButtons = null, bool withIcon = false) =>
            MessageBox.Show(owner ?? Application.Current?.MainWindow, messageBoxText, title, button, withIcon ? MessageBoxImage.Information : MessageBoxImage.None);
    }

    public class PrecaptureChoiceState : IPrecaptureChoiceState
    {
        public bool ChooseVideo { get; set; } = true;
    }
}

namespace LiteRecorderCommon.Encryption
{
    public interface ITSCEncryption
    {
        byte[] Encrypt(byte[] data);
        byte[] Decrypt(byte[] data);
    }

    /// <summary>Data protection for the current user (DPAPI).</summary>
    public class TSCEncryption : ITSCEncryption
    {
        public byte[] Encrypt(byte[] data) => ProtectedData.Protect(data, null, DataProtectionScope.CurrentUser);
        public byte[] Decrypt(byte[] data) => ProtectedData.Unprotect(data, null, DataProtectionScope.CurrentUser);
    }
}

namespace LiteRecorderCommon.SignIn
{
    /// <summary>The saved token pair, encrypted, in the user's app data; storing null deletes it.</summary>
    public class TokenStorage : ITokenStorage
    {
        readonly ITSCEncryption _encryption;
        readonly string _path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Recorder", "token.bin");

        public TokenStorage(ITSCEncryption encryption) { _encryption = encryption; }

        public void StoreToken(TechSmithAccessToken token)
        {
            if (token == null) { File.Delete(_path); return; }
            var xml = new MemoryStream();
            new XmlSerializer(typeof(TechSmithAccessToken)).Serialize(xml, token);
            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            File.WriteAllBytes(_path, _encryption.Encrypt(xml.ToArray()));
        }

        public TechSmithAccessToken RetrieveToken()
        {
            if (!File.Exists(_path)) return null;
            try { return (TechSmithAccessToken)new XmlSerializer(typeof(TechSmithAccessToken)).Deserialize(new MemoryStream(_encryption.Decrypt(File.ReadAllBytes(_path)))); }
            catch (CryptographicException) { return null; }
        }
    }
}
