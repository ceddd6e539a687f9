namespace LiteRecorderInterfaces
{
    /// <summary>
    /// Provides limited support for recovering recordings in the event of an app crash.
    /// <para/>
    /// This is a component of IRecorder, provided as a separate interface for coding convenience.
    /// <para/>
    /// If this instance mistakenly throws an exception, its State is undefined. This instance should be recreated from scratch.
    /// </summary> 
    public interface IFileRecoveryInterop
    {
        /// <summary>
        /// Indicates whether there is a crashed recording that can be recovered.
        /// </summary>
        bool RecoverableFileExists { get; }

        /// <summary>
        /// Attempts to recover and restore the recoverable recording file and returns its path. NOP if <see cref="RecoverableFileExists"/> is <c>false</c>.
        /// </summary>
        string RestoreFile();

        /// <summary>
        /// Removes any and all recording files currently stored in the persisted recording path.
        /// </summary>
        void DeleteRecoveryFiles();
    }
}
