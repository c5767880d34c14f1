using System.Runtime.InteropServices;

namespace Melnotro.Pcb.DataModel.Tools.PolyShapeClipper
{
    /// <summary>
    /// The set operations of the host's integer geometry library (IntGeometryEntry.dll): it makes
    /// contour builders and empty sets, shifts input by an offset, and writes each boolean
    /// operation's result into its first set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IIntSetOperations
    {
        void SetOffset(Basic.TPoint aOffset);

        [return: MarshalAs(UnmanagedType.Interface)]
        IIntContourBuilder CreateContourBuilder();

        [return: MarshalAs(UnmanagedType.Interface)]
        IIntSet CreateEmptySet();

        void Union([MarshalAs(UnmanagedType.Interface)] IIntSet aSet1, [MarshalAs(UnmanagedType.Interface)] IIntSet aSet2);

        void Intersection([MarshalAs(UnmanagedType.Interface)] IIntSet aSet1, [MarshalAs(UnmanagedType.Interface)] IIntSet aSet2);

        void Difference([MarshalAs(UnmanagedType.Interface)] IIntSet aSet1, [MarshalAs(UnmanagedType.Interface)] IIntSet aSet2);

        void ExclusiveOr([MarshalAs(UnmanagedType.Interface)] IIntSet aSet1, [MarshalAs(UnmanagedType.Interface)] IIntSet aSet2);
    }
}
