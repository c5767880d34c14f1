using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Melnotro.Sch.HTMLReports.FileVersionInfo
{
    /// <summary>
    /// Provides functionality for packing and unpacking header data in FVI data.
    /// </summary>
    public static class FileVersionInfoUtils
    {
        /// <summary>
        /// Separator to be used to differentiate between the different version info items, after the unpacking.
        /// </summary>
        public const string ItemSeparator = "~~";

        /// <summary>
        /// Packs the string of version info items to be suitable for the file header.
        /// </summary>
        /// <param name="rawData">The data string to be packed.</param>
        /// <returns>The packed data.</returns>
        public static string Pack(string rawData)
        {
            // Empty input gives an empty string rather than a gzip header for zero bytes.
            if (string.IsNullOrEmpty(rawData))
            {
                return string.Empty;
            }

            using (var input = new MemoryStream(Encoding.UTF8.GetBytes(rawData)))
            {
                using (var output = new MemoryStream())
                {
                    // The gzip stream must be disposed before reading output, otherwise the
                    // compressed data is incomplete.
                    using (var gZipStream = new GZipStream(output, CompressionMode.Compress))
                    {
                        input.Position = 0;
                        input.CopyTo(gZipStream);
                    }

                    return Convert.ToBase64String(output.ToArray());
                }
            }
        }

        /// <summary>
        /// Unpacks the string of version info items from the data loaded from the file header.
        /// </summary>
        /// <param name="packedData">The data read from the file header.</param>
        /// <returns>The unpacked data.</returns>
        public static string Unpack(string packedData)
        {
            // Invalid Base64 or non-gzip data throws, so callers must pass only data produced by
            // Pack.
            if (string.IsNullOrEmpty(packedData))
            {
                return string.Empty;
            }

            using (var input = new MemoryStream(Convert.FromBase64String(packedData)))
            {
                using (var output = new MemoryStream())
                {
                    using (var gZipStream = new GZipStream(input, CompressionMode.Decompress))
                    {
                        gZipStream.CopyTo(output);
                    }

                    return Encoding.UTF8.GetString(output.ToArray());
                }
            }
        }
    }
}
