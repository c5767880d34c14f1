using System.Runtime.InteropServices;

namespace Melnotro.Pcb.DataModel.Tools.PolyShapeClipper
{
    /// <summary>
    /// A set of outlines and holes in the integer geometry library.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IIntSet
    {
        void AddOutlineOrHole([MarshalAs(UnmanagedType.Interface)] IIntTrajectory aContour, bool aIsHole);

        [return: MarshalAs(UnmanagedType.Interface)]
        IIntSetIterator Iterator();

        void Inflate(int aDistance);

        void OrderContours();

        void CleanUp();
    }
}
