/*
 * Signs a user in to an account, exchanges the authorization result for tokens, then loads user
 * data, surveys and software keys into a shared UserProfile. It also drives the account, identity,
 * message and selection windows and an optional sign-in control from that profile. Sign-in builds
 * a PKCE authorization URL and either hands it to a loopback authorization listener or opens it in
 * a browser. The IAuthorizationCallback methods then start the token, user, survey and key steps
 * in order. Results from background work reach windows and listeners through InvokeOnMainThread. A
 * TrialWelcomeTracker, when one exists, gets matching AddState/EndState calls around each step,
 * and static AutoResetEvents let callers block until a token attempt or an expired-trial key
 * decision ends.
 */
using Identity.Product.Services.Impl.ServerAccess;
using Identity.Product.Services.Interfaces;
using Identity.Product.Services.Model;
using Identity.Product.UI;
using Identity.Product.UI.Controls;
using Identity.Product.UI.Interfaces;
using Identity.Product.UI.Interfaces.Window;
using Identity.Product.UI.TrialReminder;
using Identity.Product.UI.ViewModel;
using NeverTranslateNS;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using TechSmith.Logging;
using WebUtil;
using WebUtil.Interfaces;
using WPFCommonViewModel;
using static CommonManagedRes.IdentityProductSDK;

