using System.IO;
using System.Text;

namespace Melnotro.BOM
{
    /// <summary>
    /// Reads and writes an object as a text document of records (see
    /// <see cref="ParametricDocumentReader"/>) in the encoding the formatter gives; a derived
    /// formatter says which records make up its object.
    /// </summary>
    public abstract class ParametricDocumentAsciiFormatter
    {
        protected abstract Encoding GetEncoding();

        protected abstract object ReadRecords(ParametricDocumentReader reader);

        protected abstract void WriteRecords(ParametricDocumentWriter writer, object obj);

        public object Read(Stream stream)
        {
            using (var reader = new StreamReader(stream, GetEncoding(), true, 4096, true))
                return ReadRecords(new ParametricDocumentReader(reader));
        }

        public object Read(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
                return Read(stream);
        }

        public void Write(Stream stream, object obj)
        {
            using (var writer = new StreamWriter(stream, GetEncoding(), 4096, true))
                WriteRecords(new ParametricDocumentWriter(writer), obj);
        }

        public void Write(string fileName, object obj)
        {
            using (var stream = File.Create(fileName))
                Write(stream, obj);
        }
    }
}
