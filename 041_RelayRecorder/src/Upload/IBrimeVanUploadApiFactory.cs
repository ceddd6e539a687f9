/*
 * Creates each collaborator the upload code works with: token providers for the different sign-in
 * routes, a file stream, media and storage APIs, the screencast API and a chunk size tracker. Each
 * method returns an interface, so callers depend only on this factory.
 */
using System.IO;
using System.Net.Http;
using LiteRecorderCommon.SignIn;
using TechSmith.CloudServices.Api;
using TechSmith.CloudServices.Api.Apis;
using TechSmith.CloudServices.Api.Apis.Presentation;
using TechSmith.CloudServices.Api.Apis.Upload;
using TechSmith.CloudServices.Api.Clients.Upload;
using TechSmith.CloudServices.Api.OAuth;

namespace RelayRecorder.Upload
{
    public interface IBrimeVanUploadApiFactory
    {
        /// <summary>
        /// Unlike the methods below, the external sign-in route yields an auth code provider rather
        /// than a token provider; AuthCodeTokenProvider is the method that takes an auth code.
        /// </summary>
        IAuthCodeProvider ExternalSignInAuthTokenProvider(AccessTokenRequestConfig config);

        IOauth2AccessTokenProvider AuthCodeTokenProvider(string authCode, AccessTokenRequestConfig config);

        IOauth2AccessTokenProvider SignInTokenProvider(string signInToken, AccessTokenRequestConfig config);

        IOauth2AccessTokenProvider ExistingTokenProvider(AccessTokenRequestConfig config, TechSmithAccessToken token);
        
        IBinaryFileStream FileStream(string filePath);

        IMediaApi MediaApi(IOauth2AccessTokenProvider tokenProvider, ApiConfig config);

        ITechSmithStorageApi StorageApi(IOauth2AccessTokenProvider tokenProvider, string baseUrl);

        /// <summary>
        /// baseUrl may be left out, in which case null is passed.
        /// </summary>
        IStorageClient StorageClient(IOauth2AccessTokenProvider tokenProvider, string baseUrl = null);

        IScreencastAPI ScreencastAPI(string accessToken, string apiUrl);

        IChunkSizeTracker ChunkSizeTracker(int maxChunkSize);
    }
}
