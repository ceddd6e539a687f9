using System;
using System.Diagnostics;

namespace RelayRecorder.Upload
{
    /// <summary>
    /// Adapts the upload's chunk size: a failed chunk halves it (not below MinChunkSize), a chunk sent quickly
    /// doubles it again up to the server's maximum. After MaxConsecutiveFailures failures in a row the upload gives up.
    /// </summary>
    public class ChunkSizeTracker : IChunkSizeTracker
    {
        public const int MinChunkSize = 16 * 1024;
        public const int MaxConsecutiveFailures = 8;
        private static readonly TimeSpan FastChunk = TimeSpan.FromSeconds(10);

        private readonly int _maxChunkSize;
        private readonly Stopwatch _watch = new Stopwatch();
        private int _failures;

        public ChunkSizeTracker(int maxChunkSize)
        {
            _maxChunkSize = maxChunkSize;
            CurrentChunkSize = maxChunkSize;
        }

        public int CurrentChunkSize { get; private set; }

        public bool GiveUp => _failures >= MaxConsecutiveFailures;

        public void BeginTimeTracking() => _watch.Restart();

        public void TrackFailure()
        {
            _failures++;
            CurrentChunkSize = Math.Max(Math.Min(MinChunkSize, _maxChunkSize), CurrentChunkSize / 2);
        }

        public void TrackSuccess()
        {
            _failures = 0;
            if (_watch.Elapsed < FastChunk)
            {
                CurrentChunkSize = (int)Math.Min(_maxChunkSize, CurrentChunkSize * 2L);
            }
        }
    }
}
