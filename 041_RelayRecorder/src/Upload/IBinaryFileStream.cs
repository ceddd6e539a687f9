/*
 * Abstracts a disposable file that upload code reads by byte count or as a stream.
 */
using System;
using System.IO;

namespace RelayRecorder.Upload
{
    public interface IBinaryFileStream : IDisposable
    {
        byte[] ReadBytes(int count);
        long Length { get; }
        Stream Stream { get; }
    }
}
