/*
 * Provides two read streams over the container whose layouts ICDBTypes describes. TICDBStream is a
 * file stream that can cap how many bytes reads return, and it ignores seeks while capped.
 * TChunkedDataStream presents one stored file, split into a chain of blocks, as a forward-only
 * stream. It reads the first block header and the data header on construction, then follows each
 * block's absolute next-block offset as reads drain the current block. It checks the bytes read
 * against the total size it was given.
 */
using System.Runtime.InteropServices;
using Melnotro.Importers.Common.Utils;

namespace Melnotro.Importer.Expedition.Ces;


public static class LoaderTypes
{
    #region  TICDBStream
    public class TICDBStream: FileStream
    {
        private bool fLimitedRead;

        private int fMaxBytesToRead;

        private int fNextBlockOffsetAbs;

        /// <summary>
        /// Zero turns the cap off, and any other value turns it on; setting the cap also clears
        /// NextBlockOffsetAbs.
        /// </summary>
        private void SetMaxBytesToRead( int value)
        {
            fLimitedRead = value != 0;
            fMaxBytesToRead = value;
            fNextBlockOffsetAbs = 0;
        }

        /// <summary>
        /// Example: with a cap of 100, a request for 256 bytes reads at most 100, and later reads
        /// return 0 until MaxBytesToRead is set again.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            int result;
            if (fLimitedRead) {
                if (count > fMaxBytesToRead) {
                    count = fMaxBytesToRead;
                }
                result = base.Read(buffer, offset, count);
                fMaxBytesToRead -= result;
            }
            else {
                result = base.Read(buffer, offset, count);
            }
            return result;
        }

        /// <summary>
        /// While capped, the requested move is ignored and only the current position is returned.
        /// </summary>
        public override long Seek(long offset, SeekOrigin origin)
        {
            long result;
            if (fLimitedRead) {
                result = base.Seek(0L, SeekOrigin.Current);
            }
            else {
                result = base.Seek(offset, origin);
            }
            return result;
        }

        public int MaxBytesToRead
        {
            get { return fMaxBytesToRead; }
            set { SetMaxBytesToRead(value); }
        }
        public int NextBlockOffsetAbs
        {
            get { return fNextBlockOffsetAbs; }
            set { fNextBlockOffsetAbs = value;}
        }

        public TICDBStream(string AFileName, FileMode mode, FileAccess access, FileShare share)
            : base(AFileName, mode, access, share)
        {
        }
    }
    #endregion
    
    #region  TChunkedDataStream
    public class TChunkedDataStream : Stream
    {
        private bool fCompressed;

        private BinaryReader fReader;

        private int fCurrentBlockSize;

        private int fTotalFileSize;

        private int fNextBlockOffset;

        // limited Stream Position for unreadable section where the base clas throws an I/O error
        private long fPosition;

        private void Init()
        {
            ICDBTypes.TDbFileHeader chunkHeader = new ICDBTypes.TDbFileHeader();
            ICDBTypes.TDbFileDataHeader dataHeader = new ICDBTypes.TDbFileDataHeader();

            fReader.ReadStruct<ICDBTypes.TDbFileHeader>(out chunkHeader);
            fReader.ReadStruct<ICDBTypes.TDbFileDataHeader>(out dataHeader);

            // With Pack=1 the data header takes 5 bytes, so a DataLength of 4096 leaves 4091
            // payload bytes in the first block. A negative DataId marks the data as compressed.
            fCurrentBlockSize = (int)( (long)chunkHeader.DataLength - Marshal.SizeOf<ICDBTypes.TDbFileDataHeader>());
            fNextBlockOffset = (int)chunkHeader.NextBlockOffsetAbs;

            fCompressed = dataHeader.DataId < 0;

            // The given total includes the 5-byte data header, so that header is taken off the
            // count of bytes still expected.
            fTotalFileSize -= Marshal.SizeOf<ICDBTypes.TDbFileDataHeader>();
        }

        /// <summary>
        /// Later blocks have no data header, so their whole DataLength is payload.
        /// </summary>
        private void MoveToNextBlock()
        {
            ICDBTypes.TDbFileHeader chunkHeader = new ICDBTypes.TDbFileHeader();
            
            fReader.BaseStream.Position = fNextBlockOffset;

            fReader.ReadStruct<ICDBTypes.TDbFileHeader>(out chunkHeader);

            fCurrentBlockSize = (int)chunkHeader.DataLength;
            fNextBlockOffset = (int)chunkHeader.NextBlockOffsetAbs;
        }

        public TChunkedDataStream(BinaryReader reader, int totalFileSize)
        {
            fReader = reader;
            fTotalFileSize = totalFileSize;
            Init();
        }

        /// <summary>
        /// Throws if fewer bytes were read than the total expected, before the reader is disposed.
        /// Otherwise it disposes the BinaryReader, which this stream owns.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (fTotalFileSize > 0) {
                throw new Exception("Not all data read");
            }
            fReader.Dispose();
            base.Dispose(disposing);
        }
        
        public override bool CanRead
        {
            get { return fReader.BaseStream.CanRead; }
        }

        public override bool CanSeek
        {
            get { return fReader.BaseStream.CanSeek; }
        }

        public override bool CanWrite
        {
            get { return fReader.BaseStream.CanWrite; }
        }
        /// <summary>
        /// Length and Position report the underlying stream, not the logical offset in the stored
        /// file.
        /// </summary>
        public override long Length
        {
            get { return fReader.BaseStream.Length;
            }
        }
        public override long Position
        {
            get { return fReader.BaseStream.Position; }

            set { fReader.BaseStream.Position = value;   }
        }

        public bool Compressed
        {
            get { return fCompressed;   }
        }

        public override void Flush()
        { }

        /// <summary>
        /// A single call never crosses a block boundary, so callers may get short reads and must
        /// loop. It returns 0 once the current block is drained and no next-block offset remains.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            int result = 0;
            if ((fCurrentBlockSize == 0) && (fNextBlockOffset > 0)) {
                MoveToNextBlock();
            }
            if (count > fCurrentBlockSize) {
                count = fCurrentBlockSize;
            }
            if (count == 0) {
                return 0;
            }
            result = fReader.Read(buffer, offset, count);
            fCurrentBlockSize -= result;
            fTotalFileSize -= result;
            // Tracks the logical offset in the stored file, which is reported only through Seek.
            fPosition += result;
            if (fCurrentBlockSize < 0) {
                throw new Exception("Internal error current");
            }
            if (fTotalFileSize < 0) {
                throw new Exception("Internal error total");
            }
            return result;
        }

        /// <summary>
        /// Only Seek(0, SeekOrigin.Current) is supported, and it returns the count of payload bytes
        /// read; any other call throws.
        /// </summary>
        public override long Seek(long offset, SeekOrigin origin)
        {
            long result;
            if (origin == SeekOrigin.Current && offset == 0 ) {
                result = fPosition;
            }
            else {
                throw new Exception("Not implemented");
            }
            return result;
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }
    }
    #endregion
}
