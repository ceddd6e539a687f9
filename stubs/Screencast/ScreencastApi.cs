// Stand-in for the Screencast API client (TechSmith.Screencast.Api, .Net.Rest, TechSmith.Net.Rest) as 041 calls
// it, on an in-memory Screencast server: users are the cloud stand-in's accounts (bearer tokens), media groups,
// media sets and chunked uploads are kept in memory. MaxBytesPerRequest plays a link that drops a request after
// that many bytes (the bytes before the drop are received, as on a real connection).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TechSmith.CloudServices.Api;

namespace TechSmith.Net.Rest
{
    /// <summary>
    /// Keeps media groups, media sets and chunked uploads in static in-memory dictionaries guarded
    /// by one lock, behind static API classes. Each call first resolves the caller from the bearer
    /// token through CloudServer.AuthorizeBearer. It fails with UnexpectedError when no API URL
    /// provider is set, and with BearerFailed when authorization throws. Most calls then check that
    /// the named set or group belongs to that caller, and an unknown GUID or another user's item
    /// gives NotFound. An upload runs BeginUpload, then AppendData at offsets that must equal the
    /// bytes already received, and GetInfo reports the progress. When MaxBytesPerRequest is set,
    /// AppendData writes only that many bytes of a chunk and then throws.
    /// </summary>
    public interface IRestApiUrlProvider
    {
        Uri ProvideUrl();
    }
}

namespace TechSmith.Screencast.Net.Rest
{
    public static class ApiUrl
    {
        public static TechSmith.Net.Rest.IRestApiUrlProvider UrlProvider { get; set; }
    }
}

namespace TechSmith.Screencast.Api
{
    public class ScreencastException : Exception
    {
        public enum ErrorCode { UnexpectedError, BearerFailed, NotFound, InvalidArgument }

        public ScreencastException(ErrorCode code, string message) : base(message) { Code = code; }
        public ErrorCode Code { get; }
    }

    public class AccountIdentifier
    {
        public string BearerToken { get; private set; }
        public string UserId { get; private set; }
        public AccountIdentifier IdentifyingInfo => this;
        public void WithBearerToken(string token) => BearerToken = token;
        public void AsUserId(string userId) => UserId = userId;
    }

    public static class ScreencastServer
    {
        internal class Group { public string Owner, Title, Description; public List<string> Sets = new List<string>(); }
        internal class Set { public string Owner, Title, Description, DefaultMedia; }
        public class Media { public string Set, FileName; public long Length; public MemoryStream Data = new MemoryStream(); }

        internal static readonly object Gate = new object();
        internal static readonly Dictionary<string, Group> Groups = new Dictionary<string, Group>();
        internal static readonly Dictionary<string, Set> Sets = new Dictionary<string, Set>();
        public static readonly Dictionary<string, Media> MediaItems = new Dictionary<string, Media>();
        public static int MaxChunkSize = 1 << 20;
        public static int? MaxBytesPerRequest;

        internal static string Caller(AccountIdentifier who)
        {
            if (TechSmith.Screencast.Net.Rest.ApiUrl.UrlProvider == null) throw new ScreencastException(ScreencastException.ErrorCode.UnexpectedError, "no API URL");
            try { return CloudServer.AuthorizeBearer(who?.BearerToken).TechSmithId; }
            catch (Exception e) { throw new ScreencastException(ScreencastException.ErrorCode.BearerFailed, e.Message); }
        }

        internal static T Owned<T>(Dictionary<string, T> items, string guid, string owner, Func<T, string> ownerOf)
        {
            if (guid == null || !items.TryGetValue(guid, out var item) || ownerOf(item) != owner)
                throw new ScreencastException(ScreencastException.ErrorCode.NotFound, "not found: " + guid);
            return item;
        }

        internal static string NewGuid() => Guid.NewGuid().ToString();
    }

    public static class User
    {
        public class UserInfo { public string UserId { get; set; } }

        public static UserInfo GetInfo(AccountIdentifier account, AccountIdentifier identifyingInfo) =>
            new UserInfo { UserId = ScreencastServer.Caller(identifyingInfo) };
    }

    public static class MediaGroup
    {
        public static string FindByUserAndTitle(string title, AccountIdentifier userId, AccountIdentifier identifyingInfo)
        {
            ScreencastServer.Caller(identifyingInfo);
            lock (ScreencastServer.Gate)
            {
                var g = ScreencastServer.Groups.FirstOrDefault(kv => kv.Value.Owner == userId.UserId && kv.Value.Title == title);
                if (g.Key == null) throw new ScreencastException(ScreencastException.ErrorCode.NotFound, "no group " + title);
                return g.Key;
            }
        }

        public static string Create(string title, string description, AccountIdentifier identifyingInfo)
        {
            var owner = ScreencastServer.Caller(identifyingInfo);
            lock (ScreencastServer.Gate)
            {
                var guid = ScreencastServer.NewGuid();
                ScreencastServer.Groups[guid] = new ScreencastServer.Group { Owner = owner, Title = title, Description = description };
                return guid;
            }
        }

        public static bool AddMediaSet(string mediaGroupGuid, string mediaSetGuid, AccountIdentifier identifyingInfo)
        {
            var owner = ScreencastServer.Caller(identifyingInfo);
            lock (ScreencastServer.Gate)
            {
                ScreencastServer.Owned(ScreencastServer.Sets, mediaSetGuid, owner, s => s.Owner);
                ScreencastServer.Owned(ScreencastServer.Groups, mediaGroupGuid, owner, g => g.Owner).Sets.Add(mediaSetGuid);
                return true;
            }
        }
    }

    public static class MediaSet
    {
        public class MediaSetInfo
        {
            public string Title { get; set; }
            public string DefaultMediaFileSize { get; set; }
        }

