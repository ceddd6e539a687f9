// Stand-in for Identity.Product.UI (windows, view models, sign-in control, the client's interfaces), as 024
// calls it. There is no user here: the stand-in windows hold their view model and close as cancelled.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Windows.Threading;
using Identity.Product.Services.Model;
using Identity.Product.UI.Interfaces;
using Identity.Product.UI.Interfaces.Window;
using Identity.Product.UI.ViewModel;

namespace Identity.Product.UI
{
    public enum WindowType { Account, Signin, Message, Selection }
    public enum Outcome { Good, Cancel, Error }

    public interface IWindowFactory
    {
        IWindow Create(WindowType type, IntPtr parent);
    }

    public class WindowFactory : IWindowFactory
    {
        public IWindow Create(WindowType type, IntPtr parent) => new HeadlessWindow();
    }

    /// <summary>A window without a screen: shows nothing, and a modal showing ends as cancelled.</summary>
    public class HeadlessWindow : IAccount, IIdentity, IMessage, ISelection
    {
        public object ViewModel { get; set; }
        public Outcome ModalResult { get; private set; } = Outcome.Cancel;
        public string SelectedItem { get; set; }
        public bool ShowModal() { ModalResult = Outcome.Cancel; return false; }
        public void ShowModeless() { }
        public void Close(Outcome outcome) => ModalResult = outcome;
        public void InvokeOnMainThread(Action action) => action();
        public void Update(bool signedIn, bool trialExpired, string name, string email, string pictureUrl) { }
        public void UpdateTrial(int trialLength, int daysLeft, bool extended, bool expired) { }
    }

    /// <summary>Creates its window on first use and forgets it on Shutdown.</summary>
    public class WindowAccess<T> where T : class, IWindow
    {
        readonly IWindowFactory _factory;
        readonly WindowType _type;
        readonly IntPtr _parent;
        T _window;

        public WindowAccess(IWindowFactory factory, WindowType type, IntPtr parent, bool modeless)
        {
            _factory = factory; _type = type; _parent = parent;
        }

        public bool HasWindow => _window != null;
        public T Window => _window ?? (_window = (T)_factory.Create(_type, _parent));

        public void Shutdown(Outcome outcome)
        {
            _window?.Close(outcome);
            _window = null;
        }
    }

    /// <summary>Tracks one key polling at a time and the actions to run if it finds no usable key.</summary>
    public class KeyPollingMonitor
    {
        readonly List<Action> _denialActions = new List<Action>();
        public bool Active { get; set; }

        public void RegisterDenialAction(Action action)
        {
            if (action != null && !_denialActions.Contains(action)) _denialActions.Add(action);
        }

        public void Reset()
        {
            Active = false;
            _denialActions.Clear();
        }

        public void Denied()
        {
            var actions = _denialActions.ToArray();
            Reset();
            foreach (var a in actions) a();
        }
    }

    public static class Helpers
    {
        public static void CopyFrom(IContent target, IContent source)
        {
            if (source == null) return;
            target.Title = source.Title;
            target.Body = source.Body;
        }
    }
}

namespace Identity.Product.UI.Controls
{
    /// <summary>The sign-in control a client places in its window: shows who is signed in.</summary>
    public class SignInControl : DispatcherObject
    {
        public object DataContext { get; set; }
        public bool Updating { get; private set; }
        public bool SignedIn { get; private set; }
        public string DisplayName { get; private set; }
        public bool RegisteredUser { get; private set; }

        public void BeginUpdate() => Updating = true;

        public void Update(bool signedIn, string name, string email, string pictureUrl)
        {
            Updating = false; SignedIn = signedIn; DisplayName = name;
        }

        public void SetRegisteredUser(bool registered) => RegisteredUser = registered;
    }
}

namespace Identity.Product.UI.Interfaces
{
    public enum ContentType { Welcome, TrialReminder, TrialExpired, Registration }
    public enum AssistanceType { Help, Privacy, Terms }
    public enum UnlockContext { UserSupplied, ProfilePolled, ProfileUserChosen }

    public interface IContent
    {
        string Title { get; set; }
        string Body { get; set; }
    }

    public interface IContentProvider
    {
        IContent GetContent(ContentType contentType);
        Uri GetHelpLink(AssistanceType linkType);
        Uri GetSignInLink(bool isTrial);
        Uri GetSignOutLink();
        Uri GetRedirectLink();
        Uri GetSignOutRedirectLink();
        Uri GetUpgradeCenterLink();
        Uri GetPreviousVersionDownloadLink();
    }

    public interface IUnlocker
    {
        Task<bool> UnlockProductFromKeyAsync(string key);
        void UnlockProductRequest(IdentityViewModel pvm);
        bool UnlockThreadSafe(string key, UnlockContext unlockContext);
    }

    public interface ITrialManager
    {
        bool TrialReset();
        bool ExtendTrial();
        void OnTrialWelcomeComplete();
    }

