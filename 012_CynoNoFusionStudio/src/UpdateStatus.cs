using Microsoft.Win32;
using System.Web.Services;

namespace CynoNo.Fusion.Studio
{
    public class UpdateStatus
    {
        static private bool bUpdating;

        public UpdateStatus()
        {
            bUpdating = true;
        }

        ~UpdateStatus()
        {
            bUpdating = false;
        }

        static public bool IsUpdating()
        {
            return bUpdating;
        }
    }
}
