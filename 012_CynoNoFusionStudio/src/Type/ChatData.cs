using System;

namespace CynoNo.Fusion.Type
{
    /// <summary>
    /// A message of the chat board, as the chat service sends it (XML of its public fields).
    /// </summary>
    public class ChatData
    {
        public int ID;
        public string From;
        public DateTime Time;
        public string Text;
    }
}
