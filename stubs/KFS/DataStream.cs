// Stand-in for the KFS disk library: a readable run of bytes.
using System.IO;

namespace KFS.DataStream
{
    public interface IDataStream
    {
        ulong StreamLength { get; }
        byte[] GetBytes(ulong offset, ulong length);
    }

    public class StreamDataStream : IDataStream
    {
        private readonly Stream _stream;

        public StreamDataStream(Stream stream)
        {
            _stream = stream;
        }

        public ulong StreamLength
        {
            get { return (ulong)_stream.Length; }
        }

        public byte[] GetBytes(ulong offset, ulong length)
        {
            lock (_stream)
            {
                var buffer = new byte[length];
                _stream.Position = (long)offset;
                int read = 0;
                while (read < buffer.Length)
                {
                    int n = _stream.Read(buffer, read, buffer.Length - read);
                    if (n == 0) break;
                    read += n;
                }
                return buffer;
            }
        }
    }
}
