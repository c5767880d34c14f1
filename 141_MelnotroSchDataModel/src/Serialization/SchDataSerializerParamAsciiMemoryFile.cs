/*
 * Redirects the ASCII parameter serializer's file input and output to a memory-mapped file held in
 * MemoryFile instead of a path on disk.
 */
using System.IO;
using System.IO.MemoryMappedFiles;

namespace Melnotro.Sch.DataModel.Serialization;

public class SchDataSerializerParamAsciiMemoryFile: SchDataSerializerParamAscii
{
    public MemoryFileWrapper MemoryFile { get; private set; }

    /// <summary>
    /// Passing an empty path stops the base constructor from loading, so loading happens here only
    /// after MemoryFile is set. In write mode MemoryFile stays null until the first save.
    /// </summary>
    public SchDataSerializerParamAsciiMemoryFile(MemoryFileWrapper file, int openMode) : base(string.Empty, openMode)
    {
        if (openMode == OpenModeRead)
        {
            MemoryFile = file;
            LoadAsANSI();
        }
    }

    protected override void SaveFile(MemoryStream stream)
    {
        // Each save disposes any earlier mapping and creates a new one from the length of the
        // written data.
        MemoryFile?.Dispose();
        MemoryFile = new MemoryFileWrapper(stream.Length);
        using var memoryFileWriter = MemoryFile.File.CreateViewStream();
        stream.Position = 0;
        stream.CopyTo(memoryFileWriter);
    }

    protected override byte[] ReadFile()
    {
        // The view stream may be longer than the written data because of page rounding, so
        // the trailing zero padding is trimmed after reading.
        using var memoryFileReader = MemoryFile.File.CreateViewStream();
        if (memoryFileReader.Length == 0)
        {
            return null;
        }
        var data = new byte[memoryFileReader.Length];
        memoryFileReader.Read(data, 0, (int)memoryFileReader.Length);
        var length = data.Length;
        while (length > 0 && data[length - 1] == 0)
        {
            length--;
        }
        System.Array.Resize(ref data, length);
        return data;
    }
}
