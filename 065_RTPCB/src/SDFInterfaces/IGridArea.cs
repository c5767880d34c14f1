/*
 * Exposes to COM a plot's grid area primitive: its handle, viewable id, bounding rectangle, parent
 * plot and grid edges.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace SDFInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("A35FF9FF-FC1F-4D61-AA4E-B5D1F091B953")]
    public interface IGridArea : IPrimitive, IObjectInterface
    {
        /// <summary>
        /// COM ignores interface inheritance, so base members such as this are restated here;
        /// declaration order sets the vtable slots, so don't reorder.
        /// </summary>
        IntPtr GetProperty_IObjectHandle();
        BasicTypes.TViewablePrimitiveId GetProperty_ViewablePrimitiveId();
        void SetProperty_BoundingRect(TRect argValue);
        TRect GetProperty_BoundingRect();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPlot GetProperty_ParentPlot();
        int GetProperty_GridLeft();
	    int GetProperty_GridRight();
	    int GetProperty_GridWidth();
	    int GetProperty_GridHeight();
	    int GetProperty_GridBottom();
        int GetProperty_GridTop();
	    /// <summary>
	    /// Only the bottom and top edges can be set through this interface.
	    /// </summary>
	    void SetProperty_GridBottom(int argValue);
        void SetProperty_GridTop(int argValue);

    }   // IGridArea
}   // SDFInterfaces
