/*
 * Keeps the signed-in user's license keys in step with the activation service for one product.
 * Init stores the product data, user profile and HTTP client factory, and all three public
 * operations read them, so Init must run first. Each operation builds a token provider from the
 * profile's stored token and the product credentials, points an ActivationKeyApi at the activation
 * server chosen in settings, and then lists, adds or deletes keys. Listed keys are mapped to
 * License objects and kept only when their product id matches the profile's current license.
 * Failures are logged and not rethrown, so callers see an empty list or an unchanged profile
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Identity.Product.Services.Impl.ServerUri;
using Identity.Product.Services.Interfaces;
using Identity.Product.Services.Model;
using Identity.Product.UI.Utils;
using TechSmith.CloudServices.Api.Apis;
using TechSmith.CloudServices.Api.Apis.Activation;
using TechSmith.Logging;
using NeverTranslateNS;

namespace Identity.Product.Services.Impl.KeyConveyor
{
    internal class ActivationKeyConveyor : IKeyConveyor
    {
        /// <summary>
        /// Both maps start null and are built on first use by the ProductIdMapping and
        /// LicenseTypeMapping properties below.
        /// </summary>
        private Dictionary<string, int> _productIdMapping;
        private Dictionary<LicenseType, License.KeyTypeEnum> _licenseTypeMapping;

        private ProductData _productData;
        private UserProfile _profile;
        private IHttpClientFactory _httpClientFactory;

        /// <summary>
        /// Only stores the references and does no checks, so a null argument shows up later as an
        /// exception inside an operation.
        /// </summary>
        public void Init(ProductData product, UserProfile profile, IHttpClientFactory httpClientFactory)
        {
            _productData = product;
            _profile = profile;
            _httpClientFactory = httpClientFactory;
        }

        public async Task<List<License>> RetrieveKeysAsync()
        {
            Log.Info(NeverTranslateClass.NeverTranslate("RetrieveKeyAsync"));
            var retrievedLicenses = new List<License>();

            // A signed-out profile returns the empty list at once, without any network call.
            if (!_profile.IsSignedIn)
            {
                Log.Info(NeverTranslateClass.NeverTranslate($"Not retrieving: not signed in ({_profile.IsSignedIn})"));
                return retrievedLicenses;
            }

            // Stays null when the request throws, which sends the failure path to the early empty
            // return below.
            UserKeys resultKeys = null;

            try
            {
                // The token, client and API objects are rebuilt on every call, so each request
                // uses the profile's current token and the server currently chosen in settings.
                var tokenRepresentingPriorSignin = OAuthObjectFactory.TechSmithAccessToken(_profile);
                var httpClient = _httpClientFactory.GetHttpClient();
                var provider =
                    OAuthObjectFactory.AccessTokenProvider(tokenRepresentingPriorSignin, _productData.Credentials,
                        httpClient);
                var config = new ApiConfig(Activation.Instance.GetServerUriFromSettings().AbsoluteUri);
                var activationKeyApi = new ActivationKeyApi(provider, config, httpClient);

                resultKeys = await activationKeyApi.GetKeysAsync(_profile.Token.TechSmithId);
            }
            catch (AggregateException ex)
            {
                HandleExceptions(ex);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            // Reached both when the request failed and when the API returned null; either way the
            // caller gets an empty list.
            if (resultKeys == null)
            {
                return retrievedLicenses;
            }

            Log.Info(NeverTranslateClass.NeverTranslate($"{resultKeys.Count} keys found"));

            // Unknown product names map to id 0 and unknown license types to Evaluation. The
            // filter then keeps a key only when its id equals the profile license's ProductId; for
            // example, a key with an unmapped name gets 0 and is kept only if the profile's
            // license id is also 0.
            retrievedLicenses.AddRange(resultKeys.Select(k => new License
            {
                Key = k.Key,
                KeyType = GetLicenseType(k.KeyItem.LicenseType),
                KeySource = License.KeySourceEnum.TechSmith,
                ProductId = GetProductId(k.KeyItem.Product),
                ProductVersion = k.KeyItem.Version,
                IsCounterfeitKey = k.KeyItem.IsCounterfeitKey
            })
                .Where(PassesFilter));
            return retrievedLicenses;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public async Task SendKeyAsync()
        {
            // The key is masked before it is logged.
            Log.Info(NeverTranslateClass.NeverTranslate(
                $"SendKeyAsync: '{HelpersImpl.MaskedKey(_profile.License.Key)}'/{_profile.License.KeyType}"));

            //only send registered keys that are not multi-user
            if (_profile.License.KeyType == License.KeyTypeEnum.MultiUser || !_profile.IsRegistered)
            {
                return;
            }

            // When offline, the method returns quietly and KeyRegistered keeps its old value.
            if (!Connection.Available())
            {
                return;
            }

            try
            {
                var tokenRepresentingPriorSignin = OAuthObjectFactory.TechSmithAccessToken(_profile);
                var httpClient = _httpClientFactory.GetHttpClient();
                var provider =
                    OAuthObjectFactory.AccessTokenProvider(tokenRepresentingPriorSignin, _productData.Credentials,
                        httpClient);
                var config = new ApiConfig(Activation.Instance.GetServerUriFromSettings().AbsoluteUri);
                var activationKeyApi = new ActivationKeyApi(provider, config, httpClient);

                await activationKeyApi.AddKeyAsync(_profile.Token.TechSmithId, _profile.License.Key);
                // Set only after AddKeyAsync finishes without throwing; if the call fails, the
                // flag is left unchanged.
                _profile.License.KeyRegistered = true;
            }
            catch (AggregateException ex)
            {
                HandleExceptions(ex);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public async Task DeleteKey()
        {
            // Does nothing when the profile is not registered or has no key, so no request goes
            // out.
            if (!_profile.IsRegistered || string.IsNullOrEmpty(_profile.License.Key)) //only delete registered keys.
            {
                return;
            }

            try
            {
                var tokenRepresentingPriorSignin = OAuthObjectFactory.TechSmithAccessToken(_profile);
                var httpClient = _httpClientFactory.GetHttpClient();
                var provider =
                    OAuthObjectFactory.AccessTokenProvider(tokenRepresentingPriorSignin, _productData.Credentials,
                        httpClient);
                var config = new ApiConfig(Activation.Instance.GetServerUriFromSettings().AbsoluteUri);
                var activationKeyApi = new ActivationKeyApi(provider, config, httpClient);

                await activationKeyApi.DeleteKeyAsync(_profile.Token.TechSmithId, _profile.License.Key);
                // The local license is cleared only after the server delete succeeds; if it fails,
                // the profile keeps its key.
                _profile.License.Clear();
            }
            catch (AggregateException ex)
            {
                HandleExceptions(ex);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Name and version are logged for diagnosis, but the decision compares ProductId alone.
        /// </summary>
        private bool PassesFilter(License license)
        {
            Log.Info(NeverTranslateClass.NeverTranslate($"PassesFilter: Expected name: '{_productData.Name}', version: {_productData.Version}"));

            Log.Info(NeverTranslateClass.NeverTranslate($"Incoming product id: {license.ProductId}, version: {license.ProductVersion}"));

            return _profile.License.ProductId == license.ProductId;
        }

        /**
         * Keys from Activation are based on the product NAME. However, this conveyor
         * is a single product and its possible for the same product to have different
         * names based on version.  So, use the mapping here to resolve multiple product
         * names for the same product id.
         **/
        private Dictionary<string, int> ProductIdMapping => _productIdMapping ?? (_productIdMapping =
            new Dictionary<string, int>
            {
                [NeverTranslateClass.NeverTranslate("snagit")] = 1,
                [NeverTranslateClass.NeverTranslate("camtasiastudio")] = 8,
                [NeverTranslateClass.NeverTranslate("camtasiamac")] = 9,
                [NeverTranslateClass.NeverTranslate("screencast")] = 11
            });

        /**
         * Maps product name to product id.
         */
        private int GetProductId(string name)
        {
            // Both the check and the lookup lowercase the name with the invariant culture to match
            // the lowercase map keys; a name not in the map returns 0.
            Log.Info(NeverTranslateClass.NeverTranslate($"Product name='{name}'"));
            if (!ProductIdMapping.ContainsKey(name.ToLowerInvariant()))
            {
                return 0;
            }

            return ProductIdMapping[name.ToLowerInvariant()];
        }

        /// <summary>
        /// Only the single and multi activation types are mapped; GetLicenseType turns any other
        /// value into Evaluation.
        /// </summary>
        private Dictionary<LicenseType, License.KeyTypeEnum> LicenseTypeMapping => _licenseTypeMapping ??
                                                                                   (_licenseTypeMapping =
                                                                                       new Dictionary<LicenseType,
                                                                                           License.KeyTypeEnum>
                                                                                       {
                                                                                           [LicenseType.Single] =
                                                                                               License.KeyTypeEnum
                                                                                                   .SingleUser,
                                                                                           [LicenseType.Multi] =
                                                                                               License.KeyTypeEnum
                                                                                                   .MultiUser
                                                                                       });

        /**
         * Maps the activation license type to a key type.
         */
        private License.KeyTypeEnum GetLicenseType(LicenseType type)
        {
            Log.Info(NeverTranslateClass.NeverTranslate($"License Type='{type}'"));
            // For example, a LicenseType value other than Single or Multi fails this check and
            // returns Evaluation.
            if (!LicenseTypeMapping.ContainsKey(type))
            {
                return License.KeyTypeEnum.Evaluation;
            }

            return LicenseTypeMapping[type];
        }

        /// <summary>
        /// Logs the aggregate itself, then each inner exception after Flatten, so exceptions nested
        /// in inner aggregates are logged one by one.
        /// </summary>
        private static void HandleExceptions(AggregateException exception)
        {
            HandleException(exception);
            foreach (var innerException in exception?.Flatten()?.InnerExceptions)
            {
                HandleException(innerException);
            }
        }

        private static void HandleException(Exception exception)
        {
            // A null exception is ignored rather than logged.
            if (exception == null)
            {
                return;
            }

            Log.Exception(exception);
        }
    }
}
