using System.Runtime.InteropServices;

namespace ComparisonManager.Interfaces
{
    /// <summary>
    /// What the host creates by name to reach the comparison manager.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComparisonManagerFactory
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IComparisonManager GetComparisonManager();
    }
}
