using System.Runtime.InteropServices;

namespace Melnotro.Pcb.DataModel.Tools.PolyShapeClipper
{
    /// <summary>
    /// Walks the contours of an integer geometry set; null after the last.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IIntSetIterator
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IIntTrajectory First();

        [return: MarshalAs(UnmanagedType.Interface)]
        IIntTrajectory Next();
    }
}
