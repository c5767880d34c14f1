/*
 * Reads and writes strings and tagged values in the binary criteria format. A plain string is an
 * Int32 byte count followed by bytes in EncodingUtils.Default. A variant is one tag byte from
 * ValueType, followed by a payload whose shape the tag decides; null and booleans carry no
 * payload. ReadVariant accepts more tags than WriteVariant produces, because the writer uses one
 * tag for each .NET type, except that integers get the smallest integer tag that holds them.
 */
using System;
using System.IO;
using System.Text;

namespace Melnotro.BOM.Filtering
{
    internal static class DxUtils
    {
        public static string ReadString(BinaryReader reader)
        {
            int length = reader.ReadInt32();
            var bytes = reader.ReadBytes(length);
            return EncodingUtils.Default.GetString(bytes);
        }

        public static void WriteString(BinaryWriter writer, string value)
        {
            int numBytes = EncodingUtils.Default.GetByteCount(value);
            writer.Write(numBytes);
            var bytes = EncodingUtils.Default.GetBytes(value);
            writer.Write(bytes);
        }

        /// <summary>
        /// Tag byte that opens every variant; the numbers are the values stored in the stream.
        /// </summary>
        private enum ValueType : byte
        {
            Null = 0,
            List = 1,
            Int8 = 2,
            Int16 = 3,
            Int32 = 4,
            Extended = 5,
            String = 6,
            Ident = 7,
            False = 8,
            True = 9,
            Binary = 10,
            Set = 11,
            LString = 12,
            Nil = 13,
            Collection = 14,
            Single = 15,
            Currency = 16,
            Date = 17,
            WString = 18,
            Int64 = 19,
            UTF8String = 20,
            Double = 21,
        }

        public static object ReadVariant(BinaryReader reader)
        {
            // Tags with no case below, such as List, Set or Binary, fall to the default branch and
            // throw.
            var valType = (ValueType)reader.ReadByte();
            switch (valType)
            {
                case ValueType.Null:
                case ValueType.Nil:
                    return null;
                case ValueType.Int8:
                    // Int8 is read as a byte, so an int that was written in the range 0 to 255
                    // comes back as a byte, not an int.
                    return reader.ReadByte();
                case ValueType.Int16:
                    return reader.ReadInt16();
                case ValueType.Int32:
                    return reader.ReadInt32();
                case ValueType.Extended:
                case ValueType.Double:
                    return reader.ReadDouble();
                case ValueType.String:
                case ValueType.LString:
                    return ReadString();
                case ValueType.False:
                case ValueType.True:
                    return valType == ValueType.True;
                case ValueType.WString:
                    return ReadWideString();
                case ValueType.Single:
                    return reader.ReadSingle();
                case ValueType.Currency:
                case ValueType.Int64:
                    // Currency and Int64 both return the raw Int64 payload unchanged.
                    return reader.ReadInt64();
                case ValueType.Date:
                    // The Date payload is an OLE Automation date stored as a double.
                    return DateTime.FromOADate(reader.ReadDouble());
                default:
                    throw new Exception($"Invalid value type: {valType}");
            }

            string ReadString()
            {
                // String has a one-byte length, so at most 255 bytes; LString has an Int32 length.
                int length = valType == ValueType.String ? reader.ReadByte() : reader.ReadInt32();
                var bytes = reader.ReadBytes(length);
                return EncodingUtils.Default.GetString(bytes);
            }

            string ReadWideString()
            {
                int length = reader.ReadInt32();
                // The length counts UTF-16 code units, two bytes each.
                var bytes = reader.ReadBytes(length * 2);
                return Encoding.Unicode.GetString(bytes);
            }
        }

        public static void WriteVariant(BinaryWriter writer, object value)
        {
            switch (value)
            {
                case null:
                    writer.Write((byte)ValueType.Null);
                    return;
                case byte:
                case short:
                case int:
                    // byte, short and int share one path and are written with the smallest integer
                    // tag that holds the value.
                    WriteInteger(Convert.ToInt32(value));
                    return;
                case double d:
                    // A double is written with the Extended tag; ReadVariant reads Extended and
                    // Double the same way.
                    writer.Write((byte)ValueType.Extended);
                    writer.Write(d);
                    return;
                case string s:
                    // Strings are always written as WString, never as String or LString.
                    WriteWideString(s);
                    return;
                case bool b:
                    writer.Write(b ? (byte)ValueType.True : (byte)ValueType.False);
                    return;
                case float f:
                    writer.Write((byte)ValueType.Single);
                    writer.Write(f);
                    return;
                case long l:
                    writer.Write((byte)ValueType.Int64);
                    writer.Write(l);
                    return;
                case DateTime dt:
                    writer.Write((byte)ValueType.Date);
                    writer.Write(dt.ToOADate());
                    return;
                default:
                    throw new Exception($"Invalid value type: {value.GetType()}");
            }

            void WriteInteger(int number)
            {
                // Examples: 200 is written as Int8, -1 and 300 as Int16 (no negative number fits
                // Int8), and 70000 as Int32.
                if (number is >= byte.MinValue and <= byte.MaxValue)
                {
                    writer.Write((byte)ValueType.Int8);
                    writer.Write((byte)number);
                    return;
                }

                if (number is >= short.MinValue and <= short.MaxValue)
                {
                    writer.Write((byte)ValueType.Int16);
                    writer.Write((short)number);
                    return;
                }
                writer.Write((byte)ValueType.Int32);
                writer.Write(number);
            }

            void WriteWideString(string str)
            {
                writer.Write((byte)ValueType.WString);
                // str.Length is the count of UTF-16 code units, which matches Encoding.Unicode's
                // two bytes per unit. "Ab" writes the tag, the count 2 and four bytes.
                writer.Write(str.Length);
                var bytes = Encoding.Unicode.GetBytes(str);
                writer.Write(bytes);
            }
        }
    }
}
