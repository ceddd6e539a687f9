/*
 * Declares the parameterless delegate type for the COM manager's logon-succeed event, tied to the
 * COM type library by TypeIdentifier.
 */
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace MBTCOMLib
{
    [TypeIdentifier("571a08cb-c4aa-4c57-812f-d6caf7140924", "MBTCOMLib.IMiroliaComMgrEvents_OnLogonSucceedEventHandler")]
    public delegate void IMiroliaComMgrEvents_OnLogonSucceedEventHandler();
}
