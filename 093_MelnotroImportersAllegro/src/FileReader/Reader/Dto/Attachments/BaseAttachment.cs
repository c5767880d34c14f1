/*
 * Holds the header shared by attachments embedded in the binary file and copies an attachment's
 * payload to a file under a base folder. Read consumes the header and records where the payload
 * starts. Save later writes the payload through the overridable SaveToFile and always leaves the
 * stream aligned just past the payload. AlignPointer skips a whole attachment without reading it.
 */
using System.IO;
using System.IO.Compression;
using Melnotro.Importers.Allegro.FileReader.Common;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto.Attachments
{
    internal class BaseAttachment
    {
        private readonly bool compressed;

        public BaseAttachment(string relPath, bool compressed)
        {
            RelPath = relPath;
            this.compressed = compressed;
        }

        public string RelPath { get; }

        public uint TagData { get; private set; }

        public int Size { get; protected set; }

        public string Name { get; private set; }

        public string SubName { get; set; }

        public uint Unknown1 { get; set; }

        public uint Unknown2 { get; set; }

        public uint Unknown3 { get; set; }

        public long Position { get; protected set; }

        /// <summary>
        /// Skips the same header that Read consumes: 32 bytes of SubName plus two words, or three
        /// words from V172, and then the payload. For a V172 file with size 100, that is 32 + 12 +
        /// 100 = 144 bytes before alignment.
        /// </summary>
        public static void AlignPointer(ReadState state, int size)
        {
            var wordCount = state.V172OrAbove ? 3 : 2;
            state.Stream.Position = state.Stream.Position + 32 + wordCount * 4 + size;
            Utils.AlignPointer(state.Stream);
        }

        public virtual void Read(ReadState state, uint tagData, int size, string name)
        {
            TagData = tagData;
            Size = size;
            Name = name;
            SubName = state.ReadString(32, AlgVersion.V163, AlgVersion.V241);
            Unknown1 = state.ReadUInt32(AlgVersion.V163, AlgVersion.V241);
            Unknown2 = state.ReadUInt32(AlgVersion.V163, AlgVersion.V241);
            Unknown3 = state.ReadUInt32(AlgVersion.V172, AlgVersion.V241);
            // Position marks the first payload byte, and Save uses Position + Size to find the
            // end.
            Position = state.Stream.Position;
        }

        public void Save(Stream stream, string baseFolder)
        {
            try
            {
                // With no folder or no path there is nowhere to save, but the finally block still
                // moves the stream past the payload.
                if (string.IsNullOrEmpty(baseFolder) || string.IsNullOrEmpty(RelPath))
                {
                    return;
                }

                string fileName = ResolveInFolder(baseFolder, RelPath);
                if (fileName == null)
                {
                    BinaryFileReaderLogger.LogError($"File \"{RelPath}\" is outside the attachment folder");
                    return;
                }

                if (File.Exists(fileName))
                {
                    // Existing files are never overwritten, so a second attachment with the same
                    // path is only logged.
                    BinaryFileReaderLogger.LogError($"File \"{RelPath}\" already exists");
                    return;
                }

                try
                {
                    this.SaveToFile(stream, fileName);
                }
                catch (System.Exception ex)
                {
                    BinaryFileReaderLogger.LogError($"Error save attachment.", ex);
                }
            }
            finally
            {
                // This runs on every path, including early returns and logged errors, so the next
                // read starts after this attachment. Read must have run first to set Position and
                // Size.
                stream.Position = Position + Size;
                Utils.AlignPointer(stream);
            }
        }
        
        /// <summary>
        /// Returns the full path only when it lies inside baseFolder, otherwise null. Both paths
        /// are normalized first, so with base C:\att and relPath ..\x.bin the result C:\x.bin fails
        /// the prefix test. The prefix ends in a separator, so C:\attX\y is rejected, and the
        /// comparison ignores case.
        /// </summary>
        private static string ResolveInFolder(string baseFolder, string relPath)
        {
            string basePath = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string fullPath = Path.GetFullPath(Path.Combine(basePath, relPath));
            string prefix = (basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) || basePath.EndsWith(Path.AltDirectorySeparatorChar.ToString())) ? basePath : basePath + Path.DirectorySeparatorChar;
            return fullPath.StartsWith(prefix, System.StringComparison.OrdinalIgnoreCase) ? fullPath : null;
        }

        protected virtual void SaveToFile(Stream stream, string fileName)
        {
            if (compressed)
            {
                using DeflateStream zLibStream = new DeflateStream(stream, CompressionMode.Decompress, true);
            }
        }
    }
}
