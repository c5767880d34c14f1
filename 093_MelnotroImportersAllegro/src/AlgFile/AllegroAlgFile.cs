/*
 * Wraps a line reader over a text file: Open or the constructor attaches a StreamReader,
 * GetNextLine pulls lines one at a time, and Dispose or Close releases it and resets the progress
 * step.
 */
namespace Melnotro.Importers.Allegro.AlgFile;

internal class AllegroAlgFile : IDisposable
{
    private StreamReader? fileReader;

    public AllegroAlgFile()
    {
    }

    public AllegroAlgFile(StreamReader streamReader)
    {
        FileReader = streamReader; //set accessor will set BytesPerPercent
    }

    public void Dispose()
    {
        FileReader?.Dispose();
        FileReader = null;
    }

    public long BytesPerPercent { get; private set; }
    private StreamReader? FileReader
    {
        get => fileReader;
        set
        {
            fileReader = value;
            // Progress step in whole bytes per percent, e.g. a 12,345-byte stream gives 123; with
            // no reader it becomes long.MaxValue.
            BytesPerPercent = fileReader != null ? fileReader.BaseStream.Length / 100 : long.MaxValue;
        }
    }

    public bool Open(string fileName)
    {
        Dispose();
        if (!File.Exists(fileName))
        {
            return false;
        }

        FileReader = new StreamReader(fileName);
        return true;
    }

    public string GetNextLine()
    {
        return FileReader?.ReadLine() ?? string.Empty;
    }

    public bool IsEof()
    {
        return FileReader.EndOfStream;
    }

    public void Close()
    {
        Dispose();
    }
}
