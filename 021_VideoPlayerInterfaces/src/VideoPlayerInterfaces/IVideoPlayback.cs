/*
 * Declares a video player bound to a window handle: it opens a file, controls and seeks playback,
 * and reports state changes through events.
 */
using System;

namespace VideoPlayerInterfaces
{
	public interface IVideoPlayback
	{
		void Close();
		void Initialize(IntPtr hWndIntPtr);
		void OpenFile(string strFilePath);
		void Resize(int width, int height);

		void Play();
		void Stop();
		void Pause();
		void TogglePaused();

		void IncrementFrame();
		void DecrementFrame();

		void SetVolume(double volume);

		void SetPosition(long position);
		long GetPosition();

		long GetLength();

		bool IsPlaying { get; }

		bool IsReady { get; }

		/// <summary>
		/// Only Error passes data, a VideoPlayerError code; the other events use plain EventArgs.
		/// </summary>
		event EventHandler<VideoPlayerErrorEventArgs> Error;
		event EventHandler Ready;
		event EventHandler Stopped;
		event EventHandler PositionSet;
		event EventHandler IsPlayingChanged;
	}
}
