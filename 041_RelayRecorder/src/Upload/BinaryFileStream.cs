using System.IO;

namespace RelayRecorder.Upload
{
    /// <summary>
    /// A file opened for reading, shared with writers (the recorder may still hold it).
    /// </summary>
    public class BinaryFileStream : IBinaryFileStream
    {
        private readonly FileStream _stream;
        private readonly BinaryReader _reader;

        public BinaryFileStream(string filePath)
        {
            _stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            _reader = new BinaryReader(_stream);
        }

        public byte[] ReadBytes(int count) => _reader.ReadBytes(count);

        public long Length => _stream.Length;

        public Stream Stream => _stream;

        public void Dispose()
        {
            _reader.Dispose();
        }
    }
}
