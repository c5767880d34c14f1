/*
 * Inspects files on disk. IsFileStorage decides whether a file is a structured-storage container.
 * ReadHeaderFileV40 returns up to the first 1024 bytes of a file as text, which callers can
 * compare against the header constants. The storage check picks its method once from
 * IsLongPathsSupported: either the ole32 StgIsStorageFile call or a direct comparison of the
 * file's first bytes with StructuredStorageSignature.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

using DXP;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Utilities for determining file format for file on disk
    /// </summary>
    public static class FileFormatUtils
    {
        /// <summary>
        /// "Cylelor for Windows - Schematic Library Editor Ascii File Version 1.2 - 2.0"
        /// </summary>
        public const string SchLibraryAsciiHeaderV40 = "Cylelor for Windows - Schematic Library Editor Ascii File Version 1.2 - 2.0";
        /// <summary>
        /// "Cylelor for Windows - Schematic Library Editor Binary File Version 1.2 - 2.0"
        /// </summary>
        public const string SchLibraryBinaryHeaderV40 = "Cylelor for Windows - Schematic Library Editor Binary File Version 1.2 - 2.0";

        /// <summary>
        /// Returns an HRESULT; only a zero (S_OK) result is treated as a storage file.
        /// </summary>
        [DllImport("ole32.dll")]
        static extern int StgIsStorageFile([MarshalAs(UnmanagedType.LPWStr)] string pwcsName);

        private static readonly byte[] StructuredStorageSignature = [ 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 ];

        /// <summary>
        /// Read once when the class is initialised, so every storage check in the process takes the
        /// same branch.
        /// </summary>
        private static readonly bool IsLongPathsSupported = DXP.Utils.IsLongPathsSupported();

        private static bool IsStructuredStorageFile(string filePath)
        {
            if (!IsLongPathsSupported)
            {
                //Legacy way using non-critical COM
                //Fails with long paths introduced in .NET 4.6.2
                return StgIsStorageFile(filePath) == 0;
            }
            else
            {
                //Use custom signature checks for long paths support        
                return CheckSignature(filePath, StructuredStorageSignature);
            }
        }

        /// <summary>
        /// Opens the file read-only while still letting other handles write to or delete it, reads
        /// signature.Length bytes and compares them in order. A file shorter than the signature, a
        /// short read, or any exception while opening or reading gives false.
        /// </summary>
        private static bool CheckSignature(string filePath, byte[] signature)
        {
            try
            {
                using (var stream = new System.IO.FileStream(
                    filePath,
                    System.IO.FileMode.Open,
                    System.IO.FileAccess.Read,
                    System.IO.FileShare.ReadWrite | System.IO.FileShare.Delete)
                )
                {
                    int length = signature.Length;
                    byte[] fileBytes = new byte[length];

                    if (stream.Read(fileBytes, 0, length) != length)
                        return false;

                    return fileBytes.SequenceEqual(signature);
                }
            }
            catch
            {
                return false;
            }
        }

        public static bool IsFileStorage(string filePath)
        {
            return IsStructuredStorageFile(filePath);
        }

        /// <summary>
        /// Returns an empty string when nothing exists at the path. Otherwise reads at most 1024
        /// bytes from the start, fewer for a smaller file (a 300-byte file gives 300), and decodes
        /// them with Utils.EncodingDefault.
        /// </summary>
        public static string ReadHeaderFileV40(string filePath)
        {
            if((System.IO.File.Exists(filePath) || System.IO.Directory.Exists(filePath)) == false)
                return string.Empty;

            using (System.IO.FileStream fileStream = new(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
            {
                int readLength = Math.Min(1024, (int)fileStream.Length);

                byte[] data = new byte[readLength];
                fileStream.Seek(0, System.IO.SeekOrigin.Begin);
                // The count returned by Read is discarded, so all readLength bytes of the buffer
                // are decoded.
                _ = fileStream.Read(data, 0, readLength);
                return Utils.EncodingDefault.GetString(data);
            }
        }
    }
}
