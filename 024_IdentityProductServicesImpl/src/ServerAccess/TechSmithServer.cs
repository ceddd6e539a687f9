/*
 * Wraps calls to a remote account server. It exchanges authorization codes or sign-in tokens for
 * access tokens, refreshes expired tokens stored in a UserProfile, fetches user profiles, and
 * reads and sends surveys. Each outbound call takes an HttpClient from the injected factory and an
 * access token provider built by OAuthObjectFactory from the stored OAuth2Credentials.
 * RefreshAccessTokenAsync is the shared first step for the async profile, token and survey calls;
 * when the stored token has expired, it copies the new token's fields into profile.Token, so the
 * caller's profile is changed in place. The overloaded static Convert methods map server responses
 * to model types, and the synchronous members block on .Result.
 */
using System;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;
using Identity.Product.Services.Impl.ServerAccess.Profile;
using Identity.Product.Services.Impl.ServerUri;
using Identity.Product.Services.Interfaces;
using Identity.Product.Services.Model;
using Identity.Product.UI.Interfaces;
using Identity.Product.UI.Utils;
using TechSmith.CloudServices.Api.OAuth;

namespace Identity.Product.Services.Impl.ServerAccess
{
	/// <summary>
	/// Class to wrap all calls to the TechSmith Server.
	/// </summary>
	internal sealed class TechSmithServer : IServerAccess,
		IConnection // this is a temporary hotfix for IConnection to use this class. This is a slightly uglier version of using the OAuthServerAccess to call available(). 
	{
		/// <summary>
		/// Client credentials that feed every token request config and access token provider built
		/// in this class.
		/// </summary>
		private readonly OAuth2Credentials _oauthCredentials;
		/// <summary>
		/// Used only on the PKCE path to turn the returned access token into a Token; the other
		/// paths use the static Convert.
		/// </summary>
		private readonly IJwtToModelTokenConverter _jwtConverter;
		/// <summary>
		/// A client is requested from the factory inside each operation rather than being held in a
		/// field.
		/// </summary>
		private readonly IHttpClientFactory _httpClientFactory;



		public TechSmithServer(OAuth2Credentials credentials, IJwtToModelTokenConverter jwtConverter, IHttpClientFactory httpClientFactory)
		{
			_oauthCredentials = credentials;
			this._jwtConverter = jwtConverter;
			this._httpClientFactory = httpClientFactory;
		}

		/// <summary>
		/// Check if server is available (no exception 
		/// when pinging server)
		/// </summary>
		/// <returns>
		///   <c>true</c> if available; otherwise, <c>false</c>.
		/// </returns>
		public bool Available()
		{
			// Delegates to the static Connection.Available, so the result does not depend on the
			// credentials or clients held by this instance.
			return Connection.Available();
		}

		/// <summary>
		/// Gets the token.
		/// </summary>
		/// <param name="authcode">The authcode.</param>
		/// <param name="redirectUri">The redirect URI.</param>
		/// <returns></returns>
		public async Task<Token> GetTokenAsync(string authcode, Uri redirectUri, string codeVerifier)
		{
			// A null codeVerifier selects the plain authorization-code exchange; any non-null
			// value, even an empty string, selects the PKCE exchange that sends the verifier.
			return codeVerifier == null 
				? await GetIdentityTokenAsync(authcode, redirectUri)
				: await GetAuth0TokenAsync(authcode, redirectUri, codeVerifier);
		}

		private async Task<Token> GetAuth0TokenAsync(string authcode, Uri redirectUri, string codeVerifier)
		{
			AccessTokenRequestConfig accessTokenRequestConfig
				= OAuthObjectFactory.AccessTokenRequestConfig(_oauthCredentials, redirectUri);
			var httpClient = _httpClientFactory.GetHttpClient();
			var accessTokenProvider 
				= new SimplePkceAccessTokenProvider(authcode, accessTokenRequestConfig, httpClient, codeVerifier);
			var authHeaders = await accessTokenProvider.GetAuthorizationHeadersAsync();

			// The access token is converted by the JWT converter instead of by the static Convert
			// used for the non-PKCE exchange.
			return _jwtConverter.Convert(authHeaders.AccessToken);
		}

		private async Task<Token> GetIdentityTokenAsync(string authcode, Uri redirectUri)
		{
			AccessTokenRequestConfig accessTokenRequestConfig = OAuthObjectFactory.AccessTokenRequestConfig(_oauthCredentials, redirectUri);
			var httpClient = _httpClientFactory.GetHttpClient();
			var accessTokenProvider = new SimpleAccessTokenProvider(authcode, accessTokenRequestConfig, httpClient);
			var authHeaders = await accessTokenProvider.GetAuthorizationHeadersAsync();

			return Convert(authHeaders.AccessToken);
		}

		/// <summary>
		/// Gets the token.
		/// </summary>
		/// <param name="profile">user profile</param>
		/// <returns></returns>
		public async Task<Token> GetTokenAsync(UserProfile profile)
		{
			// The refresh may overwrite profile.Token before the result is converted; if the token
			// has not expired, the stored token is converted as it is.
			var token = await RefreshAccessTokenAsync(profile);
			return await ConvertAsync(token);
		}

		/// <summary>
		/// Gets the user.
		/// </summary>
		/// <param name="profile">user profile</param>
		/// <returns></returns>
		public async Task<User> GetUserAsync(UserProfile profile)
		{
			// Refreshing first ensures the profile request carries a token that has not expired.
			var accesstoken = await RefreshAccessTokenAsync(profile);

			var httpClient = _httpClientFactory.GetHttpClient();
			var api = new TechSmith.CloudServices.Api.Apis.Profile.ProfileApi(
				OAuthObjectFactory.AccessTokenProvider(accesstoken, _oauthCredentials, httpClient), 
				MyAccount.Instance.GetServerUriFromSettings().AbsoluteUri, httpClient);
			// A null or empty profile name falls back to the library's default profile name.
			var profileName = string.IsNullOrEmpty(profile.User.ProfileName)
				? TechSmith.CloudServices.Api.Apis.Profile.UserProfile.DefaultProfileName
				: profile.User.ProfileName;

			var userProfileResponse = await api.GetProfileAsync(profile.Token.TechSmithId, profileName);

			return Convert(userProfileResponse);
		}




		/// <summary>
		/// Convert TechSmithAccessToken to a Token wrapped in a completed task.
		/// </summary>
		/// <param name="token"></param>
		/// <returns></returns>
		private static Task<Token> ConvertAsync(TechSmithAccessToken token)
		{
			// Produces an already completed task holding the converted token, so callers can await
			// it without extra asynchronous work.
			var t = new TaskCompletionSource<Token>();
			var newtoken = Convert(token);
			t.SetResult(newtoken);
			return t.Task;
		}


		/// <summary>
		/// Return an up to date access token for accessing the tech smith server.
		/// </summary>
		/// <param name="profile"></param>
		/// <returns></returns>
		private async Task<TechSmithAccessToken> RefreshAccessTokenAsync(UserProfile profile)
		{
			// Built from the token details stored on the profile.
			TechSmithAccessToken accesstoken = OAuthObjectFactory.TechSmithAccessToken(profile);

			// refresh the access token if it is expired
			if (accesstoken.IsExpired())
			{
				var httpClient = _httpClientFactory.GetHttpClient();
				var provider = OAuthObjectFactory.AccessTokenProvider(accesstoken, _oauthCredentials, httpClient);
				var authHeaders = await provider.GetAuthorizationHeadersAsync();
				var freshAccessToken = authHeaders.AccessToken;
				var details = profile.Token;
				Token tokendetails = await ConvertAsync(freshAccessToken);
				// Copies the fresh token's fields into the profile's existing Token object, so
				// later reads from the same profile see the refreshed token.
				details.MemberwiseCopy(tokendetails);

				// Returns the fresh library token directly rather than rebuilding it from the
				// updated profile.
				return freshAccessToken;
			}

			return accesstoken;
		}


		/// <summary>
		/// Get the user's survey based on the desired product survey.
		/// </summary>
		/// <param name="product">The data for the product who wants the survey.</param>
		/// <param name="profile">The user profile.</param>
		/// <returns></returns>
		public async Task<Survey> GetSurveyAsync(ProductData product, UserProfile profile)
		{

			// if product is not part of the survey program, return an empty response.
			if (product.SurveysWanted == null
			    || product.SurveysWanted.Count == 0
			    || (product.SurveysWanted.Count == 1 && string.IsNullOrWhiteSpace(product.SurveysWanted[0])))
				{
					// Returned without a server call when SurveysWanted is null, empty or holds a
					// single blank entry; for example, a list containing only " " ends here.
					return new Survey();
				}

			var accesstoken = await RefreshAccessTokenAsync(profile);

			var httpClient = _httpClientFactory.GetHttpClient();
			var provider = OAuthObjectFactory.AccessTokenProvider(accesstoken, _oauthCredentials, httpClient);
			var uri = MyAccount.Instance.GetServerUriFromSettings();
			var configuration = new ProfileApiConfiguration(provider);
			// Uses the Profile.ProfileApi built from a configuration, with BaseUrl set afterwards,
			// not the library ProfileApi used by GetUserAsync.
			var api = new Profile.ProfileApi(configuration, httpClient)
			{
				BaseUrl = uri.AbsoluteUri
			};
			// Only the first entry of SurveysWanted is requested; any further entries are ignored.
			return Convert(await api.SurveyAsync(product.SurveysWanted[0], profile.Token.TechSmithId, product.Name));
		}
		public async Task<bool> SendSurveyAsync(ProductData product, UserProfile profile, bool optUserIntoEmailMarketing)
		{
			// Returns false without a server call when the profile, its survey or the response
			// list is missing, or when the list is empty.
			if (profile?.Survey?.SurveyResponses == null || profile.Survey?.SurveyResponses?.Count == 0) return false;

			// Only a survey named "trial" is sent; any other name returns false.
			if (profile.Survey.Name != "trial") return false;

			var accesstoken = await RefreshAccessTokenAsync(profile);

			var httpClient = _httpClientFactory.GetHttpClient();
			var uri = MyAccount.Instance.GetServerUriFromSettings();
			var profileapi = new ProfileApi(new ProfileApiConfiguration(OAuthObjectFactory.AccessTokenProvider(accesstoken, _oauthCredentials, httpClient)), httpClient)
			{
				BaseUrl = uri.AbsoluteUri,
			};

			// Only the first survey response is sent. Language is the two-letter code of the
			// current UI culture, for example "en" for en-US.
			var surveyRequestModel = new TrialSurveyRequestModel
			{
				QuestionText = profile.Survey.SurveyResponses[0].QuestionText,
				AnswerText = profile.Survey.SurveyResponses[0].AnswerText,
				ClientId = product.Credentials.ClientIdentifier,
				Language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName,
				Product = product.Name,
				Platform = Platform.Windows.ToString(),
				OptUserIntoEmailMarketing = optUserIntoEmailMarketing,
			};
			// With ConfigureAwait(false), the rest of the method may resume off the caller's
			// context; true means the call finished without throwing.
			await profileapi.Survey2Async(surveyRequestModel).ConfigureAwait(false);
			return true;
		}

		/// <summary>
		/// Supplies the platform string "Windows" through ToString for the survey request.
		/// </summary>
		private enum Platform
		{
			Windows
		}

		private static Survey Convert(SurveyControllerResponseModel surveyResponses)
		{
			// The server's SurveyId becomes the Name, and each question and answer pair is copied
			// in server order.
			var survey = new Survey {Name = surveyResponses.SurveyId};
			foreach (var surveyResponse in surveyResponses.SurveyResponses)
			{
				survey.SurveyResponses.Add(new SurveyResponse
				{
					AnswerText = surveyResponse.AnswerText,
					QuestionText = surveyResponse.QuestionText
				});
			}
			return survey;
		}

		/// <summary>
		/// Gets the renewed access token.
		/// </summary>
		/// <param name="profile">user profile</param>
		public void GetAccessToken(UserProfile profile)
		{
			// Synchronous counterpart of RefreshAccessTokenAsync. A client is taken from the
			// factory even when the token has not expired and no request is made.
			TechSmithAccessToken accesstoken = OAuthObjectFactory.TechSmithAccessToken(profile);
			var httpClient = _httpClientFactory.GetHttpClient();

			// refresh the access token if it is expired
			if (accesstoken.IsExpired())
			{

				var provider = OAuthObjectFactory.AccessTokenProvider(accesstoken, _oauthCredentials, httpClient);
				// Blocks until the refresh completes; a failure surfaces as an AggregateException.
				var headers = provider.GetAuthorizationHeadersAsync().Result;
				// Overwrites the profile's Token in place with the converted fresh token, as the
				// async refresh does.
				profile.Token.MemberwiseCopy(Convert(headers.AccessToken));
			}
		}

		public Token GetFullAccessTokenFromSignInToken(string signInToken)
		{
			// The redirect URI is null because this exchange presents a sign-in token rather than
			// an authorization code.
			var accessTokenRequestConfig = OAuthObjectFactory.AccessTokenRequestConfig(_oauthCredentials, null);
			var httpClient = _httpClientFactory.GetHttpClient();
			// Blocks on .Result, so a failed exchange surfaces as an AggregateException.
			var authHeaders =
				new SignInTokenCredentialTokenProvider(signInToken, accessTokenRequestConfig, httpClient)
					.GetAuthorizationHeadersAsync().Result;
			return Convert(authHeaders.AccessToken);
		}

		public string GetSignInToken(UserProfile profile)
		{
			var httpClient = _httpClientFactory.GetHttpClient();
			IOauth2AccessTokenProvider accessTokenProvider;

			// The display name is compared with the value returned by NeverTranslate for the given
			// key; a match switches to a client-credential provider scoped to the stored
			// TechSmithId.
			if (profile.User.DisplayName ==
						NeverTranslateNS.NeverTranslateClass.NeverTranslate("identity.common.testuser"))
			{
				// App 'force-prompt' to log back into Identity from sign-in-token API when you click the login
				// Hotline Test button and your TrialComplete window is open
				accessTokenProvider = new ClientCredentialAccessTokenProvider(
					OAuthObjectFactory.AccessTokenRequestConfig(_oauthCredentials, null), httpClient, profile.Token.TechSmithId);
			}
			else
			{
				// The stored token is passed as it is, with no expiry check in this method.
				accessTokenProvider = OAuthObjectFactory.AccessTokenProvider(
					OAuthObjectFactory.TechSmithAccessToken(profile),
					_oauthCredentials,
					httpClient
				);
			}

			// The server URI comes from Signin settings rather than MyAccount; the call blocks on
			// .Result and returns only the token string.
			return new SignInTokenApi(accessTokenProvider,
				Signin.Instance.GetServerUriFromSettings().AbsoluteUri,
				httpClient
				).GetSignInTokenAsync().Result.Token;
		}

		private static User Convert(TechSmith.CloudServices.Api.Apis.Profile.UserProfile userProfile)
		{
			// Each field is read by key, and a missing key yields an empty string rather than null
			// or an exception.
			var displayName = userProfile.Data.ContainsKey(TechSmith.CloudServices.Api.Apis.Profile.UserProfile.DefaultKeys.DisplayName)
				? userProfile.Data[TechSmith.CloudServices.Api.Apis.Profile.UserProfile.DefaultKeys.DisplayName].RawValue
				: string.Empty;

			var email = userProfile.Data.ContainsKey(TechSmith.CloudServices.Api.Apis.Profile.UserProfile.DefaultKeys.Email)
				? userProfile.Data[TechSmith.CloudServices.Api.Apis.Profile.UserProfile.DefaultKeys.Email].RawValue
				: string.Empty;

			var firstName = userProfile.Data.ContainsKey(TechSmith.CloudServices.Api.Apis.Profile.UserProfile.DefaultKeys.FirstName)
				? userProfile.Data[TechSmith.CloudServices.Api.Apis.Profile.UserProfile.DefaultKeys.FirstName].RawValue
				: string.Empty;

			var lastName = userProfile.Data.ContainsKey(TechSmith.CloudServices.Api.Apis.Profile.UserProfile.DefaultKeys.LastName)
				? userProfile.Data[TechSmith.CloudServices.Api.Apis.Profile.UserProfile.DefaultKeys.LastName].RawValue
				: string.Empty;

			// The picture URL is looked up by a literal key rather than through DefaultKeys.
			var profilePictureUrl = userProfile.Data.ContainsKey("profileImageUrl")
				? userProfile.Data["profileImageUrl"].RawValue
				: string.Empty;

			return new User
			{
				DisplayName = displayName,
				EmailAddress = email,
				FirstName = firstName,
				LastName = lastName,
				ProfileName = userProfile.ProfileName,
				ProfilePictureUrl = profilePictureUrl,
			};
		}

		/// <summary>
		/// Converts TechSmiths server token into our Token.
		/// </summary>
		/// <param name="token">The token.</param>
		private static Token Convert(TechSmithAccessToken token)
		{
			// A null token maps to a default Token, so callers always receive a non-null Token.
			if (token == null)
			{
				return new Token();
			}
			bool isActivated;
			// IsActivated arrives as a string; "true" or "True" parse to true, and anything else,
			// including null, leaves it false.
			bool.TryParse(token.IsActivated, out isActivated);

			// The library's TechsmithId maps onto the model's TechSmithId; the other fields are
			// copied one to one.
			return new Token
			{
				AccessToken = token.AccessToken,
				RefreshToken = token.RefreshToken,
				CreationTime = token.CreationTime,
				ExpiresIn = token.ExpiresIn,
				Scope = token.Scope,
				TokenType = token.TokenType,
				TechSmithId = token.TechsmithId,
				IsActivated = isActivated,
			};
		}

	}
}
