using System.IO;
using System.IO.Compression;

namespace CSharpPlugin.Utils
{
    internal static class ZipArchiveEntryExtensions
    {
        /// <summary>
        /// Read all the bytes in the ZIP archive entry and return the data as a byte array.
        /// </summary>
        public static byte[] ReadAllBytes(this ZipArchiveEntry entry)
        {
            using (Stream entryStream = entry.Open())
            {
                using (BinaryReader entryReader = new BinaryReader(entryStream))
                {
                    // The whole entry is read into one array using its uncompressed length, so
                    // entries of 2 GB or more do not fit an int.
                    return entryReader.ReadBytes((int)entry.Length);
                }
            }
        }
    }
}
