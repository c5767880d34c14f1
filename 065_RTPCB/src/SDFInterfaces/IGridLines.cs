/*
 * Exposes to COM a plot's grid lines primitive: its handle, viewable id, bounding rectangle,
 * parent plot and line type.
 */
using System;
using System.Runtime.InteropServices;
using BasicTypes;

namespace SDFInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("86A49998-FF5B-4125-B390-B0FA48DA318A")]
    public interface IGridLines : IPrimitive, IObjectInterface
    {
        /// <summary>
        /// Restated from IObjectInterface because COM vtables ignore inheritance; keep the order.
        /// </summary>
        IntPtr GetProperty_IObjectHandle();
        BasicTypes.TViewablePrimitiveId GetProperty_ViewablePrimitiveId();
        void SetProperty_BoundingRect(rt_basic.TRect argValue);
        rt_basic.TRect GetProperty_BoundingRect();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPlot GetProperty_ParentPlot();
        TGridLineType GetProperty_GridLineType();

    }   // IGridLines
}   // SDFInterfaces
