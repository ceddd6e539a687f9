/*
 * Creates the sign-in providers, token providers, file streams, chunk trackers and API clients
 * that uploads need. Every HTTP-based object it creates except ScreencastAPI gets the same
 * HttpClient instance, so all of them share connections. Each token provider it returns gets the
 * same 100-second timeout.
 */
using System;
using System.Net.Http;
using TechSmith.CloudServices.Api.Apis;
using TechSmith.CloudServices.Api.Apis.Presentation;
using TechSmith.CloudServices.Api.Apis.Upload;
using TechSmith.CloudServices.Api.Clients.Upload;
using TechSmith.CloudServices.Api.OAuth;

namespace RelayRecorder.Upload
{
    public class RelayUploadApiFactory : IBrimeVanUploadApiFactory
    {
        /// <summary>
        /// One client for the factory's whole lifetime; every provider and API built here reuses
        /// it, so disposing it from any one of them would break the rest.
        /// </summary>
        private HttpClient _httpClient = new HttpClient();
        /// <summary>
        /// Applied only to the three token providers; the media, storage and screencast clients are
        /// created without it.
        /// </summary>
        private TimeSpan _timeout = TimeSpan.FromSeconds(100);

        public IAuthCodeProvider ExternalSignInAuthTokenProvider(AccessTokenRequestConfig config)
        {
            // AuthCodeProvider receives only the config, not the shared HttpClient or the timeout.
            return new AuthCodeProvider(config);
        }

        public IOauth2AccessTokenProvider AuthCodeTokenProvider(string authCode, AccessTokenRequestConfig config)
        {
            var provider = new SimpleAccessTokenProvider(authCode, config, _httpClient);
            provider.Timeout = _timeout; //this is the timeout for the web client used to get access tokens, which can fail occasionally especially for large uploads on commercial ISPs
            return provider;
        }

        public IOauth2AccessTokenProvider SignInTokenProvider(string signInToken, AccessTokenRequestConfig config)
        {
            var provider = new SignInTokenCredentialTokenProvider(signInToken, config, _httpClient);
            provider.Timeout = _timeout; //this is the timeout for the web client used to get access tokens, which can fail occasionally especially for large uploads on commercial ISPs
            return provider;
        }

        public IOauth2AccessTokenProvider ExistingTokenProvider(AccessTokenRequestConfig config, TechSmithAccessToken token)
        {
            var provider = new ExistingTokenPairAccessTokenProvider(config, _httpClient, token);
            provider.Timeout = _timeout; //this is the timeout for the web client used to get access tokens, which can fail occasionally especially for large uploads on commercial ISPs
            return provider;
        }

        public IBinaryFileStream FileStream(string filePath)
        {
            return new BinaryFileStream(filePath);
        }

        public IMediaApi MediaApi(IOauth2AccessTokenProvider tokenProvider, ApiConfig config)
        {
            return new MediaApi(tokenProvider, config, _httpClient);
        }

        public ITechSmithStorageApi StorageApi(IOauth2AccessTokenProvider tokenProvider, string baseUrl)
        {
            return new TechSmithStorageApi(tokenProvider, baseUrl, _httpClient);
        }

        public IStorageClient StorageClient(IOauth2AccessTokenProvider tokenProvider, string baseUrl = null)
        {
            return new StorageClient(_httpClient, tokenProvider, baseUrl);
        }

        /// <summary>
        /// Takes a raw token string instead of a token provider, and no HttpClient.
        /// </summary>
        public IScreencastAPI ScreencastAPI(string token, string apiUrl)
        {
            return new ScreencastAPI(token, apiUrl);
        }

        /// <summary>
        /// The limit is passed straight to the tracker; the factory neither checks nor clamps it.
        /// </summary>
        public IChunkSizeTracker ChunkSizeTracker(int maxChunkSize)
        {
            return new ChunkSizeTracker(maxChunkSize);
        }
    }
}
