/*
 * Writes a callstack list together with its parameters to one of four targets: a named file, a new
 * byte array, an existing stream or a string.
 */
using System.IO;

namespace Melnotro.Performance {
    public interface ICallstackExporter {
        void ExportToFile (string fileName, ICallstackList callstacks, IParameters parameters);
        byte[] ExportToBytes (ICallstackList callstacks, IParameters parameters);
        void ExportToStream (Stream stream, ICallstackList callstacks, IParameters parameters);
        string ExportToText (ICallstackList callstacks, IParameters parameters);
    }
}
