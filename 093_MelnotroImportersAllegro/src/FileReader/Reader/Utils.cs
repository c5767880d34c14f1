/*
 * Low-level readers for the binary board file: fixed-size numbers read through a shared four-byte
 * buffer, zero-terminated and fixed-length strings that realign the stream to a four-byte
 * boundary, and small value conversions. ReadBuffer underlies every fixed-size read and turns an
 * early end of stream into InvalidOperationException.
 */
using System;
using System.IO;
using System.Text;
using Melnotro.Importers.Allegro.FileReader.BoardData;
using Melnotro.Importers.Allegro.FileReader.Common;
using Melnotro.Importers.Allegro.FileReader.Reader.Dto;

namespace Melnotro.Importers.Allegro.FileReader.Reader
{
    internal static class Utils
    {
        /// <summary>
        /// Scratch buffer reused by every 32-bit read; each read converts it right away, before the
        /// next read overwrites it.
        /// </summary>
        private static readonly byte[] ByteArray4 = new byte[4];
        /// <summary>
        /// No byte order mark and throwOnInvalidBytes set to true, so bad UTF-8 raises
        /// DecoderFallbackException, which the fixed-length ReadString catches.
        /// </summary>
        private static readonly UTF8Encoding Utf8Encoding = new(false, true);

        /// <summary>
        /// Loops because Stream.Read may return fewer bytes than asked for; a return of 0 means end
        /// of stream before the buffer is full.
        /// </summary>
        public static void ReadBuffer(Stream stream, byte[] buffer)
        {
            int bufferLen = buffer.Length;
            int bufferPos = 0;

            while (bufferPos < bufferLen)
            {
                int bytesRead = stream.Read(buffer, bufferPos, bufferLen - bufferPos);
                if (bytesRead == 0)
                {
                    throw new InvalidOperationException("Unexpected end of file");
                }

                bufferPos += bytesRead;
            }
        }

        public static int ReadInt32(Stream stream)
        {
            ReadBuffer(stream, ByteArray4);

            // BitConverter uses the machine's byte order, which is little-endian on common
            // platforms.
            return BitConverter.ToInt32(ByteArray4, 0);
        }

        public static uint ReadUInt32(Stream stream)
        {
            ReadBuffer(stream, ByteArray4);

            return BitConverter.ToUInt32(ByteArray4, 0);
        }

        public static double ReadDouble(Stream stream)
        {
            // For example, a high word of 0x3FF00000 and a low word of 0 give the bits
            // 0x3FF0000000000000, which is 1.0.
            long high = Utils.ReadInt32(stream);
            uint low = (uint)Utils.ReadInt32(stream);
            // The high word is read first. Only low is cast to uint, so its sign bit does not fill
            // the upper half.
            long bits = (high << 32) | low;

            return BitConverter.Int64BitsToDouble(bits);
        }

        public static void CheckIsAligned(uint count)
        {
            if (count % 4 != 0)
            {
                throw new InvalidOperationException($"Bytes count {count} is not aligned");
            }
        }

        public static void AlignPointer(Stream stream)
        {
            // Rounds up to the next multiple of four: 5 becomes 8, and 8 stays 8.
            stream.Position = (stream.Position + 3) / 4 * 4;
        }

        /// <summary>
        /// Each byte becomes one char with no decoding, up to a zero byte; for example, "AB"
        /// followed by 0 read from position 0 ends at 3 and is aligned to 4.
        /// </summary>
        public static string ReadString(Stream stream)
        {
            string res = String.Empty;
            while (true)
            {
                int c = stream.ReadByte();
                if (c == 0)
                {
                    AlignPointer(stream);

                    return res;
                }

                if (c == -1)
                {
                    throw new InvalidOperationException("Unexpected end of file");
                }

                res += (char)c;
            }
        }

        public static string ReadString(Stream stream, int length)
        {
            // A negative length returns an empty string without reading anything.
            if (length < 0)
            {
                return String.Empty;
            }

            string res = String.Empty;
            byte[] buf = new byte[length];
            ReadBuffer(stream, buf);
            // The text ends at the first zero byte, or takes the whole buffer if there is none,
            // yet all length bytes have already been consumed.
            int i = Array.IndexOf(buf, (byte)0);
            i = i == -1 ? buf.Length : i;
            try
            {
                res = Utf8Encoding.GetString(buf, 0, i);
            }
            catch (DecoderFallbackException)
            {
                // Strict UTF-8 failed, so ASCII is used instead, and it turns bytes above 0x7F
                // into '?'.
                res = Encoding.ASCII.GetString(buf, 0, i);
            }

            AlignPointer(stream);

            return res;
        }

        public static uint ReadObjectId(Stream stream)
        {
            uint uid = ReadUInt32(stream);
            return uid;
        }

        public static int ReadCoord(Stream stream)
        {
            int coord = ReadInt32(stream);
            return coord;
        }

        public static DWord ReadDWord(Stream stream)
        {
            uint value = ReadUInt32(stream);

            return new DWord(value);
        }

        public static double ConvertMetersToMils(double value)
        {
            // One meter is 1/0.0254 inches, times 1000 mils per inch; for example, 0.001 m gives
            // about 39.37 mils.
            return value * 39370.078740157;
        }

        public static SymbolType ConvertSymbolType(uint value, string errorMessage)
        {
            // Unknown values log a warning and map to None instead of throwing.
            if (Enum.IsDefined(typeof(SymbolType), (int)value))
            {
                return (SymbolType)value;
            }

            BinaryFileReaderLogger.LogWarn($"{errorMessage}: {value}. Used value: {SymbolType.None}");

            return SymbolType.None;
        }
    }
}
