/*
 * Reads fixed-length strings and blittable structs from a Stream, or from a BinaryReader's
 * BaseStream. The BinaryReader overloads go straight to BaseStream. The overloads that take no
 * encoding use ISO-8859-1, which maps each byte to the char with the same code, so the string has
 * strLength chars.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Melnotro.Importers.Common.Utils;

public static class StreamExtensions
{
    /// <summary>
    /// Makes one Read call into a buffer of strLength bytes and then decodes the whole buffer.
    /// </summary>
    public static string ReadBytesAsString(this Stream stream, Int32 strLength, Encoding encoding)
    {
        var stringBytes = new byte[strLength];
        stream.Read(stringBytes, 0, strLength);
        return encoding.GetString(stringBytes);
    }

    public static string ReadBytesAsString(this Stream stream, Int32 strLength)
    {
        return stream.ReadBytesAsString(strLength, Encoding.GetEncoding("ISO-8859-1"));
    }

    public static string ReadBytesAsString(this BinaryReader reader, Int32 strLength)
    {
        return reader.ReadBytesAsString(strLength, Encoding.GetEncoding("ISO-8859-1"));
    }

    public static string ReadBytesAsString(this BinaryReader reader, Int32 strLength, Encoding encoding)
    {
        return reader.BaseStream.ReadBytesAsString(strLength, encoding);
    }

    public static void ReadStruct<T>(this BinaryReader reader, out T data) where T : struct
    {
        ReadStruct(reader.BaseStream, out data);
    }

    /// <summary>
    /// Loops because Read may return fewer bytes than requested: a 12-byte struct can arrive as a
    /// read of 5 and then a read of 7. MemoryMarshal.Read then takes the bytes in T's in-memory
    /// layout.
    /// </summary>
    public static void ReadStruct<T>(this Stream stream, out T data) where T : struct
    {
        int len = Marshal.SizeOf<T>();
        var bytes = new byte[len];
        int read = 0;
        while (read < len)
        {
            int n = stream.Read(bytes, read, len - read);
            if (n == 0)
                break;
            read += n;
        }
        // A short read throws rather than leaving zero bytes in the struct.
        if (read < len)
            throw new EndOfStreamException();
        data = MemoryMarshal.Read<T>(bytes);
    }
}
