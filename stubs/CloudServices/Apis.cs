// Stand-in for TechSmith.CloudServices.Api.Apis (ApiConfig), .Apis.Activation (the licence keys of an account)
// and .Apis.Profile (the user's profile data), as 024 calls them, on the in-memory CloudServer.
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using TechSmith.CloudServices.Api.OAuth;

namespace TechSmith.CloudServices.Api.Apis
{
    public class ApiConfig
    {
        public ApiConfig(string baseUrl) { BaseUrl = baseUrl; }
        public string BaseUrl { get; }
    }
}

namespace TechSmith.CloudServices.Api.Apis.Activation
{
    public enum LicenseType { Unknown, Single, Multi, Site, Trial }

    public class KeyItem
    {
        public LicenseType LicenseType { get; set; }
        public string Product { get; set; }
        public string Version { get; set; }
        public bool IsCounterfeitKey { get; set; }
    }

    public class UserKey
    {
        public string Key { get; set; }
        public KeyItem KeyItem { get; set; } = new KeyItem { Product = string.Empty };
    }

    public class UserKeys : List<UserKey>
    {
        public UserKeys(IEnumerable<UserKey> keys) : base(keys) { }
    }

    public class ActivationKeyApi
    {
        readonly IOauth2AccessTokenProvider _provider;

        /// <summary>
        /// The config and HTTP client are ignored. Every call is answered by the in-memory
        /// CloudServer, checked against the caller's access token, instead of going to a server
        /// over the network.
        /// </summary>
        public ActivationKeyApi(IOauth2AccessTokenProvider provider, ApiConfig config, HttpClient httpClient) { _provider = provider; }

        async Task<CloudAccount> Owner(string techSmithId)
        {
            var account = CloudServer.Authorize((await _provider.GetAuthorizationHeadersAsync()).AccessToken);
            if (account.TechSmithId != techSmithId) throw new AuthenticationFailedException("not the account's owner");
            return account;
        }

        public async Task<UserKeys> GetKeysAsync(string techSmithId)
        {
            var account = await Owner(techSmithId);
            lock (account.Keys) return new UserKeys(account.Keys);
        }

        public async Task AddKeyAsync(string techSmithId, string key)
        {
            var account = await Owner(techSmithId);
            lock (account.Keys)
                if (!account.Keys.Any(k => k.Key == key)) account.Keys.Add(new UserKey { Key = key });
        }

        public async Task DeleteKeyAsync(string techSmithId, string key)
        {
            var account = await Owner(techSmithId);
            lock (account.Keys) account.Keys.RemoveAll(k => k.Key == key);
        }
    }
}

namespace TechSmith.CloudServices.Api.Apis.Profile
{
    public class ProfileValue
    {
        public string RawValue { get; set; }
    }

    public class UserProfile
    {
        public const string DefaultProfileName = "default";

        public static class DefaultKeys
        {
            public const string DisplayName = "displayName", Email = "email", FirstName = "firstName", LastName = "lastName";
        }

        public string ProfileName { get; set; }
        public Dictionary<string, ProfileValue> Data { get; } = new Dictionary<string, ProfileValue>();
    }

    public class ProfileApi
    {
        readonly IOauth2AccessTokenProvider _provider;

        /// <summary>
        /// The base URL and HTTP client are ignored. Whatever profile name is asked for, the same
        /// four values come back from the account, with the name only echoed into ProfileName.
        /// </summary>
        public ProfileApi(IOauth2AccessTokenProvider provider, string baseUrl, HttpClient httpClient) { _provider = provider; }

        public async Task<UserProfile> GetProfileAsync(string techSmithId, string profileName)
        {
            var a = CloudServer.Authorize((await _provider.GetAuthorizationHeadersAsync()).AccessToken);
            if (a.TechSmithId != techSmithId) throw new AuthenticationFailedException("not the profile's owner");
            var p = new UserProfile { ProfileName = profileName };
            p.Data[UserProfile.DefaultKeys.DisplayName] = new ProfileValue { RawValue = a.DisplayName };
            p.Data[UserProfile.DefaultKeys.Email] = new ProfileValue { RawValue = a.Email };
            p.Data[UserProfile.DefaultKeys.FirstName] = new ProfileValue { RawValue = a.FirstName };
            p.Data[UserProfile.DefaultKeys.LastName] = new ProfileValue { RawValue = a.LastName };
            return p;
        }
    }
}

namespace TechSmith.CloudServices.Api.Apis.Presentation
{
    // The media API client 041's factory builds; 041 calls none of its members.
    public interface IMediaApi { }

    public class MediaApi : IMediaApi
    {
        public MediaApi(IOauth2AccessTokenProvider tokenProvider, ApiConfig config, HttpClient httpClient) { }
    }
}

namespace TechSmith.CloudServices.Api.Apis.Upload
{
    // The storage API client 041's factory builds; 041 calls none of its members.
    public interface ITechSmithStorageApi { }

    public class TechSmithStorageApi : ITechSmithStorageApi
    {
        public TechSmithStorageApi(IOauth2AccessTokenProvider tokenProvider, string baseUrl, HttpClient httpClient) { }
    }
}

namespace TechSmith.CloudServices.Api.Clients.Upload
{
    // The storage client 041's factory builds; 041 calls none of its members.
    public interface IStorageClient { }

    public class StorageClient : IStorageClient
    {
        public StorageClient(HttpClient httpClient, IOauth2AccessTokenProvider tokenProvider, string baseUrl) { }
    }
}