    public interface IUserAction
    {
        void Purchase();
        void ShowMyAccount();
        void Subscribe();
        void ContactUs();
        void LostKey();
        void GiveFeedback();
    }

    /// <summary>What the client does for the SDK: unlock, trial, user actions, and the account actions.</summary>
    public interface IProductAction : IUnlocker, ITrialManager, IUserAction
    {
        void SignInToAccountAsync();
        void SignInToRetrieveKey();
        bool SignOutOfAccount(bool signOutOfBrowser);
    }
}

namespace Identity.Product.UI.Interfaces.Window
{
    public interface IWindow
    {
        object ViewModel { get; set; }
        Outcome ModalResult { get; }
        bool ShowModal();
        void ShowModeless();
        void Close(Outcome outcome);
        void InvokeOnMainThread(Action action);
    }

    public interface IAccount : IWindow { }
    public interface IMessage : IWindow { }

    public interface IIdentity : IWindow
    {
        void Update(bool signedIn, bool trialExpired, string name, string email, string pictureUrl);
        void UpdateTrial(int trialLength, int daysLeft, bool extended, bool expired);
    }

    public interface ISelection : IWindow
    {
        string SelectedItem { get; }
    }
}

namespace Identity.Product.UI.TrialReminder
{
    /// <summary>Counts the open steps of the trial welcome; raises OnStatesCompleted when the last one ends.</summary>
    public class TrialWelcomeTracker
    {
        readonly List<string> _open = new List<string>();
        public event EventHandler OnStatesCompleted;

        public void AddState(string state) { lock (_open) _open.Add(state); }

        public void EndState(string state)
        {
            bool done;
            lock (_open) done = _open.Remove(state) && _open.Count == 0;
            if (done) OnStatesCompleted?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace Identity.Product.UI.Utils
{
    public static class Connection
    {
        public static bool Available() => NetworkInterface.GetIsNetworkAvailable();
    }
}

namespace Identity.Product.UI.ViewModel
{
    public class ProductViewModel
    {
        public ProductViewModel() { }
        public ProductViewModel(IContentProvider provider) { }
        public string ProductName { get; set; }
        public string Version { get; set; }
        public string Language { get; set; }
        public void Copy(ProductData product) { ProductName = product.Name; Version = product.Version; Language = product.LanguageCode; }
    }

    public class ProfileViewModel
    {
        public ProfileViewModel() { }
        public ProfileViewModel(IContentProvider provider, IProductAction action) { }
        public string ProductName { get; set; }
        public bool SignInMandatory { get; set; }
        public bool Loading { get; set; }
        public bool ShowLostKey { get; set; }
        public bool Registered { get; set; }
        public bool SignedIn { get; set; }
        public string DisplayName { get; set; }
        public string Email { get; set; }

        public void Update(bool signedIn, string name, string email, string pictureUrl) { SignedIn = signedIn; DisplayName = name; Email = email; }
        public void Copy(UserProfile profile) { Update(profile.IsSignedIn, profile.User.DisplayName, profile.User.EmailAddress, null); Registered = profile.IsRegistered; }
    }

    public class PurchaseViewModel
    {
        public int TrialDaysLeft { get; set; }
        public void Copy(UserProfile profile) => TrialDaysLeft = profile.TrialDaysLeft;
    }

    public class IdentityViewModel
    {
        public enum ViewState { SignIn, KeyUnlock, KeyRegistration, TrialExpired }

        public IdentityViewModel(IContentProvider provider, IProductAction action, IUnlocker unlocker) { }
        public bool SignedIn { get; set; }
        public string Key { get; set; }
        public string OriginalKey { get; set; }
        public bool KeyRegistered { get; set; }
        public bool KeyTypeIsSingleUser { get; set; }
        public bool AllowKeyPolling { get; set; }
        public ViewState CurrentViewState { get; set; }
        public ProductViewModel ProductVm { get; } = new ProductViewModel();
        public ProfileViewModel ProfileVm { get; } = new ProfileViewModel();
        public PurchaseViewModel PurchaseVm { get; } = new PurchaseViewModel();

        public bool ShouldShutdownOnSuccessfulSignIn() => CurrentViewState == ViewState.SignIn;
    }

    public class Item
    {
        public string Name { get; set; }
        public object Logo { get; set; }
    }

    public class ItemSelectionViewModel
    {
        public string Title { get; set; }
        public ProductViewModel ProductVm { get; } = new ProductViewModel();
        public ObservableCollection<Item> Items { get; } = new ObservableCollection<Item>();
    }

    public class BrandedMessageViewModel
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public ProductViewModel ProductVm { get; } = new ProductViewModel();
    }

    public class ContentViewModel : IContent
    {
        public string Title { get; set; }
        public string Body { get; set; }
        public bool SingleUserKey { get; set; }
    }
}
