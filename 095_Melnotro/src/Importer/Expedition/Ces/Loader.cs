/*
 * Unpacks an icdb.dat-style container into a folder. Static Run opens the container through
 * TLoader, reads the database header and walks a chain of directory headers. Each directory header
 * is followed by file headers, and each named file's data is copied out, inflated when the chunk
 * stream marks it as compressed. The loader owns the stream's position. Every file is extracted at
 * a jump to its data offset, and the position is then restored so the walk over headers can go on.
 */
using System.IO.Compression;
using System.Text;
using Melnotro.Importers.Common.Utils;

namespace Melnotro.Importer.Expedition.Ces;

public static class Loader
{
    private class TLoader : DisposableObject
    {
        private string fDataDirectoryName;
        private LoaderTypes.TICDBStream fDbStream;
        private ICDBTypes.TDbHeader fDbHeader;
        private ICDBTypes.TDbDirectoryHeader fDbDirectoryHeader;
        private RT_Importer.ILogSection fLogSection;

        /// <summary>
        /// Returns with the stream where it was on entry. LoadFiles relies on this, because it
        /// reads the next file header from the current position.
        /// </summary>
        private void ExtractFile(string fileName, int totalFileSize, uint offset)
        {
            long oldPos = fDbStream.Position;
            try
            {
                fDbStream.Position = offset;

                // A name that resolves outside the extraction folder, such as one with ..\
                // segments, is rejected. The base path gets a trailing separator so that a sibling
                // folder like Out2 does not pass as a prefix of Out.
                string fullPathName = Path.GetFullPath(fDataDirectoryName + fileName);
                string basePath = fDataDirectoryName.EndsWith(Path.DirectorySeparatorChar.ToString()) || fDataDirectoryName.EndsWith(Path.AltDirectorySeparatorChar.ToString())
                    ? fDataDirectoryName
                    : fDataDirectoryName + Path.DirectorySeparatorChar;
                if (!fullPathName.StartsWith(basePath, StringComparison.Ordinal))
                    throw new Exception("File name corrupted. FileName = " + fileName);
                // Subfolders inside the stored name are created on demand, along with the
                // extraction folder itself.
                Directory.CreateDirectory(Path.GetDirectoryName(fullPathName));

                using (
                    Stream destinationStream = new FileStream(fullPathName, FileMode.Create, FileAccess.ReadWrite,
                        FileShare.None))
                using (BinaryReader sourceReader = new BinaryReader(fDbStream, Encoding.UTF8, true))
                {
                    LoaderTypes.TChunkedDataStream dataStream = new LoaderTypes.TChunkedDataStream(sourceReader, totalFileSize);
                    if (dataStream.Compressed)
                    {
                        using (Stream sourceStream = new DeflateStream(dataStream, CompressionMode.Decompress))
                        {
                            CopyFromStream(sourceStream, destinationStream);
                        }
                    }
                    else
                    {
                        CopyFromStream(dataStream, destinationStream);
                    }
                }
            }
            finally
            {
                fDbStream.Position = oldPos;
            }
        }

        private void LoadFiles()
        {
            ICDBTypes.TDbDirectoryFileHeader fileHeader = new ICDBTypes.TDbDirectoryFileHeader();
            string fileName = String.Empty;
            uint dirHeaderOffsetAbs = fDbHeader.DirectoryOffsetAbs;
            // Directory headers form a chain: the header count comes from the database header, and
            // each header holds the absolute offset of the next one.
            for (int i = 0, ct = (int)fDbHeader.DirectoryHeaders; i < ct; i++)
            {
                fDbStream.Position = dirHeaderOffsetAbs;

                fDbStream.ReadStruct(out fDbDirectoryHeader);

                fLogSection?.AddLogMessage($"File count       :  {fDbDirectoryHeader.FileCount,10}");
                fLogSection?.AddLogMessage($"Data offset rel : ${fDbDirectoryHeader.OffsetToData:x8}");
                // This absolute data offset is only logged; extraction uses each file header's own
                // DataOffsetAbs.
                uint fileDataOffAbs = fDbHeader.DirectoryOffsetAbs + fDbDirectoryHeader.OffsetToData;
                fLogSection?.AddLogMessage($"Data offset abs : ${fileDataOffAbs:x8}");
                fLogSection?.AddLogMessage($"Directory Length : ${fDbDirectoryHeader.DirectoryLength:x8}");

                for (int j = 0, fileCount = (int)fDbDirectoryHeader.FileCount; j < fileCount; j++)
                {
                    fLogSection?.AddLogMessage("----");
                    ulong fPos = (ulong)fDbStream.Position;
                    fDbStream.ReadStruct(out fileHeader);
                    // Each file header must record the offset it was read from, which checks that
                    // the walk is still aligned with the header table.
                    if (fPos != fileHeader.ControlPointer)
                        throw new Exception("Control pointer corrupted. FileCount = " + fDbHeader.FileCount);
                    // An entry with an empty name is skipped without extraction, although its
                    // header has already been read past.
                    if (fileHeader.FileNameLength == 0)
                        continue;
                    fileName = StringExtension.CreateFromBytes(fileHeader.FileName, (int)fileHeader.FileNameLength);
                    fLogSection?.AddLogMessage($"Data offset abs : ${fileHeader.DataOffsetAbs:x8}");
                    fLogSection?.AddLogMessage($"Data Size       : ${fileHeader.DataSize:x8}");
                    fLogSection?.AddLogMessage("File name       : " + fileName);
                    fLogSection?.AddLogMessage($"DbFilePos       : {fPos:x8}");
                    ExtractFile(fileName, (int)fileHeader.DataSize, fileHeader.DataOffsetAbs);
                }

                dirHeaderOffsetAbs = fDbDirectoryHeader.NextHeaderOffsetAbs;
            }
        }

        public TLoader(string fileName, string folderToExtract, RT_Importer.ILogSection logSection)
        {
            fLogSection = logSection;
            fDbStream = new LoaderTypes.TICDBStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            // An existing folder is deleted with its contents, so the output holds only this
            // container's files.
            fDataDirectoryName = Path.GetFullPath(folderToExtract);
            if (Directory.Exists(fDataDirectoryName))
                Directory.Delete(fDataDirectoryName, true);
            else
                Directory.CreateDirectory(fDataDirectoryName);
        }

        protected override void Dispose(bool disposing)
        {
            fDbStream.Dispose();
        }

        /// <summary>
        /// The header is read from the start of the freshly opened stream; LoadFiles needs
        /// fDbHeader to be filled first.
        /// </summary>
        public void Run()
        {
            fDbStream.ReadStruct(out fDbHeader);

            fLogSection?.AddLogMessage($"File count      : {fDbHeader.FileCount,10} ");
            fLogSection?.AddLogMessage($"Directory offset: ${fDbHeader.DirectoryOffsetAbs:x8}");
            LoadFiles();
        }
    }

    public static void Run(string fileName, string folderToExtract, RT_Importer.ILogSection logSection)
    {
        // The using block closes the container stream even when extraction throws partway through.
        using (TLoader loader = new TLoader(fileName, folderToExtract, logSection))
        {
            loader.Run();
        }
    }

    /// <summary>
    /// Copies in 60 KiB blocks until Read returns 0, writing only the bytes actually read each
    /// time.
    /// </summary>
    private static void CopyFromStream(Stream source, Stream destination)
    {
        byte[] buffer = null;
        const int bufferSize = 60 * 1024;
        buffer = new byte[bufferSize];
        while (true)
        {
            int read = source.Read(buffer, 0, bufferSize);
            if (read == 0)
                break;
            destination.Write(buffer, 0, read);
        }
    }
}
