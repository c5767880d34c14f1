/*
 * Reads fields from the legacy MBA binary format. Every typed read first consumes a two-byte
 * data-type tag and throws if it is not the expected kind, then reads the payload. Strings come
 * either with a four-byte length prefix or zero-terminated, and both are decoded as UTF-8.
 * References are 16-byte GUIDs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using CSharpPlugin.PCBLoad.Legacy;

namespace CSharpPlugin.Utils
{
    internal static class BinaryReaderExtensions
    {
        public static string ReadPString(this BinaryReader reader)
        {
            // The prefix counts bytes, not characters: a prefix of 5 followed by 5 bytes yields
            // one string, and a multi-byte UTF-8 character uses several of those bytes.
            var size = reader.ReadInt32();
            var bytes = reader.ReadBytes(size);
            return Encoding.UTF8.GetString(bytes);
        }

        public static string ReadCString(this BinaryReader reader)
        {
            var resultBytes = new List<byte>();
            // Bytes are collected until a zero byte. The terminator is consumed but not included,
            // and ReadByte throws EndOfStreamException if the stream ends first.
            for (var i = reader.ReadByte(); i != 0; i = reader.ReadByte())
            {
                resultBytes.Add(i);
            }

            return Encoding.UTF8.GetString(resultBytes.ToArray());
        }

        public static void Skip(this BinaryReader reader, int bytesCount)
        {
            // Advances by reading and discarding the bytes, so it also works on streams that
            // cannot seek.
            reader.ReadBytes(bytesCount);
        }

        public static MBASerializationDataType ReadMBADataType(this BinaryReader reader)
        {
            // The tag is stored as a 16-bit integer and cast straight to the enum without a range
            // check.
            return (MBASerializationDataType)reader.ReadInt16();
        }

        public static byte[] ReadMBAGUID(this BinaryReader reader)
        {
            return reader.ReadBytes(16);
        }

        public static byte[] ReadMBAValue(this BinaryReader reader, int bytesCount)
        {
            var dataType = reader.ReadMBADataType();

            // On a mismatch the two tag bytes have already been consumed when the exception is
            // thrown.
            if (dataType != MBASerializationDataType.sdtValue)
            {
                throw new Exception("Invalid data type: " + dataType);
            }

            return reader.ReadBytes(bytesCount);
        }

        public static string ReadMBAString(this BinaryReader reader)
        {
            var dataType = reader.ReadMBADataType();

            if (dataType != MBASerializationDataType.sdtString)
            {
                throw new Exception("Invalid data type: " + dataType);
            }

            return reader.ReadPString();
        }

        public static byte[] ReadMBAReference(this BinaryReader reader)
        {
            var dataType = reader.ReadMBADataType();

            if (dataType != MBASerializationDataType.sdtRefObject)
            {
                throw new Exception("Invalid data type: " + dataType);
            }

            // A reference payload is the 16 raw GUID bytes that follow the tag.
            return reader.ReadMBAGUID();
        }
    }
}
