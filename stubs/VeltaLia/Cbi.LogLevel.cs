// Stand-in for the host's log levels (VeltaLia.Cbi), the second argument of Log.
namespace VeltaLia.Cbi
{
    public enum LogLevel { Information, Warning, Error, Alert }
}
