using System;
using System.IO;

namespace Melnotro.Sch.DataModel.Serialization
{
    /// <summary>
    /// The binary format of the older files: the values one after another in a plain file, each in
    /// the binary form the base serializer gives its kind; no names and no streams, so a value is
    /// found by its place (Position and Seek). A file opened for reading is read whole at once; a
    /// file opened for writing (mode 0xFF00) is written on Flush.
    /// </summary>
    public class SchDataSerializerBinary : SchDataSerializer, IDisposable
    {
        private const int CreateWritingMode = 0xFF00;

        private readonly string fileName;
        private readonly bool writing;
        private readonly MemoryStream data;

        public SchDataSerializerBinary(string file, int openMode)
        {
            fileName = file;
            writing = openMode == CreateWritingMode;
            data = writing ? new MemoryStream() : new MemoryStream(File.ReadAllBytes(file));
        }

        public void Dispose()
        {
            data.Dispose();
        }

        public override int Position() => (int)data.Position;

        public override void Seek(int argPosition)
        {
            data.Position = argPosition;
        }

        public override int Size() => (int)data.Length;

        /// <summary>
        /// Values carry no names: one is there while the data lasts.
        /// </summary>
        public override bool HasValue(string argName) => data.Position < data.Length;

        public override RT_SchDataModel.TSerializerType GetSerializerType() => RT_SchDataModel.TSerializerType.eSerializeBinary;

        protected override int WriteData(byte[] buffer, long size, string name)
        {
            int count = Convert.ToInt32(size);
            data.Write(buffer, 0, count);
            return count;
        }

        protected override int WriteData(byte value, string name)
        {
            data.WriteByte(value);
            return 1;
        }

        /// <summary>
        /// Returns how many bytes were there; the base serializer checks the count.
        /// </summary>
        protected override int ReadData(out byte[] buffer, long size, string name)
        {
            buffer = new byte[size];
            return data.Read(buffer, 0, Convert.ToInt32(size));
        }

        protected override int ReadData(out byte value, string name)
        {
            int read = data.ReadByte();
            value = read < 0 ? (byte)0 : (byte)read;
            return read < 0 ? 0 : 1;
        }

        /// <summary>
        /// The file has one sequence of values and no streams to open, find or close.
        /// </summary>
        public override void StartStream(string argSection, string argName)
        {
        }

        public override bool StreamExists(string argSection, string argName) => false;

        public override void EndStream()
        {
        }

        public override void FindCloseStream()
        {
        }

        public override bool FindFirstStream(string argName) => false;

        public override bool FindNextStream() => false;

        public override void Flush()
        {
            if (writing)
            {
                File.WriteAllBytes(fileName, data.ToArray());
            }
        }
    }
}
