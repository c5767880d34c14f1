/*
 * Small helpers: a readable file size, and a stream copy that moves at most a given number of
 * bytes through a pooled buffer.
 */
using System;
using System.Buffers;
using System.IO;

namespace Melnotro.Importers.Allegro.FileReader.Common
{
    public static class Utils
    {
        public static string GetReadableFileSize(string fullFileName)
        {
            long size = 0;
            string unit = "B";
            try
            {
                FileInfo fileInfo = new FileInfo(fullFileName);
                size = fileInfo.Length;
            }
            catch { }

            // Integer division truncates at each step: 3,500,000 bytes becomes 3417 KB and then 3
            // MB, so only whole units are shown. A missing or unreadable file leaves size 0 and
            // prints "0 B".
            if (size / 1024 >= 1) { size /= 1024; unit = "KB"; }
            if (size / 1024 >= 1) { size /= 1024; unit = "MB"; }
            if (size / 1024 >= 1) { size /= 1024; unit = "GB"; }

            return string.Format("{0:#,0.###} " + unit, size);
        }

        public static void CopyBlockTo(this Stream fromStream, Stream toStream, int blockSize)
        {
            var bufferPool = ArrayPool<byte>.Shared;
            byte[] rentedBuffer = bufferPool.Rent(81920);
            try
            {
                // Copies until blockSize bytes have moved or a read returns 0 at end of stream, so
                // fewer bytes can be written without an error. Each read asks for at most the
                // buffer length.
                for (var n = blockSize; n > 0;)
                {
                    var readByteSize = fromStream.Read(rentedBuffer, 0, Math.Min(n, rentedBuffer.Length));
                    if (readByteSize == 0) break;
                    toStream.Write(rentedBuffer, 0, readByteSize);
                    n -= readByteSize;
                }
            }
            finally
            {
                bufferPool.Return(rentedBuffer);
            }
        }
    }
}
