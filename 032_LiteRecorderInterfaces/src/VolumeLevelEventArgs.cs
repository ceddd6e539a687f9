using System;

namespace LiteRecorderInterfaces
{
    public class VolumeLevelEventArgs : EventArgs
    {
        /// <summary>
        /// The current volume level
        /// </summary>
        public int VolumeLevel { get; set; }
    }
}
