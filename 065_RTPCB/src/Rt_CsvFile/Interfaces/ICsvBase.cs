using System.Runtime.InteropServices;

namespace Rt_CsvFile.Interfaces
{
    /// <summary>
    /// Base of the CSV file readers and writers.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICsvBase
    {
    }
}
