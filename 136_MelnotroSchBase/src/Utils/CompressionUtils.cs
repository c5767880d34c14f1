using System;
using System.IO;
using System.IO.Compression;

namespace Melnotro.Sch.Base.Utils
{
    public static class CompressionUtils
    {
        /// <summary>
        /// Compress the symbol data and returns it as array of bytes.
        /// </summary>
        /// <param name="inStream">Stream</param>
        /// <returns>Stream array of bytes</returns>
        public static byte[] PackStream(Stream inStream)
        {
            // The gzip stream must be disposed before ToArray so that the final compressed block
            // and footer are written to outStream.
            using var outStream = new MemoryStream();
            using (var gzipStream = new GZipStream(outStream, CompressionMode.Compress))
            {
	            //NOTE: ATTENTION: Stream.Position must be set before the Stream.CopyTo() method execution,
	            //because this method works directly with the Stream.Position value from the OutStream.
	            //Symbol data must always be placed from the Stream header and not from any value.
	            inStream.Position = 0;
	            inStream.CopyTo(gzipStream);
            }

            return outStream.ToArray();
        }

        /// <summary>
        /// Decompress the symbol data and returns it as stream.
        /// </summary>
        /// <param name="packedData">Stream array of bytes</param>
        /// <returns>Stream</returns>
        public static MemoryStream UnpackStream(byte[] packedData)
        {
            using var inStream = new MemoryStream(packedData);
            using var gzipStream = new GZipStream(inStream, CompressionMode.Decompress);
            // The caller owns this stream. It is rewound so it can be read from the start straight
            // away.
            var outStream = new MemoryStream();
            
            gzipStream.CopyTo(outStream);
            outStream.Position = 0;
            
            return outStream;
        }
    }
}
