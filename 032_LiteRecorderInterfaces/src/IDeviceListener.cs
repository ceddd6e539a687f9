/*
 * Starts and stops listening on an indexed device, raising volume-level events.
 */
using System;

namespace LiteRecorderInterfaces
{
    public interface IDeviceListener
    {
        event EventHandler<VolumeLevelEventArgs> VolumeLevelChanged;

        bool Start(int deviceIndex);
        
        bool Stop();
    }
}
