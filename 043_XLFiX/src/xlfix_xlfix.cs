namespace XLFiX
{
    public interface IXLFiX
    {
        void StartAll();
        void StopAll();
        bool Send(object obj);
        MessageTable Receive(string tableName);
        void Log(string msg, LogTypes logType);
    }

    public enum LogTypes
    {
        INFO,
        DETAIL,
        DEBUG,
        WARNING,
        ERR
    }
}
