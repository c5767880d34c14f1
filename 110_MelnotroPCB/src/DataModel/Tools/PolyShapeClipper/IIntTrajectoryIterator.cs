using System.Runtime.InteropServices;

namespace Melnotro.Pcb.DataModel.Tools.PolyShapeClipper
{
    /// <summary>
    /// Walks the elements of a contour; null after the last.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IIntTrajectoryIterator
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IIntElement First();

        [return: MarshalAs(UnmanagedType.Interface)]
        IIntElement Next();
    }
}
