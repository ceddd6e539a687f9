/*
 * Declares the XLFiX contract: start and stop all, send an object, receive a named MessageTable,
 * and log with a QuickFix log type.
 */
namespace XLFiX
{
    using LogTypes = QuickFix.Logger.LogType;

    public interface IXLFiX
    {
        void StartAll();
        void StopAll();
        bool Send(object obj);
        MessageTable Receive(string tableName);
        void Log(string msg, LogTypes logType);
    }
}