        public static string Create(string title, string description, AccountIdentifier identifyingInfo)
        {
            var owner = ScreencastServer.Caller(identifyingInfo);
            lock (ScreencastServer.Gate)
            {
                var guid = ScreencastServer.NewGuid();
                ScreencastServer.Sets[guid] = new ScreencastServer.Set { Owner = owner, Title = title, Description = description };
                return guid;
            }
        }

        public static bool SetDefaultMedia(string mediaSetGuid, string mediaGuid, AccountIdentifier identifyingInfo)
        {
            var owner = ScreencastServer.Caller(identifyingInfo);
            lock (ScreencastServer.Gate)
            {
                var set = ScreencastServer.Owned(ScreencastServer.Sets, mediaSetGuid, owner, s => s.Owner);
                if (!ScreencastServer.MediaItems.TryGetValue(mediaGuid ?? "", out var m) || m.Set != mediaSetGuid)
                    throw new ScreencastException(ScreencastException.ErrorCode.NotFound, "no media " + mediaGuid);
                set.DefaultMedia = mediaGuid;
                return true;
            }
        }

        public static string GetUrl(string mediaSetGuid, string mediaGroupGuid, AccountIdentifier identifyingInfo)
        {
            var owner = ScreencastServer.Caller(identifyingInfo);
            lock (ScreencastServer.Gate)
            {
                ScreencastServer.Owned(ScreencastServer.Sets, mediaSetGuid, owner, s => s.Owner);
                return new Uri(Net.Rest.ApiUrl.UrlProvider.ProvideUrl(), "/media/" + mediaGroupGuid + "/" + mediaSetGuid).AbsoluteUri;
            }
        }

        public static bool Delete(string mediaSetGuid, AccountIdentifier identifyingInfo)
        {
            var owner = ScreencastServer.Caller(identifyingInfo);
            lock (ScreencastServer.Gate)
            {
                ScreencastServer.Owned(ScreencastServer.Sets, mediaSetGuid, owner, s => s.Owner);
                ScreencastServer.Sets.Remove(mediaSetGuid);
                foreach (var g in ScreencastServer.Groups.Values) g.Sets.Remove(mediaSetGuid);
                foreach (var k in ScreencastServer.MediaItems.Where(kv => kv.Value.Set == mediaSetGuid).Select(kv => kv.Key).ToList())
                    ScreencastServer.MediaItems.Remove(k);
                return true;
            }
        }

        public static MediaSetInfo GetInfo(string mediaSetGuid, AccountIdentifier identifyingInfo)
        {
            var owner = ScreencastServer.Caller(identifyingInfo);
            lock (ScreencastServer.Gate)
            {
                var set = ScreencastServer.Owned(ScreencastServer.Sets, mediaSetGuid, owner, s => s.Owner);
                var size = set.DefaultMedia == null ? 0 : ScreencastServer.MediaItems[set.DefaultMedia].Data.Length;
                return new MediaSetInfo { Title = set.Title, DefaultMediaFileSize = size.ToString() };
            }
        }
    }

    public static class Upload
    {
        public class UploadInfo
        {
            public long BytesReceived { get; set; }
            public long Length { get; set; }
        }

        public static int GetMaxChunkSize() => ScreencastServer.MaxChunkSize;

        public static string BeginUpload(long dataLength, string fileName, string mediaSetGuid, int width, int height, AccountIdentifier identifyingInfo)
        {
            var owner = ScreencastServer.Caller(identifyingInfo);
            lock (ScreencastServer.Gate)
            {
                ScreencastServer.Owned(ScreencastServer.Sets, mediaSetGuid, owner, s => s.Owner);
                var guid = ScreencastServer.NewGuid();
                ScreencastServer.MediaItems[guid] = new ScreencastServer.Media { Set = mediaSetGuid, FileName = fileName, Length = dataLength };
                return guid;
            }
        }

        /// <summary>Appends dataLength bytes read from the stream at offset, which must be what the server has.</summary>
        public static int AppendData(string mediaGuid, int dataLength, long offset, Stream fileData, AccountIdentifier identifyingInfo)
        {
            ScreencastServer.Caller(identifyingInfo);
            var buffer = new byte[dataLength];
            var read = 0;
            for (int n; read < dataLength && (n = fileData.Read(buffer, read, dataLength - read)) > 0;) read += n;
            lock (ScreencastServer.Gate)
            {
                if (!ScreencastServer.MediaItems.TryGetValue(mediaGuid, out var m)) throw new ScreencastException(ScreencastException.ErrorCode.NotFound, "no upload " + mediaGuid);
                if (offset != m.Data.Length || offset + read > m.Length)
                    throw new ScreencastException(ScreencastException.ErrorCode.InvalidArgument, "offset " + offset + " but " + m.Data.Length + " received");
                var limit = ScreencastServer.MaxBytesPerRequest;
                m.Data.Write(buffer, 0, limit.HasValue ? Math.Min(read, limit.Value) : read);
                if (limit.HasValue && read > limit.Value) throw new ScreencastException(ScreencastException.ErrorCode.UnexpectedError, "connection dropped");
                return read;
            }
        }

        public static UploadInfo GetInfo(string mediaGuid, AccountIdentifier identifyingInfo)
        {
            ScreencastServer.Caller(identifyingInfo);
            lock (ScreencastServer.Gate)
            {
                if (!ScreencastServer.MediaItems.TryGetValue(mediaGuid, out var m)) throw new ScreencastException(ScreencastException.ErrorCode.NotFound, "no upload " + mediaGuid);
                return new UploadInfo { BytesReceived = m.Data.Length, Length = m.Length };
            }
        }
    }
}
