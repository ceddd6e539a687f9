/*
 * Holds the workstation's default socket port and client id used when connecting.
 */
namespace JalvaDor.OMS.IB
{
    internal static class Common
    {
        public const int TwsDefaultPort = 7496;
        public const int TwsDefaultClientId = 0;
    }
}
