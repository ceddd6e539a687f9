/*
 * Lists the asynchronous screencast calls an upload uses: find the capture media group, create a
 * media set and add it to the group, begin an upload and append data, set the default media, get
 * the set's URL, read info or delete the set. The calls link through guid strings returned by
 * MediaSetCreate and UploadBeginUpload.
 */
using System.Threading.Tasks;
using TechSmith.CloudServices.Api.Apis.Presentation;
using TechSmith.CloudServices.Api.Apis.Upload;
using TechSmith.CloudServices.Api.OAuth;
using UploadInfo = TechSmith.Screencast.Api.Upload.UploadInfo;
using MediaSetInfo = TechSmith.Screencast.Api.MediaSet.MediaSetInfo;

namespace RelayRecorder.Upload
{
    public interface IScreencastAPI
    {
        Task<string> MediaGroupGetCapture();

        Task<string> MediaSetCreate(string title, string description);

        Task<bool> MediaGroupAddMediaSet(string mediaGroupGuid, string mediaSetGuid);

        Task<int> UploadGetMaxChunkSize();

        Task<string> UploadBeginUpload(long dataLength, string fileName, string mediaSetGuid);

        /// <summary>
        /// offset is a long so it can address positions past the int range, while each appended
        /// piece's dataLength is an int.
        /// </summary>
        Task<int> UploadAppendData(string mediaGuid, int dataLength, long offset, System.IO.Stream fileData);

        Task<bool> MediaSetSetDefaultMedia(string mediaSetGuid, string mediaGuid);

        Task<string> MediaSetSetGetUrl(string mediaSetGuid, string mediaGroupGuid);

        Task<bool> MediaSetDelete(string mediaSetGuid);

        Task<UploadInfo> UploadGetInfo(string mediaGuid);

        Task<MediaSetInfo> MediaSetGetInfoAsync(string mediaSetGuid);
    }
}
