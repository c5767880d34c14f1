/*
 * Extension methods over the COM IStream that return byte counts as out values instead of through
 * unmanaged pointers. Each core call allocates a small unmanaged slot for the count, reads it
 * back, and frees it in finally. A COMException turns into a false result, and the count is still
 * returned. The generic overloads copy values to or from a byte buffer and pass it through the
 * byte versions.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Melnotro.Importers.Dratatia.Utils
{
    public static class StreamUtils
    {
        /// <summary>
        /// Seek origin meaning relative to the current position, as in the COM STREAM_SEEK values.
        /// </summary>
        public const int STREAM_SEEK_CUR = 0x01;

        public static bool Read(this IStream stream, byte[] dest, int size, out int rd)
        {
            // Four bytes hold the 32-bit count that IStream writes.
            IntPtr pBytesRead = Marshal.AllocHGlobal(4);
            try
            {
                stream.Read(dest, size, pBytesRead);
                rd = Marshal.ReadInt32(pBytesRead);
            }
            catch (COMException)
            {
                // After a COM error, the count is still read, so the caller learns how much was
                // transferred; false marks the failure.
                rd = Marshal.ReadInt32(pBytesRead);
                return false;
            }
            finally
            {
                Marshal.FreeHGlobal(pBytesRead);
            }

            return true;
        }

        public static bool Read<T>(this IStream stream, T[] dest, int size, out int rd) where T : unmanaged
        {
            // The size is in bytes, not elements; e.g. filling an int[4] needs size 16. The copy
            // happens even when the read failed.
            byte[] bytes = new byte[size];
            bool result = stream.Read(bytes, size, out rd);
            Buffer.BlockCopy(bytes, 0, dest, 0, size);
            return result;
        }

        public static bool Read<T>(this IStream stream, ref T dest, int size, out int rd) where T : struct
        {
            byte[] bytes = new byte[size];
            bool result = stream.Read(bytes, size, out rd);

            // On failure, dest keeps its previous value.
            if (result)
            {
                // Pinning keeps the buffer in place while its address is converted into a struct.
                var handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
                try
                {
                    dest = Marshal.PtrToStructure<T>(handle.AddrOfPinnedObject());
                }
                finally
                {
                    handle.Free();
                }
            }

            return result;
        }

        public static bool Write<T>(this IStream stream, T src, int size, out int rd) where T : struct
        {
            // rawBytes holds every byte of the value; size picks how many of them the stream is
            // asked to write, and rd returns the count written.
            byte[] rawBytes = MemoryMarshal.AsBytes(MemoryMarshal.CreateReadOnlySpan(ref src, 1)).ToArray();
            return stream.Write(rawBytes, size, out rd);
        }

        public static bool Write<T>(this IStream stream, T[] src, int size, out int rd) where T : unmanaged
        {
            // The whole array becomes bytes, and size again counts bytes, e.g. 8 for a 2-element
            // int array.
            byte[] rawBytes = MemoryMarshal.AsBytes(src.AsSpan()).ToArray();
            return stream.Write(rawBytes, size, out rd);
        }

        public static bool Write(this IStream stream, byte[] src, int size, out int rd)
        {
            // Same slot pattern as Read; here it receives the number of bytes written.
            IntPtr pBytesRead = Marshal.AllocHGlobal(4);
            try
            {
                stream.Write(src, size, pBytesRead);
                rd = Marshal.ReadInt32(pBytesRead);
            }
            catch (COMException)
            {
                rd = Marshal.ReadInt32(pBytesRead);
                return false;
            }
            finally
            {
                Marshal.FreeHGlobal(pBytesRead);
            }

            return true;
        }

        public static void Seek(this IStream stream, long dlibMove, int dwOrigin, out ulong libNewPosition)
        {
            // Eight bytes hold the 64-bit position that Seek reports.
            IntPtr libNewPos = Marshal.AllocHGlobal(8);
            try
            {
                stream.Seek(dlibMove, dwOrigin, libNewPos);
                // The new absolute position is read from the slot before the finally block frees
                // it.
                libNewPosition = (ulong)Marshal.ReadInt64(libNewPos);
            }
            finally
            {
                Marshal.FreeHGlobal(libNewPos);
            }
        }
    }
}
