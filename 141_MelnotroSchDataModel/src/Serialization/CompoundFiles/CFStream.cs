using OpenMcdf;

namespace Melnotro.Sch.DataModel.Serialization
{
    /// <summary>
    /// A stream of a compound file's storage: replaced whole from a buffer when written, read in
    /// pieces from a position between OpenIterativeReadStream and CloseIterativeReadStream.
    /// </summary>
    internal sealed class CFStream : CFItem
    {
        private readonly Storage parent;
        private readonly string name;
        private CfbStream reader;

        public CFStream(Storage parent, string name)
        {
            this.parent = parent;
            this.name = name;
        }

        public override string Name => name;

        public long Size => reader?.Length ?? (parent.TryGetEntryInfo(name, out EntryInfo info) ? info.Length : 0);

        public long Position
        {
            get => reader?.Position ?? 0;
            set => reader.Position = value;
        }

        public void OpenIterativeReadStream()
        {
            CloseIterativeReadStream();
            reader = parent.OpenStream(name);
        }

        public void CloseIterativeReadStream()
        {
            reader?.Dispose();
            reader = null;
        }

        /// <summary>
        /// Reads count bytes (fewer at the stream's end) into the buffer at offset.
        /// </summary>
        public int IterativeRead(byte[] buffer, int offset, int count)
        {
            int total = 0;
            int read;
            while (total < count && (read = reader.Read(buffer, offset + total, count - total)) > 0)
            {
                total += read;
            }

            return total;
        }

        /// <summary>
        /// The stream's data becomes the whole of the input, read from its start.
        /// </summary>
        public void CopyFrom(Stream input)
        {
            using (CfbStream output = parent.OpenStream(name))
            {
                output.SetLength(0);
                input.Position = 0;
                input.CopyTo(output);
            }
        }
    }
}
