using System;

namespace CynoNo.Fusion.Studio
{
    public class Progress
    {
        static private bool bProgress;

        public Progress()
        {
            bProgress = true;
        }

        ~Progress()
        {
            bProgress = false;
        }

        static public bool InProgress()
        {
            return bProgress;
        }
    }
}
