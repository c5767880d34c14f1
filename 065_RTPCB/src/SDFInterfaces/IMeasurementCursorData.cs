/*
 * Exposes to COM a measurement cursor data primitive: its handle, viewable id, bounding rectangle,
 * parent plot, visibility flag and height.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace SDFInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("1B505265-EC0F-4FA8-8B7E-21C0071DF3EC")]
    public interface IMeasurementCursorData : IPrimitive, IObjectInterface
    {
        /// <summary>
        /// Restated from base interfaces because COM vtables skip inherited members; keep this
        /// order.
        /// </summary>
        IntPtr GetProperty_IObjectHandle();
        BasicTypes.TViewablePrimitiveId GetProperty_ViewablePrimitiveId();
        void SetProperty_BoundingRect(TRect argValue);
        TRect GetProperty_BoundingRect();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPlot GetProperty_ParentPlot();

        /// <summary>
        /// Returned as a one-byte bool (I1), not a four-byte BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Visible();
        void SetProperty_Visible([MarshalAs(UnmanagedType.I1)] bool argValue);
        int GetProperty_Height();

    }   // IMeasurementCursorData
}   // SDFInterfaces
