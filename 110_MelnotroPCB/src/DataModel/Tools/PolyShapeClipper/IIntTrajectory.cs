using System.Runtime.InteropServices;

namespace Melnotro.Pcb.DataModel.Tools.PolyShapeClipper
{
    /// <summary>
    /// One contour (outline or hole) of the integer geometry library.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IIntTrajectory
    {
        bool IsHole();

        [return: MarshalAs(UnmanagedType.Interface)]
        IIntTrajectoryIterator Iterator();
    }
}
