/*
 * Commands sent to a video recorder, from setup with a capture rectangle through pausing, muting
 * and webcam display to stopping.
 */
using System.Windows;

namespace LiteRecorderInterfaces
{
    public interface IVideoRecorderActions
    {
        void Cancel();
        void Initialize(Rect recordingRect);
        void Start();
        void MuteMicrophone(bool mute);
        void MuteSystemAudio(bool mute);
        void Pause(bool pause);
        void Stop();
        void ShowWebcam(bool show, System.IntPtr handle);
    }
}
