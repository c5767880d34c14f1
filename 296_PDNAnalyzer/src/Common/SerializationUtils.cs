/*
 * Binary and DataContract helpers. Byte arrays are written to a file stream with a length prefix
 * and read back in the same layout, and objects are converted to and from XML bytes with
 * DataContractSerializer.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace PDNAnalyzer.Common
{
    public static class SerializationUtils
    {
        /// <summary>
        /// Layout: one byte holding the size of the length field (4 for an int), then the
        /// BitConverter bytes of the length in machine byte order, then the data. A 10-byte array
        /// writes 1 + 4 + 10 = 15 bytes.
        /// </summary>
        public static void WriteBytesToFileStream(FileStream fstream, byte[] data)
        {
            int length = data.Length;
            byte[] lengthBytes = BitConverter.GetBytes(length);
            fstream.WriteByte((byte)lengthBytes.Length);
            fstream.Write(lengthBytes, 0, lengthBytes.Length);
            fstream.Write(data, 0, length);
        }

        /// <summary>
        /// Reads the layout written by WriteBytesToFileStream. Calls must follow the same order as
        /// the writes, since nothing marks where a block starts.
        /// </summary>
        public static byte[] ReadBytesFromFileStream(FileStream fstream)
        {
            int lengthBytesLength = fstream.ReadByte();
            byte[] lengthBytes = new byte[lengthBytesLength];
            fstream.Read(lengthBytes, 0, lengthBytesLength);
            int length = BitConverter.ToInt32(lengthBytes, 0);

            byte[] data = new byte[length];
            fstream.Read(data, 0, length);
            return data;
        }

        /// <summary>
        /// The serializer is built for the declared type T.
        /// </summary>
        public static byte[] SerializeToByteArray<T>(T sourceObj) where T : class
        {
            MemoryStream memoryStream = new MemoryStream();
            DataContractSerializer formatter = new DataContractSerializer(typeof(T));
            formatter.WriteObject(memoryStream, sourceObj);
            return memoryStream.ToArray();
        }

        /// <summary>
        /// Any failure while reading is replaced by a generic "Can not load file" exception, so the
        /// original error detail is not passed on.
        /// </summary>
        public static T DeserializeFromByteArray<T>(byte[] data) where T : class
        {
            T obj;
            MemoryStream memoryStream = new MemoryStream(data);
            DataContractSerializer formatter = new DataContractSerializer(typeof(T));
            try
            {
                obj = (T)formatter.ReadObject(memoryStream);
            }
            catch (Exception)
            {
                throw new Exception("Can not load file");
            }
            return obj;
        }
    }
}
