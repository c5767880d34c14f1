/*
 * Works as the counterpart of ICallstackExporter: it reads a callstack list and its parameters
 * back from a file, byte array, stream or string, and returns both through out parameters.
 */
using System.IO;

namespace Melnotro.Performance;

public interface ICallstackImporter {
    void ImportFromFile (string fileName, out ICallstackList callstacks, out IParameters parameters);
    void ImportFromBytes (byte[] bytes, out ICallstackList callstacks, out IParameters parameters);
    void ImportFromStream (Stream stream, out ICallstackList callstacks, out IParameters parameters);
    void ImportFromText (string value, out ICallstackList callstacks, out IParameters parameters);
}
