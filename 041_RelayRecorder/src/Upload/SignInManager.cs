/*
 * Signs the user in through an external auth-code flow, exchanges the code for a token pair, saves
 * it through ITokenStorage and keeps an IOauth2AccessTokenProvider that later code reads through
 * GetAccessToken and GetAuthenticationInfo. StartSignInAsync is the interactive path,
 * TryRestoreSavedToken rebuilds a provider from the saved token without user interaction, and
 * SignOut clears the provider, the user details and the saved token. The constructor builds one
 * AccessTokenRequestConfig from the host chosen at startup, so every path uses the same client
 * credentials, sign endpoint and scope list. Each call updates Status, UserName and UserEmail for
 * callers to read afterwards.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using LiteRecorderCommon.SignIn;
using SnagitLite.Startup;
using TechSmith.CloudServices.Api.OAuth;
using TechSmith.ExtensibilityFramework.Plugins;

namespace RelayRecorder.Upload
{
    public class SignInManager : ISignInManager
    {
        private const string _clientId = "YOUR_CLIENT_ID";
        private const string _clientSecret = "YOUR_CLIENT_SECRET";
        private readonly IBrimeVanUploadApiFactory _apiFactory;
        private readonly IEndpointProvider _endpointProvider;
        private readonly ITokenStorage _tokenStorage;

        /// <summary>
        /// Holds the linked source only while GetAuthCodeAsync is awaited, so a second
        /// StartSignInAsync call can cancel a browser sign-in that is still waiting before it
        /// starts its own.
        /// </summary>
        private CancellationTokenSource _AuthCodeCancellationTokenSource = null;
        /// <summary>
        /// Null until a sign-in or a token restore succeeds, and null again after SignOut;
        /// StartSignInAsync skips the interactive flow while it is set, unless forceReload is true.
        /// </summary>
        private IOauth2AccessTokenProvider _accessTokenProvider = null;
        /// <summary>
        /// Built once in the constructor and has no redirect URI, unlike the config
        /// StartSignInAsync builds after the auth code comes back.
        /// </summary>
        private AccessTokenRequestConfig _serverAccessConfig;
        public event EventHandler ExternalInteractionCompleted;
        public string UserName { get; private set; }
        public string UserEmail { get; private set; } = string.Empty;
        public LiteRecorderCommon.SignIn.SignInStatus Status { get; private set; } = LiteRecorderCommon.SignIn.SignInStatus.SignedOut;


        /// <summary>
        /// Used for both the auth-code request and the token exchange, so the granted token covers
        /// every access listed here.
        /// </summary>
        private readonly string[] _scopes =
        {
            "tsc.feedback",
            "tsc.screencast.folder.read",
            "tsc.screencast.folder.write",
            "tsc.screencast.user.read",
            "tsc.screencast.mediaset.read",
            "tsc.screencast.mediaset.write",
            "tsc.screencast.mediaset.delete",
            "tsc.screencast.upload.write",
            "tsc.screencast.upload.read",
            "tsc.screencast.media.read",
            "tsc.screencast.media.delete",
            "tsc.entitlements.read",
        };

        private LiteRecorderCommon.SignIn.Host _hostType = LiteRecorderCommon.SignIn.Host.Prod;
        public SignInManager(IBrimeVanUploadApiFactory apiFactory, IEndpointProvider endpointProvider, ITokenStorage tokenStorage, IStartupParams startupParams)
        {
            _endpointProvider = endpointProvider;
            _apiFactory = apiFactory;
            _tokenStorage = tokenStorage;

            // Must be set before UpdateServerAccessConfig runs, because that method reads HostType
            // to pick the sign endpoint.
            _hostType = startupParams.Host;
            UpdateServerAccessConfig();
            
            Status = LiteRecorderCommon.SignIn.SignInStatus.SignedOut;
        }

        private void UpdateServerAccessConfig()
        {
            _serverAccessConfig = new AccessTokenRequestConfig(_clientId, _clientSecret, _endpointProvider.GetSignEndpoint(HostType), _scopes);
        }

        /// <summary>
        /// With a provider already held and forceReload false, nothing is requested and the result
        /// is SignedIn with that provider. Otherwise it waits for an auth code, exchanges it for a
        /// token, saves the token and replaces the provider. An Error status from the auth-code
        /// provider is thrown instead of returned.
        /// </summary>
        public async Task<LiteRecorderCommon.SignIn.SignInResult> StartSignInAsync(bool forceReload, CancellationToken cancellationToken)
        {
            _AuthCodeCancellationTokenSource?.Cancel();

            LiteRecorderCommon.SignIn.SignInResultStatus status = LiteRecorderCommon.SignIn.SignInResultStatus.SignedIn;
            Exception error = null;

            if (_accessTokenProvider == null || forceReload)
            {
                IAuthCodeProvider signInProvider = _apiFactory.ExternalSignInAuthTokenProvider(_serverAccessConfig);

                AuthCodeProviderExecutionResult signInResult;
                // The linked source lets either the caller's token or a later StartSignInAsync
                // call cancel the wait; the field is cleared before the using block disposes the
                // source.
                using (var source = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
                {
                    _AuthCodeCancellationTokenSource = source;
                    signInResult = await signInProvider.GetAuthCodeAsync(_AuthCodeCancellationTokenSource.Token);
                    _AuthCodeCancellationTokenSource = null;
                }

                // There is an edge case where the response from the server comes back after 
                // we have shutdown. This causes a null exception in the WPF form code.
                // Check to see if we have been cancelled - and if we are, ignore the response.
                if (signInResult.Status != AuthCodeProviderExecutionStatus.Cancelled)
                {
                    ExternalInteractionCompleted?.Invoke(this, new EventArgs());
                }


                // The token that comes back from the Knowmia server will have the
                // chunk upload configuration we need, save it off, and communicate
                // that to the results.
                var accessTokenCfg = new AccessTokenRequestConfig(
                    _serverAccessConfig.ClientId,
                    _serverAccessConfig.ClientSecret,
                    _serverAccessConfig.StsBaseUrl,
                    signInResult.RedirectUri,
                    _scopes);

                if (signInResult.Status == AuthCodeProviderExecutionStatus.Success)
                {
                    var signInAccessTokenProvider = _apiFactory.AuthCodeTokenProvider(signInResult.AuthCode, accessTokenCfg);

                    // On any of the caught exceptions the status is Error and the exception is
                    // returned, nothing is saved, and _accessTokenProvider keeps its earlier
                    // value, which the result then carries.
                    try
                    {
                        var authToken = await signInAccessTokenProvider.GetAuthorizationHeadersAsync();
                        var accessToken = authToken.AccessToken;
                        UserName = accessToken.DisplayName;
                        UserEmail = accessToken.EmailAddress;
                        _tokenStorage.StoreToken(accessToken);

                        // now we have the chunk upload configuration, and the Id Token pair.
                        // Create the re-sign in provider to store.
                        var existingTokenPairProvider = _apiFactory.ExistingTokenProvider(accessTokenCfg, accessToken);
                        _accessTokenProvider = existingTokenPairProvider;
                    }
                    catch (HttpRequestException e)
                    {
                        error = e;
                        status = LiteRecorderCommon.SignIn.SignInResultStatus.Error;
                    }
                    catch (UnexpectedServerResponseException e)
                    {
                        error = e;
                        status = LiteRecorderCommon.SignIn.SignInResultStatus.Error;
                    }
                    catch (AuthenticationFailedException e)
                    {
                        error = e;
                        status = LiteRecorderCommon.SignIn.SignInResultStatus.Error;
                    }
                    catch (InvalidScopeException e)
                    {
                        error = e;
                        status = LiteRecorderCommon.SignIn.SignInResultStatus.Error;
                    }
                    catch (InvalidClientException e)
                    {
                        error = e;
                        status = LiteRecorderCommon.SignIn.SignInResultStatus.Error;
                    }
                    catch (InvalidGrantException e)
                    {
                        error = e;
                        status = LiteRecorderCommon.SignIn.SignInResultStatus.Error;
                    }
                }
                else if (signInResult.Status == AuthCodeProviderExecutionStatus.Error)
                {
                    // Throws the provider's own exception to the caller, so the Status assignment
                    // below never runs on this path.
                    throw signInResult.Error;
                }
                else if(signInResult.Status == AuthCodeProviderExecutionStatus.TimeOut)
                {
                    error = new Exception("Sign in timed out.");
                    status = LiteRecorderCommon.SignIn.SignInResultStatus.Error;
                }
                else if (signInResult.Status == AuthCodeProviderExecutionStatus.Cancelled)
                {
                    status = LiteRecorderCommon.SignIn.SignInResultStatus.Cancelled;
                }
            }
            // Only SignedIn marks the manager signed in; Error and Cancelled both set SignedOut,
            // even when forceReload was replacing an earlier sign-in.
            Status = status == SignInResultStatus.SignedIn ? LiteRecorderCommon.SignIn.SignInStatus.SignedIn : LiteRecorderCommon.SignIn.SignInStatus.SignedOut;
            return new SignInResult(status, _accessTokenProvider, error);
        }


        /// <summary>
        /// Status reads AttemptingSignIn while the header request is awaited. A successful request
        /// sets SignedIn and the user details. With no saved token, or after any of the listed
        /// exceptions, the method returns SignedOut.
        /// </summary>
        public async Task<LiteRecorderCommon.SignIn.SignInStatus> TryRestoreSavedToken()
        {
            Status = LiteRecorderCommon.SignIn.SignInStatus.SignedOut;
            var storedAccessToken = _tokenStorage.RetrieveToken();

            if (storedAccessToken != null)
            {
                Status = LiteRecorderCommon.SignIn.SignInStatus.AttemptingSignIn;
                // We are currently storing the access token. This is a miss nomer, as what is really being stored is the entire
                // ID token pair, including reset stuff.
                // Attempt to use this saved token to get.
                try
                {
                    IOauth2AccessTokenProvider provider = _apiFactory.ExistingTokenProvider(_serverAccessConfig, storedAccessToken);
                    // Requesting headers checks that the saved token pair still works before the
                    // provider is kept.
                    var authToken = await provider.GetAuthorizationHeadersAsync(); // doing this here makes the storedAccessToken old at this point)
                    var accessToken = authToken.AccessToken;
                    UserName = accessToken.DisplayName;
                    UserEmail = accessToken.EmailAddress;
                    _accessTokenProvider = provider;

                    Status = LiteRecorderCommon.SignIn.SignInStatus.SignedIn;
                }
                catch (UnexpectedServerResponseException) {}
                catch (AuthenticationFailedException) {}
                catch (InvalidScopeException) {}
                catch (InvalidClientException) {}
                catch (InvalidGrantException) {}
                catch (TaskCanceledException) {}
                catch (HttpRequestException) { }
                if (Status != LiteRecorderCommon.SignIn.SignInStatus.SignedIn)
                    Status = LiteRecorderCommon.SignIn.SignInStatus.SignedOut;
            }
            return Status;
        }


        /// <summary>
        /// Passes null to the token storage so that the saved token is replaced along with the
        /// in-memory provider and user details.
        /// </summary>
        public void SignOut()
        {
            _accessTokenProvider = null;
            UserName = null;
            UserEmail = string.Empty;

            Status = SignInStatus.SignedOut;
            _tokenStorage.StoreToken(null);
        }

        /// <summary>
        /// Blocks on the provider's header request and returns the raw access token string, or null
        /// when no provider is held.
        /// </summary>
        public string GetAccessToken() => _accessTokenProvider?.GetAuthorizationHeadersAsync()?.Result?.AccessToken?.AccessToken;

        /// <summary>
        /// The lambdas run each time they are invoked, so they read the current provider and the
        /// saved token at that moment rather than when the object is built; the second lambda
        /// always yields an empty string.
        /// </summary>
        public OAuthAuthenticationInfo GetAuthenticationInfo()
        {
            return new OAuthAuthenticationInfo(
       _clientId,
       _clientSecret,
        _endpointProvider.GetSignEndpoint(HostType),
        () => GetAccessToken(),
        () => string.Empty,
        () => _tokenStorage.RetrieveToken().RefreshToken

            );
        }
        public Host HostType => _hostType;
    }
}
