/*
 * Adapts a .NET Stream to the COM IStream interface so native code can read, write, seek and size
 * it. Each call goes straight to the wrapped stream, which this class never disposes. Counts and
 * positions are written through raw pointers with Marshal, and only when the pointer is non-zero.
 * Revert, region locking and cloning throw NotSupportedException.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using STATSTG = System.Runtime.InteropServices.ComTypes.STATSTG;

namespace Melnotro.Dxp.Classes
{
    /// <summary>
    /// A .NET stream handed to the host as a COM IStream (documents save themselves to it): reads,
    /// writes, seeks and sizes go to the stream; the count and position out-parameters are filled
    /// when the caller passes them.
    /// </summary>
    public class ManagedIStream : IStream
    {
        private readonly Stream stream;

        public ManagedIStream(Stream aStream)
        {
            stream = aStream ?? throw new ArgumentNullException(nameof(aStream));
        }

        public void Read(byte[] pv, int cb, IntPtr pcbRead)
        {
            // Stream.Read may return fewer than cb bytes, and zero at the end of the stream; the
            // actual count is what the caller receives.
            int read = stream.Read(pv, 0, cb);
            if (pcbRead != IntPtr.Zero)
                Marshal.WriteInt32(pcbRead, read);
        }

        public void Write(byte[] pv, int cb, IntPtr pcbWritten)
        {
            stream.Write(pv, 0, cb);
            // Stream.Write either writes every byte or throws, so cb is reported as the written
            // count.
            if (pcbWritten != IntPtr.Zero)
                Marshal.WriteInt32(pcbWritten, cb);
        }

        public void Seek(long dlibMove, int dwOrigin, IntPtr plibNewPosition)
        {
            // The COM seek origins set, current and end are 0, 1 and 2, the same values as
            // SeekOrigin Begin, Current and End, so a plain cast maps them.
            long position = stream.Seek(dlibMove, (SeekOrigin)dwOrigin);
            if (plibNewPosition != IntPtr.Zero)
                Marshal.WriteInt64(plibNewPosition, position);
        }

        public void SetSize(long libNewSize) => stream.SetLength(libNewSize);

        public void CopyTo(IStream pstm, long cb, IntPtr pcbRead, IntPtr pcbWritten)
        {
            var buffer = new byte[81920];
            long total = 0;
            // Copies in 81920-byte chunks until cb bytes are copied or the stream ends. For cb
            // 200000 the reads are 81920, 81920 and 36160. The same total is reported as both read
            // and written.
            while (total < cb)
            {
                int read = stream.Read(buffer, 0, (int)Math.Min(buffer.Length, cb - total));
                if (read == 0)
                    break;
                pstm.Write(buffer, read, IntPtr.Zero);
                total += read;
            }
            if (pcbRead != IntPtr.Zero)
                Marshal.WriteInt64(pcbRead, total);
            if (pcbWritten != IntPtr.Zero)
                Marshal.WriteInt64(pcbWritten, total);
        }

        public void Commit(int grfCommitFlags) => stream.Flush();

        public void Revert() => throw new NotSupportedException();

        public void LockRegion(long libOffset, long cb, int dwLockType) => throw new NotSupportedException();

        public void UnlockRegion(long libOffset, long cb, int dwLockType) => throw new NotSupportedException();

        public void Stat(out STATSTG pstatstg, int grfStatFlag)
        {
            // Only the type and length are filled in; the name and dates stay default whatever
            // grfStatFlag asks for.
            pstatstg = new STATSTG { type = 2 /* STGTY_STREAM */, cbSize = stream.Length };
        }

        public void Clone(out IStream ppstm) => throw new NotSupportedException();
    }
}
