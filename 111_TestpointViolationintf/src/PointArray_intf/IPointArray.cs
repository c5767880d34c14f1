/*
 * Declares a COM-visible, IUnknown-bound array of coordinate points that joins the generic and
 * non-generic dynamic-array contracts with length, indexed get and set, and an enumerator.
 */
using Melnotro.Pcb.DataModel.Net.Common;
using System.Runtime.InteropServices;

namespace PointArray_intf
{
    [ComVisible(true)]
    [Guid("400E77FC-1F0A-4D47-BC80-B89D960B1AA5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPointArray : TypeWrapperInterfaces.IDynamicArray<RT_PCB.TCoordPointWrapper>, TypeWrapperInterfaces.IDynamicArray
    {
        int GetLength();
        RT_PCB.TCoordPointWrapper GetItems(int argIndex);
        /// <summary>
        /// The point is marshaled only toward the callee.
        /// </summary>
        void SetItems(int argIndex, [In] RT_PCB.TCoordPointWrapper argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        CoordPointEnumerator_intf.ICoordPointEnumerator GetEnumerator();
    }
}