namespace Identity.Product.Services.Impl
{
	/// <summary>
	/// Implements all of the controller-facing interfaces on one object, so the view models created
	/// here can take this instance as their action, unlocker and content source. Many interface
	/// members forward to the client-supplied implementations held in fields.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	internal sealed class AccountControllerImpl : IAccountControllerImpl, IContentProvider, IProductAction, IUnlocker, ITrialManager, IUserAction, IAuthorizationCallback
	{
		/// <summary>
		/// Server gateway used for availability checks and for token, user, survey and
		/// sign-in-token calls. When none is injected, it is built from the product credentials.
		/// </summary>
		private readonly IServerAccess _server;
		/// <summary>
		/// Window holders built from the same factory. Code here checks HasWindow before showing a
		/// window so that no second instance opens, and closes windows with Shutdown and an
		/// Outcome.
		/// </summary>
		private readonly WindowAccess<IAccount> _accountWindow;
		private readonly WindowAccess<IIdentity> _identityWindow;
		private readonly WindowAccess<IMessage> _messageWindow;
		private readonly WindowAccess<ISelection> _selectionWindow;
		/// <summary>
		/// Client callbacks. The first public constructor assigns one IProductAction to all three;
		/// the second takes them separately. Both constructors reject null.
		/// </summary>
		private readonly IUserAction _userAction;
		private readonly ITrialManager _trialManager;
		private readonly IUnlocker _unlocker;
		private readonly ProductData _product;
		private readonly UserProfile _profile;
		private readonly IAccountListener _accountListener;
		private readonly IContentProvider _provider;
		private readonly SignInControl _signInControl;
		/// <summary>
		/// Null whenever the product disallows key polling, even if a conveyor was injected.
		/// </summary>
		private readonly IKeyConveyor _keyConveyor;
		/// <summary>
		/// Produces the code challenge sent with each sign-in URL. For the browser provider it also
		/// supplies the verifier that is sent later with the authorization code.
		/// </summary>
		private readonly IPkceGenerator _pkceGenerator;
		/// <summary>
		/// Set by SignInAsync and passed on by SignInCompletedAsync, so the token request carries
		/// the same redirect URI as the authorization request.
		/// </summary>
		private Uri _redirectUri;
		/// <summary>
		/// Either injected, or created on the first loopback sign-in and reused for every later
		/// attempt.
		/// </summary>
		private IAuthorization _authorization;
		private readonly ISocketFactory _socketFactory;
		/// <summary>
		/// The WebUtil browser goes to the loopback listener. The services browser opens the
		/// sign-in and sign-out pages for the browser provider.
		/// </summary>
		private readonly WebUtil.Interfaces.IBrowser _oldBrowser;
		private readonly Services.Interfaces.IBrowser _browser;
		/// <summary>
		/// Tracks whether a key retrieval is in flight (Active) and which action runs when a key is
		/// denied.
		/// </summary>
		private readonly KeyPollingMonitor _keyPollingMonitor;
		private readonly IHttpClientFactory _httpClientFactory;
		/// <summary>
		/// Static, so it is shared by all instances. GetServerAccessForTokenRetrieval replaces it
		/// before each blocking sign-in, and RetrieveAccessTokenAsync sets it when a token attempt
		/// ends.
		/// </summary>
		private static AutoResetEvent _signInCompletionEvent = new AutoResetEvent(initialState: false);
		/// <summary>
		/// Captured at construction. InvokeOnMainThread compares against it, so the controller is
		/// expected to be built on the UI thread.
		/// </summary>
		private readonly Thread _mainThread = Thread.CurrentThread;
		/// <summary>
		/// Created only by ShowTrialWelcomeWindow. Every other use is null-conditional, so tracking
		/// does nothing until a welcome flow starts.
		/// </summary>
		private TrialWelcomeTracker _trialWelcomeTracker;
		private Dictionary<AccountController.WindowEnum, Action> _windowExhibitor;
		/// <summary>
		/// Set to true only inside RetrieveAccessTokenAsync. GetServerAccessForTokenRetrieval reads
		/// it to decide whether to wait.
		/// </summary>
		private bool _signInTaskBegun;
		/// <summary>
		/// Non-null only while the background task of PostponeOnSuccessfulSignIn is waiting.
		/// KeyFound and KeyNotFound set it to release that wait, and its presence holds back
		/// OnSignedIn.
		/// </summary>
		private static AutoResetEvent _expiredTrialResolvedEvent;

		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		private AccountControllerImpl(ProductData product, UserProfile profile, IAccountListener listener, IContentProvider provider, SignInControl signInControl, IWindowFactory wndFactory, IntPtr parentHwnd, IServerAccess serverAccess, AccountController.ServerEnum server, AccountController.AuthServiceProvider authService, IKeyConveyor keyConveyor, IAuthorization authorization, ISocketFactory socketFactory, WebUtil.Interfaces.IBrowser oldBrowser, Services.Interfaces.IBrowser browser)
		{
			_product = product;
			_profile = profile;
			_accountListener = listener;
			_provider = provider;
			// A missing factory falls back to the default window factory before the four window
			// holders are built from it.
			wndFactory = wndFactory ?? new WindowFactory();
			_httpClientFactory = new HttpClientFactory();
			_accountWindow = new WindowAccess<IAccount>(wndFactory, WindowType.Account, parentHwnd, true);
			_identityWindow = new WindowAccess<IIdentity>(wndFactory, WindowType.Signin, parentHwnd, false);
			_messageWindow = new WindowAccess<IMessage>(wndFactory, WindowType.Message, parentHwnd, true);
			_selectionWindow = new WindowAccess<ISelection>(wndFactory, WindowType.Selection, parentHwnd, false);
			// Settings is static, so these values apply process-wide and are read later by
			// SignInAsync, GetToken, CheckScopeMismatch and the link methods.
			Settings.Server = server;
			Settings.AuthServiceProvider = authService;
			_server = serverAccess ?? new TechSmithServer(_product.Credentials, new JwtToModelTokenConverter(new JwtSecurityTokenWrapper()), _httpClientFactory);
			// With polling allowed, an injected conveyor wins over the factory. With polling off,
			// no conveyor is kept at all.
			_keyConveyor = _product.AllowKeyPolling ? keyConveyor ?? KeyConveyor.Factory.GetKeyConveyor(_product, _profile, _httpClientFactory) : null;
			_keyPollingMonitor = new KeyPollingMonitor();
			_authorization = authorization;
			_socketFactory = socketFactory;
			_oldBrowser = oldBrowser;
			_browser = browser ?? new Browser();

			// The view model is created only to assign the language and is then dropped, so any
			// effect comes from the Language setter.
			if (!string.IsNullOrEmpty(_product.LanguageCode))
			{
				var pvm = new ProductViewModel(this);
				pvm.Language = _product.LanguageCode;
			}

			_signInControl = signInControl;
			if (_signInControl != null)
			{
				// The embedded control gets a profile view model bound back to this controller,
				// and is then refreshed from the current profile.
				_signInControl.DataContext = new ProfileViewModel(this, this)
				{
					ProductName = _product.Name,
					SignInMandatory = false,
					Loading = false,
					ShowLostKey = _profile.CanFindLostKey,
				};
				UpdateSignInControl();
			}
		}

		/// <summary>
		/// The shared constructor runs first; then one IProductAction fills the unlocker, user
		/// action and trial manager roles, and a null action throws.
		/// </summary>
		public AccountControllerImpl(ProductData product, UserProfile profile, IProductAction action, IAccountListener listener, IContentProvider provider, SignInControl signInControl, IWindowFactory wndFactory, IntPtr parentHwnd, IServerAccess serverAccess, AccountController.ServerEnum server, AccountController.AuthServiceProvider authService, IKeyConveyor keyConveyor, IAuthorization authorization, ISocketFactory socketFactory, WebUtil.Interfaces.IBrowser oldBrowser, Services.Interfaces.IBrowser browser, IPkceGenerator pkceGenerator)
			: this(product, profile, listener, provider, signInControl, wndFactory, parentHwnd, serverAccess, server, authService, keyConveyor, authorization, socketFactory, oldBrowser, browser)
		{
			_unlocker = action ?? throw new ArgumentNullException(NeverTranslateClass.NeverTranslate(string.Format("Client is expected to provide {0}", "action")));
			_userAction = action;
			_trialManager = action;
			_pkceGenerator = pkceGenerator ?? throw new ArgumentNullException(NeverTranslateClass.NeverTranslate(string.Format("Client is expected to provide {0}", "pkceGenerator")));
		}

		/// <summary>
		/// After the shared constructor has run, each callback and the PKCE generator are checked
		/// separately, and the first null one throws.
		/// </summary>
		public AccountControllerImpl(ProductData product, UserProfile profile, ITrialManager trialManager, IUserAction userAction, IUnlocker unlocker, IAccountListener listener, IContentProvider provider, SignInControl signInControl, IWindowFactory wndFactory, IntPtr parentHwnd, IServerAccess serverAccess, AccountController.ServerEnum server, AccountController.AuthServiceProvider authService, IKeyConveyor keyConveyor, IAuthorization authorization, ISocketFactory socketFactory, WebUtil.Interfaces.IBrowser oldBrowser, Services.Interfaces.IBrowser browser, IPkceGenerator pkceGenerator)
			: this(product, profile, listener, provider, signInControl, wndFactory, parentHwnd, serverAccess, server, authService, keyConveyor, authorization, socketFactory, oldBrowser, browser)
		{
			_trialManager = trialManager ?? throw new ArgumentNullException(NeverTranslateClass.NeverTranslate(string.Format("Client is expected to provide {0}", "trialManager")));
			_userAction = userAction ?? throw new ArgumentNullException(NeverTranslateClass.NeverTranslate(string.Format("Client is expected to provide {0}", "userAction")));
			_unlocker = unlocker ?? throw new ArgumentNullException(NeverTranslateClass.NeverTranslate(string.Format("Client is expected to provide {0}", "unlocker")));
			_pkceGenerator = pkceGenerator ?? throw new ArgumentNullException(NeverTranslateClass.NeverTranslate(string.Format("Client is expected to provide {0}", "pkceGenerator")));
		}

		[SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public void SignInAsync(bool welcome = true)
		{
			// Returns at once when already signed in, so repeated calls cannot start a second
			// authorization.
			if (_profile.IsSignedIn)
			{
				return;
			}

			if (Settings.AuthServiceProvider == AccountController.AuthServiceProvider.TSCIdentity)
			{
				// The Loopback Interface Redirection; Network Working Group 6.3.1
				// > host IP literals SHOULD use the IPv4 addresses defined rather than "localhost".
				if (_authorization == null)
				{
					// The random loopback port is picked only when no listener exists yet. Because
					// the listener is reused afterwards, later sign-ins keep this endpoint and the
					// _redirectUri set here.
					int redirectPort = WebUtil.Helpers.FindRandomPort(IPAddress.Loopback);
					IPEndPoint endpoint = new IPEndPoint(IPAddress.Loopback, redirectPort);
					_redirectUri = new UriBuilder()
					{
						Host = endpoint.Address.ToString(),
						Port = endpoint.Port,
					}
					.Uri;
					// The listener receives this controller as its callback. GetResponseHtml
					// supplies the raw HTTP response written back to the browser for each outcome,
					// with the product name formatted into the resource page, and null for any
					// other response type.
					_authorization = new WebUtil.Authorization(this, endpoint, _socketFactory, _oldBrowser)
					{
						GetResponseHtml = (type) =>
						{
							switch (type)
							{
								case WebUtil.Authorization.ResponseType.Ok:
									return string.Concat("HTTP/1.1 200 OK\r\nContent-Type: text/html; charset=UTF-8 \r\n\r\n", string.Format(CultureInfo.CurrentCulture, CommonManagedRes.IdentityProductSDK.SignInResponseHtml, _product.Name));
								case WebUtil.Authorization.ResponseType.GeneralError:
									return string.Concat("HTTP/1.1 200 OK\r\nContent-Type: text/html; charset=UTF-8 \r\n\r\n", string.Format(CultureInfo.CurrentCulture, CommonManagedRes.IdentityProductSDK.GeneralErrorResponseHtml, _product.Name));
								case WebUtil.Authorization.ResponseType.NotAllowed:
									return string.Concat("HTTP/1.1 200 OK\r\nContent-Type: text/html; charset=UTF-8 \r\n\r\n", string.Format(CultureInfo.CurrentCulture, CommonManagedRes.IdentityProductSDK.NoPermissionResponseHtml, _product.Name));
								default:
									return null;
							}
						}
					};
				}
			}
			else if (Settings.AuthServiceProvider == AccountController.AuthServiceProvider.Auth0)
			{
				// Null when no content provider was supplied; the fallback below then covers it.
				_redirectUri = this.GetRedirectLink();
			}

			// Server doesn't yet know how to handle a null or empty redirect_uri.
			// For now, supply a redirect_uri in the appropriate format.
			if (_redirectUri == null)
			{
				// Fallback redirect on the loopback address with port 0, used only when neither
				// provider branch produced one.
				_redirectUri = new UriBuilder()
				{
					Host = IPAddress.Loopback.ToString(),
					Port = 0,
				}
				.Uri;
			}

			string authorizationVerifier, scopeSeperator;
			UriBuilder redirectUrlBuilder;
			NameValueCollection redirectQueryStringParameters;

			// Each call generates a fresh verifier and puts only its challenge into the URL.
			// SignInCompletedAsync later reads CurrentCodeVerifier from the same generator.
			authorizationVerifier = _pkceGenerator.GetCodeChallenge(_pkceGenerator.GetCodeVerifier());
			// The trial variant of the sign-in link is requested only for an unregistered user
			// with welcome set. For example, an unregistered user with welcome true gets isTrial
			// true, while a registered user gets false either way; SignInToRetrieveKey passes
			// false.
			bool isTrial = (!_profile.IsRegistered && welcome);
			redirectUrlBuilder = new UriBuilder(this.GetSignInLink(isTrial));

			// Scopes are joined with a space for the browser provider and with a comma otherwise.
			// CheckScopeMismatch splits a token's scope by the same rule.
			scopeSeperator = Settings.AuthServiceProvider == AccountController.AuthServiceProvider.Auth0 ? NeverTranslateClass.NeverTranslate(" ") : NeverTranslateClass.NeverTranslate(",");

			// HttpUtility and NameValueCollection are what we need, and are in .Net 4.0 and Mono past 2.8.1
			redirectQueryStringParameters = HttpUtility.ParseQueryString(redirectUrlBuilder.Query);

			// For Auth0 we get the client id from the auth0 Url. For Camtasia we use a different login queueing mechanism which requires
			// the id that was registered with it.
			if (Settings.AuthServiceProvider == AccountController.AuthServiceProvider.Auth0)
			{
				redirectQueryStringParameters[NeverTranslateClass.NeverTranslate("client_id")] = _product.Credentials.ClientIdentifier;
				redirectQueryStringParameters[NeverTranslateClass.NeverTranslate("ui_locales")] = CultureInfo.CurrentUICulture.Name; // For localization
			}
			// Example: product scopes {a, b} give scope=a,b with the loopback provider, and a and
			// b separated by an encoded space with the browser provider.
			redirectQueryStringParameters[NeverTranslateClass.NeverTranslate("redirect_uri")] = _redirectUri.ToString();
			redirectQueryStringParameters[NeverTranslateClass.NeverTranslate("code_challenge")] = authorizationVerifier;
			redirectQueryStringParameters[NeverTranslateClass.NeverTranslate("scope")] = string.Join(scopeSeperator, _product.Credentials.Scopes);

			redirectUrlBuilder.Query = redirectQueryStringParameters.ToString();

			if (Settings.AuthServiceProvider == AccountController.AuthServiceProvider.TSCIdentity)
			{
				// Abort any previous attempts, because it will reset to our server and if we are on the wrong server we will
				// just get an auth failure from the server and fail.
				_authorization.CancelSignIn();
				// The listener waits for the redirect and reports back through the
				// IAuthorizationCallback methods of this class.
				_authorization.SignInAsync(redirectUrlBuilder.Uri);
			}
			else if (Settings.AuthServiceProvider == AccountController.AuthServiceProvider.Auth0)
			{
				// For the browser provider this method returns as soon as the page is opened.
				_browser.OpenNewWindow(redirectUrlBuilder.Uri);
			}
			// This state is ended by SignInCompletedAsync, SignInFailed, SignInCanceled or
			// SignInTimedOut.
			_trialWelcomeTracker?.AddState(NeverTranslateClass.NeverTranslate("IdentitySignIn"));
		}

		public bool SignOut(bool signOutOfBrowser)
		{
			return SignOutOfAccount(signOutOfBrowser);
		}

		public bool SignInNeedsRefresh()
		{
			return _profile.RefreshableToken;
		}

		public bool IsSignedIn()
		{
			return _profile.IsSignedIn;
		}

		public bool HasAccount()
		{
			return _profile.HasAccount;
		}

		public bool IsOffline()
		{
			return !_server.Available();
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public string GetToken(AccountController.TokenEnum token)
		{
			// Any failure, including the NotImplementedException for an unknown token kind, is
			// reported as an unsuccessful sign-in (which revokes the token) and returned as an
			// empty string.
			try
			{
				// May start a sign-in and block until the token attempt finishes. Null means the
				// server is offline or the user is still not signed in.
				IServerAccess serverAccess = GetServerAccessForTokenRetrieval();
				if (serverAccess == null)
				{
					return string.Empty;
				}

				switch (token)
				{
					case AccountController.TokenEnum.Access:
						// The access token is read from the profile after the call.
						serverAccess.GetAccessToken(_profile);
						return _profile.Token.AccessToken;

					case AccountController.TokenEnum.SignIn:
						if(Settings.AuthServiceProvider == AccountController.AuthServiceProvider.Auth0)
						{
							return string.Empty; // Auth0 includes needed information in the full access token
						}

						return serverAccess.GetSignInToken(_profile);

					default:
						throw new NotImplementedException(NeverTranslateClass.NeverTranslate(string.Format("GetToken: {0}", token)));
				}
			}
			catch (Exception ex)
			{
				OnUnsuccessfulSignIn(HandleException(ex));
				return string.Empty;
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public Token GetFullAccessTokenFromSignInToken(string signInToken)
		{
			try
			{
				// Unlike GetToken, a failure here is only logged; the profile and the UI are
				// untouched, and the caller gets null.
				return _server.GetFullAccessTokenFromSignInToken(signInToken);
			}
			catch(Exception ex)
			{
				Log.Exception(ex);
				return null;
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public Token GetFullAccessToken()
		{
			try
			{
				// When retrieval is not possible, the current profile token is still returned
				// rather than null.
				IServerAccess serverAccess = GetServerAccessForTokenRetrieval();
				serverAccess?.GetAccessToken(_profile);
				return _profile.Token;
			}
			catch (Exception ex)
			{
				OnUnsuccessfulSignIn(HandleException(ex));
				return null;
			}
		}

		public void ShowWindow(AccountController.WindowEnum wnd)
		{
			// Display is marshalled to the UI thread. An enum value missing from WindowExhibitor
			// throws KeyNotFoundException there.
			InvokeOnMainThread(() =>
			{
				WindowExhibitor[wnd].Invoke();
			});
		}

		/// <summary>
		/// Same as the trial reminder, but it does not start key polling.
		/// </summary>
		public void ShowTrialReminderWindowNoPolling()
		{
			if (_profile.IsRegistered)
			{
				return;
			}

			var vm = GetSignInViewModel();
			ShowIdentityWindow(vm);
		}

		public void HideWindow(AccountController.WindowEnum wnd)
		{
			// Only the account window can be hidden this way; other values are ignored.
			if (wnd == AccountController.WindowEnum.Account)
			{
				_accountWindow.Shutdown(Outcome.Good);
			}
		}

		public string SelectFromItems(IList<String> items, String label)
		{
			// The identity window is closed before the modal selection dialog opens.
			_identityWindow.Shutdown(Outcome.Good);

			var vm = new ItemSelectionViewModel();
			vm.ProductVm.Copy(_product);
			vm.Title = label;
			foreach (var item in items)
			{
				vm.Items.Add(new Item { Name = item, Logo = null });
			}

			_selectionWindow.Window.ViewModel = vm;
			// A cancelled dialog yields null here, whereas LetUserChooseKey yields an empty
			// string.
			string itemFound = _selectionWindow.Window.ShowModal() ? _selectionWindow.Window.SelectedItem : null;
			_selectionWindow.Shutdown(Outcome.Good);

			return itemFound;
		}

		public async Task KeyPollingAsync(Action keyDenialAction)
		{
			// Polling runs only for a signed-in, unregistered user, when the product allows it,
			// the user has not disabled it and the server is reachable; otherwise the task
			// completes at once.
			if (!_profile.IsSignedIn || _profile.IsRegistered || !_product.AllowKeyPolling || _profile.KeyPollingDisabled || !_server.Available())
			{
				return;
			}

			await RetrieveProductKeysAsync(keyDenialAction);
		}

		public async Task GetSurveysWantedAsync()
		{
			if (IsSignedIn() && (!IsOffline()))
			{
				await RetrieveSurveyDataAsync();
			}
		}

		public async Task<bool> SendSurveyAsync(bool optUserIntoEmailMarketing)
		{
			// Returns false only when there is no survey content, or the user is signed out or
			// offline. Once a send is attempted it returns true, even if the server reports
			// failure or an exception is caught and logged.
			if ((_profile.Survey == null) || string.IsNullOrWhiteSpace(_profile.Survey.Name) || _profile.Survey.SurveyResponses.Count == 0)
			{
				return false;
			}
			if (!IsSignedIn() || IsOffline())
			{
				return false;
			}

			Log.Verbose(NeverTranslateClass.NeverTranslate(string.Format("Send survey data '{0}'", _profile.Survey.Name)));

			try
			{
				// ConfigureAwait(false) lets the rest run off the UI thread; only logging follows.
				if (!(await _server.SendSurveyAsync(_product, _profile, optUserIntoEmailMarketing).ConfigureAwait(false)))
				{
					Log.Error(NeverTranslateClass.NeverTranslate("Send survey task failed."));
				}
			}
			catch (AggregateException ex)
			{
				HandleAggregateException(ex);
			}
			catch (Exception ex)
			{
				HandleException(ex);
			}

			return true;
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public async Task RefreshSignInAsync()
		{
			// Both an access token and a refresh token are required; if either is missing, the
			// listener is told that sign-in was canceled.
			if (string.IsNullOrEmpty(_profile.Token?.AccessToken) || string.IsNullOrEmpty(_profile.Token.RefreshToken))
			{
				OnUnsuccessfulSignIn();
				return;
			}

			// Puts the control into its waiting state before the network calls, as
			// SignInCompletedAsync does.
			_signInControl?.BeginUpdate();
			try
			{
				// The availability check runs on a pool thread.
				if (!await CheckServerAvailableAsync())
				{
					InvokeOnMainThread(OnUnsuccessfulSignIn);
					return;
				}
				// Refreshing re-reads the user data with the existing token. Success ends in
				// OnSuccessfulSignIn on the UI thread.
				await RetrieveUserDataAsync();
			}
			catch (AggregateException ex) // could happen with fire-and-forget exceptions
			{
				OnUnsuccessfulSignIn(HandleAggregateException(ex));
			}
			catch (Exception ex)
			{
				OnUnsuccessfulSignIn(HandleException(ex));
			}
		}

		private Task<bool> CheckServerAvailableAsync()
		{
			return Task.Run(() =>
			{
				return _server.Available();
			});
		}

		private Dictionary<AccountController.WindowEnum, Action> WindowExhibitor
		{
			get
			{
				// Maps each window enum to its show method. The map is built on first use and
				// cached in _windowExhibitor.
				return _windowExhibitor ??
					(_windowExhibitor =
						new Dictionary<AccountController.WindowEnum, Action>
						{
							[AccountController.WindowEnum.Account] = ShowAccountWindow,
							[AccountController.WindowEnum.Registration] = ShowRegistrationWindow,
							[AccountController.WindowEnum.SoftwareKey] = ShowEnterKeyWindow,
							[AccountController.WindowEnum.TrialReminder] = ShowTrialReminderWindow,
							[AccountController.WindowEnum.TrialWelcome] = ShowTrialWelcomeWindow,
						});
			}
		}

		private void ShowAccountWindow()
		{
			// Only one account window at a time. It is modeless, so this method returns right
			// after showing it.
			if (_accountWindow.HasWindow)
			{
				return;
			}

			var vm = new ProfileViewModel(this, this)
			{
				ProductName = _product.Name,
				SignInMandatory = false,
				Loading = false,
				Registered = _profile.IsRegistered,
				ShowLostKey = _profile.CanFindLostKey,
			};
			vm.Update(_profile.IsSignedIn, _profile.User.DisplayName, _profile.User.EmailAddress, _profile.User.ProfilePictureUrl);

			_accountWindow.Window.ViewModel = vm;
			_accountWindow.Window.ShowModeless();
		}

		private void ShowEnterKeyWindow()
		{
			ShowEnterKeyWindowExecute(null);
		}

		private void ShowEnterKeyWindowExecute(IdentityViewModel pvm)
		{
			// Reuses the caller's view model when one is given, otherwise builds one, and switches
			// it to the key unlock view.
			void ShowKeyUnlockWindow()
			{
				var vm = pvm ?? GetSignInViewModel();
				vm.CurrentViewState = IdentityViewModel.ViewState.KeyUnlock;
				ShowIdentityWindow(vm);
			}

			// When the user is signed in and no poll is running, polling is re-enabled and started
			// without awaiting. RetrieveProductKeysAsync sets Active before its first await, so
			// the check below shows whether a poll began; if it did, the unlock view is left to
			// the denial action.
			if (!_keyPollingMonitor.Active && _profile.IsSignedIn)
			{
				_profile.KeyPollingDisabled = false;
				KeyPollingAsync(ShowKeyUnlockWindow);

				// Check if polling (flip flop to non-polling) was resolved within keyPolling timer
				if (_keyPollingMonitor.Active)
				{
					return; // polling, so exit here
				}
			}
			// Registered even when no new poll started, so a poll already in progress can still
			// lead to the unlock view if it ends in denial.
			_keyPollingMonitor.RegisterDenialAction(ShowKeyUnlockWindow);

			// With no poll active, the unlock view is shown right away.
			if (!_keyPollingMonitor.Active)
			{
				ShowKeyUnlockWindow();
			}
		}

		private void ShowRegistrationWindow()
		{
			// An open identity window is switched to the registration view in place. Otherwise a
			// new modal window opens with the same license settings.
			if (_identityWindow.HasWindow)
			{
				var existingVm = _identityWindow.Window.ViewModel as IdentityViewModel;
				existingVm.KeyRegistered = _profile.License.KeyRegistered;
				existingVm.KeyTypeIsSingleUser = (_profile.License.KeyType == License.KeyTypeEnum.SingleUser);
				existingVm.CurrentViewState = IdentityViewModel.ViewState.KeyRegistration;
			}
			else
			{
				var vm = GetSignInViewModel();
				vm.KeyRegistered = _profile.License.KeyRegistered;
				vm.KeyTypeIsSingleUser = (_profile.License.KeyType == License.KeyTypeEnum.SingleUser);
				vm.CurrentViewState = IdentityViewModel.ViewState.KeyRegistration;

				ShowIdentityWindow(vm);
			}
		}

		private void ShowTrialReminderWindow()
		{
			if (_profile.IsRegistered)
			{
				return;
			}

			// Polling starts without awaiting, so the modal reminder opens while keys are being
			// retrieved. A key that KeyFound applies successfully shuts the window down.
			if (!_keyPollingMonitor.Active && _profile.IsSignedIn)
			{
				KeyPollingAsync(null);
			}
			var vm = GetSignInViewModel();
			ShowIdentityWindow(vm);
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		private void ShowTrialWelcomeWindow()
		{
			// Each call starts a new tracker with ShowWnd as its first state. The sign-in, token,
			// user, survey and key steps add and end their own states on it, and OnStatesCompleted
			// is forwarded to the client's trial manager.
			_trialWelcomeTracker = new TrialWelcomeTracker();
			_trialWelcomeTracker.AddState(NeverTranslateClass.NeverTranslate("ShowWnd"));
			_trialWelcomeTracker.OnStatesCompleted += (_, __) => _trialManager.OnTrialWelcomeComplete();
			try
			{
				var vm = GetSignInViewModel();
				// Only the welcome variant makes sign-in mandatory.
				vm.ProfileVm.SignInMandatory = true;
				ShowIdentityWindow(vm);
			}
			catch (Exception ex)
			{
				// A failure while showing the window counts both as a sign-in error and as a
				// refusal.
				OnUnsuccessfulSignIn(HandleException(ex));
				_accountListener?.OnSignInRefused();
			}
			finally
			{
				// Ended in finally, so the ShowWnd state closes even when showing the window
				// throws.
				_trialWelcomeTracker.EndState(NeverTranslateClass.NeverTranslate("ShowWnd"));
			}
		}

		private IServerAccess GetServerAccessForTokenRetrieval()
		{
			if (!_server.Available())
			{
				return null;
			}

			if (!_profile.IsSignedIn)
			{
				// A new event is created and the flag is cleared for each blocking attempt, so a
				// signal or flag left over from an earlier attempt cannot release this wait.
				_signInCompletionEvent = new AutoResetEvent(initialState: false);
				_signInTaskBegun = false;
				SignInAsync();
				// The flag is set only by RetrieveAccessTokenAsync. If it is set by the time
				// SignInAsync returns, this thread waits with no timeout until that method sets
				// the event at its end.
				if (_signInTaskBegun)  // if false, sign-in was refused
				{
					_signInTaskBegun = false;
					if (!_signInCompletionEvent.WaitOne())
					{
						return null;
					}
				}

				// Whether the wait finished or no attempt started, the profile decides the result.
				if (!_profile.IsSignedIn)
				{
					return null;
				}
			}

			if (!_profile.IsSignedIn)
			{
				return null;
			}

			return _server;
		}

		public void CacheUserProfile()
		{
			ProfileCache.Write(_profile, _product);
		}

		public void RestoreUserProfileFromCache()
		{
			ProfileCache.Restore(_profile, _product);
			// The scope check runs after the cache is read, because it compares the restored
			// token's scopes.
			CheckScopeMismatch();
			UpdateSignInControl();
		}

		void CheckScopeMismatch()
		{
			if (!_profile.IsSignedIn) return;

			bool scopeUpdateAvailable = false, scopeUpdateRequired = false;
			// A token with no recorded scope counts as lacking every product scope, so an update
			// is available whenever the product asks for any scope.
			if (string.IsNullOrEmpty(_profile.Token.Scope))
			{
				scopeUpdateAvailable = _product.Credentials.Scopes.Any();
			}
			else
			{
				var authScopeSeperator = Settings.AuthServiceProvider == AccountController.AuthServiceProvider.Auth0 ? NeverTranslateClass.NeverTranslate(" ") : NeverTranslateClass.NeverTranslate(",");
				// Example with the comma separator: token scope "a,b" and product scopes {b, c}
				// give available true (c is missing) and required true (a is extra).
				var tokenScopes = _profile.Token.Scope.Split(new char[] { Convert.ToChar(authScopeSeperator) });

				scopeUpdateAvailable = _product.Credentials.Scopes.Except(tokenScopes).Any();
				scopeUpdateRequired = tokenScopes.Except(_product.Credentials.Scopes).Any();
			}

			// The listener is told only when the two scope sets differ in at least one direction.
			if (scopeUpdateAvailable || scopeUpdateRequired)
			{
				_accountListener?.OnScopeMismatch(scopeUpdateAvailable, scopeUpdateRequired);
			}
		}

		public UserProfile ProfileData { get { return _profile; } }

		public async Task ClearKeyAsync()
		{
			if (_keyConveyor == null)
			{
				return;
			}

			if (IsSignedIn())
			{
				// After the key is deleted, the current local key goes through
				// OnSuccessfulKeyEntry. That refreshes the control and closes the identity window
				// unless it shows the registration view.
				await _keyConveyor.DeleteKey();
				OnSuccessfulKeyEntry(_profile.License.Key);
			}
		}

		IdentityViewModel GetSignInViewModel()
		{
			// Builds a fresh identity view model in the sign-in view from the current license,
			// product and profile. Callers change CurrentViewState before showing it.
			var vm = new IdentityViewModel(this, this, this)
			{
				SignedIn = _profile.IsSignedIn,
				Key = _profile.License.Key,
				OriginalKey = _profile.License.Key,
				KeyRegistered = _profile.License.KeyRegistered,
				KeyTypeIsSingleUser = (_profile.License.KeyType == License.KeyTypeEnum.SingleUser),
				AllowKeyPolling = _product.AllowKeyPolling,
				CurrentViewState = IdentityViewModel.ViewState.SignIn,
			};
			vm.ProductVm.Copy(_product);
			vm.ProfileVm.Copy(_profile);
			vm.PurchaseVm.Copy(_profile);
			vm.ProfileVm.ProductName = _product.Name;
			return vm;
		}

		void ShowIdentityWindow(IdentityViewModel vm)
		{
			// Returns without showing anything when an identity window already exists, so the view
			// model passed in is dropped.
			if (_identityWindow.HasWindow)
			{
				return;
			}

			// The pending-key flag is cleared whenever a new identity window opens. KeyNotFound
			// shows its message only while this flag is set.
			_profile.License.RetrieveKeyPending = false;

			vm.KeyTypeIsSingleUser = (_profile.License.KeyType == License.KeyTypeEnum.SingleUser);
			_identityWindow.Window.ViewModel = vm;
			UpdateIdentityWindow();

			var withRelease = _identityWindow;
			var identityWnd = withRelease.Window;
			// ShowModal blocks until the window closes, either by the user or by a Shutdown call
			// from the sign-in, key or trial handlers.
			identityWnd.ShowModal();
			Outcome outcome = identityWnd.ModalResult;

			// Only a Cancel result is reported as a refusal.
			if (outcome == Outcome.Cancel)
			{
				_accountListener?.OnSignInRefused();
				Log.Warning(NeverTranslateClass.NeverTranslate("Sign-in (or unlock on trial expiration) refused"));
			}

			// The holder is shut down after the modal loop returns, whatever the outcome.
			withRelease.Shutdown(Outcome.Good);
		}

		async Task RetrieveAccessTokenAsync(String authcode, Uri redirectUri, string codeVerifier)
		{
			Log.Verbose(NeverTranslateClass.NeverTranslate("Retrieve access token from server"));

			// Marks for GetServerAccessForTokenRetrieval that a token attempt actually started.
			_signInTaskBegun = true;
			_trialWelcomeTracker?.AddState(NeverTranslateClass.NeverTranslate("GetTokenAsync"));
			try
			{
				Token token = null;
				// A signed-in profile exchanges its stored token; otherwise the authorization
				// code, redirect URI and verifier are exchanged.
				if (_profile.IsSignedIn)
				{
					// Refresh token call
					token = await _server.GetTokenAsync(_profile);
				}
				else
				{
					// Add authorization call
					token = await _server.GetTokenAsync(authcode, redirectUri, codeVerifier);
				}

				// The result is copied into the profile's existing Token object instead of
				// replacing the reference.
				_profile.Token.MemberwiseCopy(token);
				await OnAccessTokenRetrieved();
			}
			catch (AggregateException ae) // could happen with fire-and-forget exceptions
			{
				InvokeOnMainThread(() =>
				{
					OnUnsuccessfulSignIn(HandleAggregateException(ae));
				});
			}
			catch (Exception ex)
			{
				InvokeOnMainThread(() =>
				{
					OnUnsuccessfulSignIn(HandleException(ex));
				});
			}
			// Reached after both success and caught failures, so a thread blocked in
			// GetServerAccessForTokenRetrieval wakes and then checks IsSignedIn.
			_signInCompletionEvent.Set();
			_trialWelcomeTracker?.EndState(NeverTranslateClass.NeverTranslate("GetTokenAsync"));
		}

		async Task OnAccessTokenRetrieved()
		{
			Action keyDenialAction = null;
			_profile.HasAccount = true;
			// With an expired trial, OnSignedIn is held back until key polling settles, and a
			// denied key reopens the identity window in the trial-expired view.
			if (TrialExpired())  // Postpone actions when turning trial license into account
			{
				keyDenialAction = () =>
				{
					var vm = GetSignInViewModel();
					vm.CurrentViewState = IdentityViewModel.ViewState.TrialExpired;
					ShowIdentityWindow(vm);
				};
				PostponeOnSuccessfulSignIn();
			}

			// User data comes first, then surveys (loopback provider only), then keys for
			// unregistered users, each awaited in turn.
			await RetrieveUserDataAsync();
			if (Settings.AuthServiceProvider == AccountController.AuthServiceProvider.TSCIdentity)
			{
				await RetrieveSurveyDataAsync();
			}
			if (!_profile.IsRegistered)
			{
				await RetrieveProductKeysAsync(keyDenialAction);
			}
		}

		public async Task SendKeyAsync()
		{
			// Only a signed-in, registered user sends the local key to the account.
			if (!IsSignedIn() || !_profile.IsRegistered)
			{
				return;
			}
			await SendProductKeysAsync();
		}

		async Task SendProductKeysAsync()
		{
			try
			{
				await _keyConveyor?.SendKeyAsync();
			}
			catch (AggregateException ex)
			{
				HandleAggregateException(ex);
			}
			catch (Exception ex)
			{
				HandleException(ex);
			}
		}

		async Task RetrieveProductKeysAsync(Action keyDenialAction)
		{
			if (!_product.AllowKeyPolling || _profile.KeyPollingDisabled)
			{
				return;
			}

			// The denial action is registered before the Active check, so it is recorded even when
			// a poll is already running.
			_keyPollingMonitor.RegisterDenialAction(keyDenialAction);
			if (_keyPollingMonitor.Active)
			{
				return;
			}

			// Active is set before the first await, so a second caller returns above instead of
			// starting another retrieval.
			_keyPollingMonitor.Active = true;
			Log.Verbose(NeverTranslateClass.NeverTranslate("Retrieve software key from server"));

			_trialWelcomeTracker?.AddState(NeverTranslateClass.NeverTranslate("RetrieveKeysAsync"));
			try
			{
				var keys = await _keyConveyor?.RetrieveKeysAsync();
				OnProductKeysRetrieved(keys);
			}
			catch (AggregateException ex)
			{
				HandleAggregateException(ex);
			}
			catch (Exception ex)
			{
				HandleException(ex);
			}
			_trialWelcomeTracker?.EndState(NeverTranslateClass.NeverTranslate("RetrieveKeysAsync"));
		}

		void OnProductKeysRetrieved(List<License> keys)
		{
			// Four cases, by whether the server has keys valid for this version and whether a
			// local key exists. With both, polling resets. With neither, the not-found path runs.
			// With a server key only, KeyFound applies a key. With a local key only, polling
			// resets.
			bool clearPendingFlag = true;
			IReadOnlyCollection<License> validKeys = KeyFilterer.ValidKeysForVersion(keys, _product.Version);
			bool validServerKey = validKeys.Any();
			bool haveLocalKey = !string.IsNullOrEmpty(_profile.License.Key);
			Log.Verbose(NeverTranslateClass.NeverTranslate(string.Format("Have server ({0}) or local ({1}) keys?", validServerKey, haveLocalKey)));

			if (validServerKey && haveLocalKey)
			{
				// A mismatch between account keys and the local key is only logged; the local key
				// stays in use.
				if (keys.Find(k => k.Key == _profile.License.Key) == null)
				{
					Log.Info(NeverTranslateClass.NeverTranslate(string.Format("User has keys in their account which do not match local key '{0}'", HelpersImpl.MaskedKey(_profile.License.Key))));
				}
				_keyPollingMonitor.Reset();
			}
			else if (!validServerKey && !haveLocalKey)
			{
				// The highest-versioned invalid key lets the message mention an earlier-version
				// key. It is null when no such key exists.
				License invalidKey = KeyFilterer.InvalidKeyWithHighestVersion(keys, _product.Version);
				_trialWelcomeTracker?.AddState(NeverTranslateClass.NeverTranslate("KeyNotFound"));
				InvokeOnMainThread(() =>
				{
					KeyNotFound(invalidKey);
				});
				// The pending flag is kept so that KeyNotFound, which runs later on the UI thread,
				// can still see that the user asked for a key.
				clearPendingFlag = false;
			}
			else if (validServerKey)
			{
				_trialWelcomeTracker?.AddState(NeverTranslateClass.NeverTranslate("KeyFound"));
				InvokeOnMainThread(() =>
				{
					KeyFound(validKeys);
				});
			}
			else
			{
				_keyPollingMonitor.Reset();
			}

			if (clearPendingFlag)
			{
				_profile.License.RetrieveKeyPending = false;
			}
		}

		void KeyFound(IReadOnlyCollection<License> validKeys)
		{
			// A single valid key is used directly; several keys are offered in a selection dialog.
			// For example, with two keys the dialog opens, and cancelling it yields an empty
			// string, which disables polling and counts as a denial.
			var chosenKeyByUser = (validKeys.Count == 1) ? validKeys.First().Key : LetUserChooseKey(validKeys);
			var unlockContext = (validKeys.Count == 1) ? UnlockContext.ProfilePolled : UnlockContext.ProfileUserChosen;

			_profile.KeyPollingDisabled = string.IsNullOrEmpty(chosenKeyByUser);
			if (_profile.KeyPollingDisabled)
			{
				_keyPollingMonitor.Denied();
			}
			else
			{
				Log.Info(NeverTranslateClass.NeverTranslate(string.Format("Chosen server key: '{0}'", HelpersImpl.MaskedKey(chosenKeyByUser))));
				if (_unlocker != null)
				{
					// The client unlocker applies the key. Success refreshes the control, resets
					// the monitor and closes the identity window; failure counts as a denial.
					if (_unlocker.UnlockThreadSafe(chosenKeyByUser, unlockContext))
					{
						UpdateSignInControl();
						_keyPollingMonitor.Reset();
						_identityWindow.Shutdown(Outcome.Good);
					}
					else
					{
						_keyPollingMonitor.Denied();
					}
				}
				else
				{
					_keyPollingMonitor.Reset();
				}
			}
			_trialWelcomeTracker?.EndState(NeverTranslateClass.NeverTranslate("KeyFound"));
			// Releases a postponed OnSignedIn, if one is waiting, whichever branch ran above.
			_expiredTrialResolvedEvent?.Set();
		}

		void KeyNotFound(License invalidKey)
		{
			// The not-found message is shown only when the user explicitly asked for a key;
			// otherwise the poll is simply marked as denied.
			if (_profile.License.RetrieveKeyPending)
			{
				_keyPollingMonitor.Reset();
				bool userWantsSignIn = ShowKeyNotFoundMessage(invalidKey);
				// An expired trial, or a user who chooses to sign in, moves the identity window to
				// the trial-expired view. This branch returns without setting the expired-trial
				// event.
				if (TrialExpired() || userWantsSignIn)
				{
					if (_identityWindow.HasWindow)
					{
						(_identityWindow.Window.ViewModel as IdentityViewModel).CurrentViewState = IdentityViewModel.ViewState.TrialExpired;
					}
					else
					{
						var vm = GetSignInViewModel();
						vm.CurrentViewState = IdentityViewModel.ViewState.TrialExpired;
						ShowIdentityWindow(vm);
					}
					_trialWelcomeTracker?.EndState(NeverTranslateClass.NeverTranslate("KeyNotFound"));
					return;
				}
			}
			else
			{
				_keyPollingMonitor.Denied();
			}

			_trialWelcomeTracker?.EndState(NeverTranslateClass.NeverTranslate("KeyNotFound"));
			_expiredTrialResolvedEvent?.Set();
		}

		string LetUserChooseKey(IReadOnlyCollection<License> licenses)
		{
			if (!licenses.Any())
			{
				return string.Empty;
			}

			var vm = new ItemSelectionViewModel();
			vm.ProductVm.Copy(_product);
			// The dialog title is KeysFoundLabel formatted with the product name, and each key is
			// listed with the product icon.
			vm.Title = string.Format(CultureInfo.CurrentCulture, KeysFoundLabel, vm.ProductVm.ProductName);

			foreach (var license in licenses)
			{
				vm.Items.Add(new Item { Name = license.Key, Logo = _product.Icon });
			}

			this._selectionWindow.Window.ViewModel = vm;
			string itemFound = this._selectionWindow.Window.ShowModal() ? this._selectionWindow.Window.SelectedItem : string.Empty;
			this._selectionWindow.Shutdown(Outcome.Good);

			return itemFound;
		}

		async Task RetrieveSurveyDataAsync()
		{
			// Skipped when the product wants no surveys. On failure an empty Survey replaces any
			// earlier one, so later reads never find null here.
			if (_product.SurveysWanted.Count == 0)
			{
				return;
			}

			Log.Verbose(NeverTranslateClass.NeverTranslate("Retrieve survey data"));

			_trialWelcomeTracker?.AddState(NeverTranslateClass.NeverTranslate("GetSurveyAsync"));
			try
			{
				_profile.Survey = await _server.GetSurveyAsync(_product, _profile);
				InvokeOnMainThread(() =>
				{
					_accountListener?.OnSurveysReceived();
				});
			}
			catch (AggregateException ex)
			{
				_profile.Survey = new Survey();
				HandleAggregateException(ex);
			}
			catch (Exception ex)
			{
				_profile.Survey = new Survey();
				HandleException(ex);
			}
			_trialWelcomeTracker?.EndState(NeverTranslateClass.NeverTranslate("GetSurveyAsync"));
		}

		async Task RetrieveUserDataAsync()
		{
			Log.Verbose(NeverTranslateClass.NeverTranslate("Retrieve user profile data"));

			_trialWelcomeTracker?.AddState(NeverTranslateClass.NeverTranslate("GetUserAsync"));
			try
			{
				User user = await _server.GetUserAsync(_profile);
				// A missing or incomplete user is handled as a canceled sign-in rather than an
				// error, so the token is kept.
				if ((user == null) || user.Incomplete())
				{
					InvokeOnMainThread(() =>
					{
						OnUnsuccessfulSignIn();
					});
				}
				else
				{
					InvokeOnMainThread(() =>
					{
						OnUserDataRetrieved(user);
					});
				}
			}
			catch (AggregateException ex) // could happen with fire-and-forget exceptions
			{
				InvokeOnMainThread(() =>
				{
					OnUnsuccessfulSignIn(HandleAggregateException(ex));
				});
			}
			catch (Exception ex)
			{
				InvokeOnMainThread(() =>
				{
					OnUnsuccessfulSignIn(HandleException(ex));
				});
			}
			_trialWelcomeTracker?.EndState(NeverTranslateClass.NeverTranslate("GetUserAsync"));
		}

		void OnUserDataRetrieved(User user)
		{
			Log.Verbose(NeverTranslateClass.NeverTranslate("User data retrieved"));
			_profile.User = user;
			OnSuccessfulSignIn();
		}

		void OnSuccessfulSignIn()
		{
			Log.Verbose(NeverTranslateClass.NeverTranslate("Successful sign-in"));
			UpdateSignInControl();

			// While an expired-trial wait is pending, OnSignedIn is left to
			// PostponeOnSuccessfulSignIn.
			if (!PostponingOnSuccessfulSignIn())
			{
				_accountListener?.OnSignedIn();
			}

			if (_identityWindow.HasWindow)
			{
				var vm = _identityWindow.Window.ViewModel as IdentityViewModel;
				vm.SignedIn = true;
				// The identity view model decides whether a successful sign-in should close its
				// window.
				if (vm.ShouldShutdownOnSuccessfulSignIn())
				{
					_identityWindow.Shutdown(Outcome.Good);
				}
			}
		}

		void OnUnsuccessfulSignIn()
		{
			// Cancel path: clears the key request and notifies the listener, but keeps the token
			// and any open identity window.
			Log.Warning(NeverTranslateClass.NeverTranslate("Sign-in canceled"));
			_profile.License.RetrieveKeyPending = false;
			_accountListener?.OnSignInCanceled();
			UpdateSignInControl();
		}

		void OnUnsuccessfulSignIn(string message)
		{
			// Error path: also closes the identity window with Error and revokes the token before
			// the control is refreshed.
			Log.Warning(NeverTranslateClass.NeverTranslate(string.Format("Unsuccessful sign-in: {0}", message)));
			_profile.License.RetrieveKeyPending = false;
			_identityWindow.Shutdown(Outcome.Error);
			_accountListener?.OnSignInError(message);
			_profile.Token.Revoke();
			UpdateSignInControl();
		}

		bool OnSuccessfulKeyEntry(string key)
		{
			// The literal key "reset" is the trial-reset entry and is not handled as a key.
			// Lowercasing makes the check case-insensitive.
			if (key.ToLower(CultureInfo.InvariantCulture) == "reset") // special trial reset
			{
				return false;
			}

			var viewWnd = _identityWindow.Window.ViewModel as IdentityViewModel;
			viewWnd.OriginalKey = _profile.License.Key;
			UpdateSignInControl();

			// The registration view stays open after a key is entered; any other view closes.
			if (viewWnd.CurrentViewState != IdentityViewModel.ViewState.KeyRegistration)
			{
				_identityWindow.Shutdown(Outcome.Good);
			}
			return true;
		}

		bool TrialExpired()
		{
			// Example: an unregistered user with 0 days left is expired. A registered user is
			// never expired, whatever the days.
			return ((!_profile.IsRegistered) && _profile.TrialDaysLeft <= 0);
		}

		void PostponeOnSuccessfulSignIn()
		{
			Task.Run(() =>
			{
				// The event is created on the pool thread, so PostponingOnSuccessfulSignIn,
				// KeyFound and KeyNotFound see it only once this task is running.
				_expiredTrialResolvedEvent = new AutoResetEvent(initialState: false);
				_expiredTrialResolvedEvent.WaitOne();
				if (_profile.IsSignedIn && (!TrialExpired())) // Kicked-out user should not see successful login events
				{
					_accountListener?.OnSignedIn();
				}

				// Clearing the static field ends the postponement, so later successful sign-ins
				// notify the listener directly.
				_expiredTrialResolvedEvent = null;
			});
		}

		static bool PostponingOnSuccessfulSignIn()
		{
			return (_expiredTrialResolvedEvent != null);
		}

		void InvokeOnMainThread(Action action)
		{
			// Runs inline on the UI thread. Elsewhere it prefers the identity window's own
			// marshalling, then the control's dispatcher, then the application's, and runs inline
			// when none exists. The dispatcher branches queue the action and return before it
			// runs.
			if (Thread.CurrentThread.ManagedThreadId == _mainThread.ManagedThreadId)
			{
				action.Invoke();
			}
			else if (_identityWindow.HasWindow)
			{
				_identityWindow.Window.InvokeOnMainThread(action);
			}
			else if (_signInControl != null)
			{
				_signInControl.Dispatcher.BeginInvoke(action);
			}
			else if (Application.Current != null && Application.Current.Dispatcher != null)
			{
				Application.Current.Dispatcher.BeginInvoke(action);
			}
			else
			{
				action.Invoke();
			}
		}

		public bool ShowKeyNotFoundMessage(License invalidKey)
		{
			// When an earlier-version key was found, the generic text is replaced by
			// FoundPrevVersionKey, formatted with the product name, that key's version and the
			// upgrade and previous-version links from _provider.
			string message = CouldNotFindKeyMessage;
			if (invalidKey != null)
			{
				message = null; // prefer special "prev version key found" message below when a prev version key is found in cloud account
			}

			var vm = new BrandedMessageViewModel { Title = CouldNotFindKeyTitle, Message = message };
			vm.ProductVm.Copy(_product);

			if (message == null)
			{
				// Special "prev version key found" message because we want a user-hyperlink
				vm.Message = string.Format(
					CultureInfo.CurrentCulture,
					FoundPrevVersionKey,
					_product.Name,
					(invalidKey == null) ? NeverTranslateClass.NeverTranslate("{unknown version}") : invalidKey.ProductVersion,
					_provider.GetUpgradeCenterLink(),
					_provider.GetPreviousVersionDownloadLink());
			}

			_messageWindow.Window.ViewModel = vm;

			// Returns the modal result, which KeyNotFound treats as the user wanting to sign in.
			return _messageWindow.Window.ShowModal();
		}

		public void SetServerEnvironment(AccountController.ServerEnum server)
		{
			// Switching servers signs out first (without the browser), so the existing sign-in
			// does not carry over to the new server.
			if (server != Settings.Server)
			{
				SignOut(false);
			}

			Settings.Server = server;
		}

		void UpdateIdentityWindow()
		{
			if (_identityWindow.HasWindow)
			{
				InvokeOnMainThread(() =>
				{
					// The second argument is true when no trial days remain.
					_identityWindow.Window.Update(_profile.IsSignedIn, _profile.TrialDaysLeft <= 0, _profile.User.DisplayName, _profile.User.EmailAddress, _profile.User.ProfilePictureUrl);
				});
			}
		}

		void UpdateSignInControl()
		{
			InvokeOnMainThread(() =>
			{
				_signInControl?.Update(_profile.IsSignedIn, _profile.User.DisplayName, _profile.User.EmailAddress, _profile.User.ProfilePictureUrl);
				_signInControl?.SetRegisteredUser(_profile.IsRegistered);
			});
		}

		static string HandleAggregateException(AggregateException aggregateEx)
		{
			if (aggregateEx == null)
				return string.Empty;

			string message = string.Empty;
			// Each inner exception is logged and marked as handled; only the last one's message is
			// returned.
			aggregateEx.Handle((ex) =>
			{
				message = HandleException(ex);
				return true;
			});
			return message;
		}

		static string HandleException(Exception ex)
		{
			if (ex == null)
				return string.Empty;

			Log.Exception(ex);
			// The text holds the outer message and, when present, the first inner exception's
			// message on a new line.
			var sb = NeverTranslateClass.NeverTranslate(string.Format("Exception thrown: {0}{1}", Environment.NewLine, ex.Message));
			if (ex.InnerException != null)
				sb += (Environment.NewLine + ex.InnerException.Message);
			return sb;
		}

		#region IContentProvider

		public IContent GetContent(ContentType contentType)
		{
			// Copies the client provider's content when one exists, and always sets the
			// single-user flag from the license.
			var content = new ContentViewModel();

			if (_provider != null)
			{
				Identity.Product.UI.Helpers.CopyFrom(content, _provider.GetContent(contentType));
			}

			content.SingleUserKey = (_profile.License.KeyType == License.KeyTypeEnum.SingleUser);

			return content;
		}

		public Uri GetHelpLink(AssistanceType linkType)
		{
			// Without a content provider, this and the other link methods fall back to a fixed
			// default address.
			if (_provider != null)
			{
				return _provider.GetHelpLink(linkType);
			}

			return new Uri(NeverTranslateClass.NeverTranslate("http://www.obsadex.com"));
		}

		public Uri GetSignInLink(bool isTrial)
		{
			if (_provider != null)
			{
				return _provider.GetSignInLink(isTrial);
			}

			// Without a provider, the sign-in URI comes from the server currently chosen in
			// Settings.
			return ServerUri.Signin.Instance.GetServerUriFromSettings();
		}

		public Uri GetSignOutLink()
		{
			// Only the browser provider uses a sign-out page; the provider's link wins over the
			// Settings default.
			if (Settings.AuthServiceProvider == AccountController.AuthServiceProvider.Auth0)
			{
				if (_provider != null)
				{
					return _provider.GetSignOutLink();
				}

				return ServerUri.Signout.Instance.GetServerUriFromSettings();
			}
			return new Uri(string.Empty);
		}

		public Uri GetRedirectLink()
		{
			// Null when no provider exists; SignInAsync and SignOutOfAccount both allow for that.
			return _provider?.GetRedirectLink();
		}

		public Uri GetSignOutRedirectLink()
		{
			return _provider?.GetSignOutRedirectLink();
		}

		public Uri GetUpgradeCenterLink()
		{
			if (_provider != null)
			{
				return _provider.GetUpgradeCenterLink();
			}

			return new Uri(NeverTranslateClass.NeverTranslate("http://www.obsadex.com"));
		}

		public Uri GetPreviousVersionDownloadLink()
		{
			if (_provider != null)
			{
				return _provider.GetPreviousVersionDownloadLink();
			}

			return new Uri(NeverTranslateClass.NeverTranslate("http://www.obsadex.com"));
		}

		#endregion

		#region IProductAction

		public void SignInToAccountAsync()
		{
			SignInAsync(true);
		}

		public void SignInToRetrieveKey()
		{
			// Re-enables polling and requests the non-trial link. The pending flag is set after
			// SignInAsync has started the sign-in.
			_profile.KeyPollingDisabled = false;

			SignInAsync(false);
			_profile.License.RetrieveKeyPending = true;
		}

		public bool SignOutOfAccount(bool signOutOfBrowser)
		{
			// The local sign-out and its notifications always happen, and the method always
			// returns true.
			_profile.OnSignOut();
			UpdateIdentityWindow();
			UpdateSignInControl();
			_accountListener?.OnSignedOut();

			// The browser session is cleared only on request and only for the browser provider, by
			// opening its sign-out page with the client id and, when available, a returnTo
			// redirect.
			if (signOutOfBrowser && Settings.AuthServiceProvider == AccountController.AuthServiceProvider.Auth0)
			{
				// Signout of web browser cookies
				var signOutUrlBuilder = new UriBuilder(this.GetSignOutLink());
				var redirectUri = GetSignOutRedirectLink();
				var queryStringParameters = HttpUtility.ParseQueryString(signOutUrlBuilder.Query);
				queryStringParameters[NeverTranslateClass.NeverTranslate("client_id")] = _product.Credentials.ClientIdentifier;
				if (redirectUri != null)
				{
					queryStringParameters[NeverTranslateClass.NeverTranslate("returnTo")] = redirectUri.ToString();
				}
				signOutUrlBuilder.Query = queryStringParameters.ToString();

				if (!string.IsNullOrEmpty(signOutUrlBuilder.Uri.AbsolutePath))
				{
					_browser.OpenNewWindow(signOutUrlBuilder.Uri);
				}
			}

			return true;
		}

		#endregion

		#region IUnlocker

		public async Task<bool> UnlockProductFromKeyAsync(string key)
		{
			Log.Info(HelpersImpl.MaskedKey(key));

			// The client unlock runs on a pool thread. On failure, a license with a product
			// version other than empty or 0.0.0 brings up the KeyEnteredForPrevVersion message,
			// and the license is then cleared.
			if (await Task.Run(() => _unlocker.UnlockThreadSafe(key, UnlockContext.UserSupplied)) == false)
			{
				if (!String.IsNullOrEmpty(_profile.License.ProductVersion) && _profile.License.ProductVersion != NeverTranslateClass.NeverTranslate("0.0.0"))
				{
					var vm = new BrandedMessageViewModel { Title = CouldNotFindKeyTitle };
					vm.ProductVm.Copy(_product);

					vm.Message = string.Format(
						CultureInfo.CurrentCulture,
						KeyEnteredForPrevVersion,
						_product.Name,
						_profile.License.ProductVersion,
						_provider.GetUpgradeCenterLink(),
						_provider.GetPreviousVersionDownloadLink());
					_messageWindow.Window.ViewModel = vm;
					_messageWindow.Window.ShowModal();
					_profile.License.Clear();
				}
				return false;
			}

			// On success, the identity window's trial display is refreshed before key-entry
			// handling closes or keeps the window.
			_identityWindow.Window?.UpdateTrial(_profile.TrialLength, _profile.TrialDaysLeft, _profile.TrialIsExtended, _profile.TrialDaysLeft <= 0);
			return OnSuccessfulKeyEntry(key);
		}

		public void UnlockProductRequest(IdentityViewModel pvm)
		{
			(pvm ?? GetSignInViewModel()).CurrentViewState = IdentityViewModel.ViewState.KeyUnlock;
		}

		public bool UnlockThreadSafe(string key, UnlockContext unlockContext)
		{
			return false;
		}

		#endregion

		#region ITrialManager

		public bool TrialReset()
		{
			Log.Info(NeverTranslateClass.NeverTranslate(string.Format("User has entered special trial reset \"{0}\"", "reset")));
			// Refreshes the trial display only when the client's reset succeeds.
			if (_trialManager.TrialReset())
			{
				_identityWindow.Window?.UpdateTrial(_profile.TrialLength, _profile.TrialDaysLeft, _profile.TrialIsExtended, _profile.TrialDaysLeft <= 0);
				return true;
			}

			return false;
		}

		public bool ExtendTrial() // Trial extension
		{
			if (_trialManager == null || !_trialManager.ExtendTrial())
			{
				return false;
			}

			// A successful extension refreshes the identity window and then closes it with Good.
			UpdateIdentityWindow();
			_identityWindow.Shutdown(Outcome.Good);
			return true;
		}

		public void OnTrialWelcomeComplete() { }

		#endregion

		#region IUserAction

		public void Purchase()
		{
			// Do not remove control for Account Control for Camtasia.NET
			if (!_product.Name.Contains(NeverTranslateClass.NeverTranslate("Camtasia")))
			{
				// Fix for TFS 24747:  Timing issue causing user state to be set to Lockout
				// Hide Account window if visible and shutdown identity window
				// This ensures any state progression has completed and come to a single finale
				if (_profile.IsSignedIn || _profile.TrialDaysLeft <= 0)
				{
					HideWindow(AccountController.WindowEnum.Account);
					_identityWindow.Shutdown(Outcome.Error);
				}
			}

			// Key polling is re-enabled before the client's purchase action runs.
			_profile.KeyPollingDisabled = false;

			_userAction?.Purchase();
		}

		public void ShowMyAccount()
		{
			// Each of these forwards to the client's user action and does nothing when none is
			// stored.
			_userAction?.ShowMyAccount();
		}

		public void Subscribe()
		{
			_userAction?.Subscribe();
		}

		public void ContactUs()
		{
			_userAction?.ContactUs();
		}

		public void LostKey()
		{
			_userAction?.LostKey();
		}

		public void GiveFeedback()
		{
			_userAction?.GiveFeedback();
		}

		#endregion

		#region IAuthorizationCallback

		public void SignInCompleted(String authorizationCode)
		{
			// Starts the async completion without awaiting it, so the caller returns before the
			// token exchange ends.
			SignInCompletedAsync(authorizationCode);
		}

		public async Task SignInCompletedAsync(String authorizationCode)
		{
			InvokeOnMainThread(() =>
			{
				// Show a Waiting Indicator in the sign in control
				_signInControl?.BeginUpdate();
				_accountListener?.OnSignInAuthenticated();
			});
			// The code verifier is sent only for the browser provider; the loopback flow sends
			// null.
			string codeVerifier = Settings.AuthServiceProvider == AccountController.AuthServiceProvider.Auth0 ? _pkceGenerator.CurrentCodeVerifier : null;
			await RetrieveAccessTokenAsync(authorizationCode, _redirectUri, codeVerifier);
			// Ends the IdentitySignIn state added by SignInAsync, after the token, user, survey
			// and key steps have run.
			_trialWelcomeTracker?.EndState(NeverTranslateClass.NeverTranslate("IdentitySignIn"));
		}

		public void SignInFailed(Exception ex)
		{
			// The error path runs on the UI thread and revokes the token.
			InvokeOnMainThread(() =>
			{
				OnUnsuccessfulSignIn(HandleException(ex));
			});
			_trialWelcomeTracker?.EndState(NeverTranslateClass.NeverTranslate("IdentitySignIn"));
		}

		public void SignInCanceled()
		{
			// Canceling and timing out share the cancel path, which keeps the stored token.
			OnUnsuccessfulSignIn();
			_trialWelcomeTracker?.EndState(NeverTranslateClass.NeverTranslate("IdentitySignIn"));
		}

		public void SignInTimedOut()
		{
			OnUnsuccessfulSignIn();
			_trialWelcomeTracker?.EndState(NeverTranslateClass.NeverTranslate("IdentitySignIn"));
		}
		#endregion
	}
}
