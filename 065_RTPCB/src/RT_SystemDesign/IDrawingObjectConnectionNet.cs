using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// One net of a connection, from a pin of one side to a pin of the other.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDrawingObjectConnectionNet
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDesignator();
    }
}
