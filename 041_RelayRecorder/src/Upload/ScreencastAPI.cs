/*
 * Lets callers await the Screencast service's blocking static calls by running each one on the
 * thread pool via Task.Run. The constructor installs a URL provider for the API and builds an
 * account identifier from a bearer token. Most calls then pass that identifier's IdentifyingInfo
 * to authenticate. User info is fetched once and reused, and the capture group is looked up by
 * owner and title, or created when the lookup throws.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using LiteRecorderCommon;
using LiteRecorderInterfaces;
using LiteRecorderRes;
using RelayRecorder.Upload;
using TechSmith.Net.Rest;
using TechSmith.Screencast.Api;
using TechSmith.Screencast.Net.Rest;

namespace RelayRecorder.Upload
{
	public class ScreencastAPI : IScreencastAPI
	{
		private readonly AccountIdentifier _accountIdentifier;
		/// <summary>
		/// Null until the first successful UserGetInfo call; after that it is reused and never
		/// refreshed.
		/// </summary>
		private User.UserInfo _userInfo;

		public ScreencastAPI(string accessToken, string apiUrl)
		{
			// ApiUrl is a type, so this assignment sets the provider for the whole process, and
			// the most recently constructed instance decides the address.
			ApiUrl.UrlProvider = new ScreencastUrlProvider(apiUrl);
			_accountIdentifier = new AccountIdentifier();
			_accountIdentifier.WithBearerToken(accessToken);
        }

        public async Task<User.UserInfo> UserGetInfo()
        {
            // Concurrent first calls can each reach the service, and the later result overwrites
            // the cache.
            var userInfo = _userInfo;

			if (userInfo == null)
			{
                userInfo = await Task.Run(() =>
				{
					return User.GetInfo(_accountIdentifier, _accountIdentifier.IdentifyingInfo);
                });
                _userInfo = userInfo;
			}

			return userInfo;
		}

		public async Task<string> MediaGroupGetCapture()
		{
            var userInfo = await UserGetInfo();
            // This second identifier selects the group owner by user id, while the bearer
            // identifier's IdentifyingInfo still authenticates the request.
            var userId = new AccountIdentifier();
            userId.AsUserId(userInfo.UserId);

            try
			{
                return await Task.Run(() =>
				{
					return MediaGroup.FindByUserAndTitle(Resources.CaptureGroupName, userId, _accountIdentifier.IdentifyingInfo);
				});
			}
			catch (ScreencastException)
			{
                // Any ScreencastException from the lookup leads here, so a failed search of any
                // kind creates a new group with the same title.
                return await Task.Run(() =>
				{
					return MediaGroup.Create(Resources.CaptureGroupName, Resources.CaptureGroupDescription, _accountIdentifier.IdentifyingInfo);
				});
			}
		}

		public async Task<string> MediaSetCreate(string title, string description)
		{
            return await Task.Run(() =>
			{
				return MediaSet.Create(title, description, _accountIdentifier.IdentifyingInfo);
			});
		}

		public async Task<bool> MediaGroupAddMediaSet(string mediaGroupGuid, string mediaSetGuid)
		{
            return await Task.Run(() =>
			{
				return MediaGroup.AddMediaSet(mediaGroupGuid, mediaSetGuid, _accountIdentifier.IdentifyingInfo);
			});
		}

		public async Task<int> UploadGetMaxChunkSize()
		{
            return await Task.Run(() =>
			{
				// Unlike the other calls, this one sends no account information.
				return TechSmith.Screencast.Api.Upload.GetMaxChunkSize();
			});
		}

		public async Task<string> UploadBeginUpload(long dataLength, string fileName, string mediaSetGuid)
		{
			return await Task.Run(() =>
			{
				return TechSmith.Screencast.Api.Upload.BeginUpload(dataLength, fileName, mediaSetGuid, 0, 0, _accountIdentifier.IdentifyingInfo);
			});
		}

		public async Task<int> UploadAppendData(string mediaGuid, int dataLength, long offset, Stream fileData)
		{
			return await Task.Run(() =>
			{
				return TechSmith.Screencast.Api.Upload.AppendData(mediaGuid, dataLength, offset, fileData, _accountIdentifier.IdentifyingInfo);
			});
		}

		public async Task<bool> MediaSetSetDefaultMedia(string mediaSetGuid, string mediaGuid)
		{
			return await Task.Run(() =>
			{
				return MediaSet.SetDefaultMedia(mediaSetGuid, mediaGuid, _accountIdentifier.IdentifyingInfo);
			});
		}

		public async Task<string> MediaSetSetGetUrl(string mediaSetGuid, string mediaGroupGuid)
		{
			return await Task.Run(() =>
			{
				return MediaSet.GetUrl(mediaSetGuid, mediaGroupGuid, _accountIdentifier.IdentifyingInfo);
			});
		}

		public async Task<bool> MediaSetDelete(string mediaSetGuid)
		{
			return await Task.Run(() =>
			{
				return MediaSet.Delete(mediaSetGuid, _accountIdentifier.IdentifyingInfo);
			});
		}

        public async Task<TechSmith.Screencast.Api.Upload.UploadInfo> UploadGetInfo(string mediaGuid)
        {
            return await Task.Run(() =>
            {
                return TechSmith.Screencast.Api.Upload.GetInfo(mediaGuid, _accountIdentifier.IdentifyingInfo);
            });
        }

        public async Task<MediaSet.MediaSetInfo> MediaSetGetInfoAsync(string mediaSetGuid)
        {
            return await Task.Run(() =>
			{
                return MediaSet.GetInfo(mediaSetGuid, _accountIdentifier.IdentifyingInfo);
            });
		}
    }
}
