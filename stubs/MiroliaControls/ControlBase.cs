/*
 * Part of the stand-in controls (not the vendor's code): what the vendor's grid controls share:
 * the caption and account settings, and the connection point whose sinks receive the events.
 */
using System.Collections.Generic;

namespace MiroliaControls
{
    public class ControlBase<TSink>
    {
        protected readonly List<TSink> sinks = new List<TSink>();

        /// <summary>The control's connection point: the sink receives its events.</summary>
        public void Advise(TSink sink) { sinks.Add(sink); }

        public string Caption { get; set; } = "";
        public bool CaptionBarVisible { get; set; } = true;
        public string CaptionFormat { get; set; } = "";
        public string AccountSemiDelimited { get; set; } = "";
        public object EmbeddedOE { get; set; }
        public int OEOrderType { get; set; }
    }
}
