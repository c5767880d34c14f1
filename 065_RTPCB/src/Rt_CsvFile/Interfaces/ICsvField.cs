using System.Runtime.InteropServices;

namespace Rt_CsvFile.Interfaces
{
    /// <summary>
    /// One field of the current CSV record.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICsvField
    {
    }
}
