/*
 * Defines combinable log categories and a logger contract that takes a message with or without a
 * category.
 */
using System;

namespace LiteRecorderInterfaces {
    /// <summary>
    /// Categories for the logger
    /// </summary>
    [Flags]
    public enum LogCategory {
        None = 0,
        General = 1,
        Record = 2,
        Upload = 4,
        Update = 8,
        DPI = 16,
        Install = 32,
        Recover = 64,
        /// <summary>
        /// -1 sets every bit, so All contains every other flag.
        /// </summary>
        All = -1,
        INFO = General
    }

    public interface ILogger {
       
        void Log(string message);
        void Log(LogCategory category, string message);
    }
}
