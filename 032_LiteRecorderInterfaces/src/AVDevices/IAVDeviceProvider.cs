using System;
using System.Collections.Generic;

namespace LiteRecorderInterfaces.AVDevices
{
    /// <summary>
    /// (Used by mic.dll and video.dll) Provides access to audio and video device information. 
    /// Also fires events when devices are added and removed.
    /// </summary>
    public interface IAVDeviceProvider
    {
        /// <summary>
        /// Gets the default audio or video device
        /// </summary>
        /// <param name="deviceType">Device type</param>
        AVDevice GetDefaultDevice(AVDeviceType deviceType);

        /// <summary>
        /// Gets all the devices of the specified type that are currently connected
        /// </summary>
        /// <param name="deviceType">Device type</param>
        /// <returns>List of AVDevices</returns>
        List<AVDevice> GetDevices(AVDeviceType deviceType);

        /// <summary>
        /// Fires whenever an audio input device has been added or recognized
        /// </summary>
        event EventHandler<AVDeviceChangedEventArgs> AudioDeviceAdded;

        /// <summary>
        /// Fires whenever an audio input device has been removed from the computer
        /// </summary>
        event EventHandler<AVDeviceChangedEventArgs> AudioDeviceRemoved;

        /// <summary>
        /// Fires whenever a video input device has been added or recognized
        /// </summary>
        event EventHandler<AVDeviceChangedEventArgs> VideoDeviceAdded;

        /// <summary>
        /// Fires whenever an video input device has been removed from the computer
        /// </summary>
        event EventHandler<AVDeviceChangedEventArgs> VideoDeviceRemoved;

    }
}
