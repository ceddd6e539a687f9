/*
 * Declares the delegate type for the order client's account-loaded event; its single argument is
 * marshaled as a COM interface and arrives as a MiroliaAccount, matched by TypeIdentifier.
 */
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace TordeRex
{
    [TypeIdentifier("f7ea9866-b7e4-4372-8662-b8998a4c2dec", "TordeRex._IMiroliaOrderClientEvents_OnAccountLoadedEventHandler")]
    public delegate void _IMiroliaOrderClientEvents_OnAccountLoadedEventHandler([In, MarshalAs(UnmanagedType.Interface)] MiroliaAccount pAcct);
}
