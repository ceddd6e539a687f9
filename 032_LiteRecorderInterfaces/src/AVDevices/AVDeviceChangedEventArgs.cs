/*
 * Carries the device that was added or removed to device-change handlers.
 */
using System;

namespace LiteRecorderInterfaces.AVDevices
{
    public class AVDeviceChangedEventArgs : EventArgs
    {
        public AVDevice Device { get; set; }
    }
}
