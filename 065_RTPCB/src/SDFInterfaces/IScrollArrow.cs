/*
 * Declares the COM contract for a scroll arrow primitive. It restates the four IPrimitive members
 * in order so its own slots follow them. It then adds a read-only parent legend and direction,
 * plus visibility and mouse-over flags that are passed as one-byte booleans with separate getter
 * and setter slots.
 */
using BasicTypes;
using rt_basic;
using Rt_SimView;
using RT_VCLCallerInterface;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SDFInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("40796CA7-2176-4657-ADDE-E4114930AE4E")]
    public interface IScrollArrow : IPrimitive
    {
        #region Properties
        /// <summary>
        /// These restate IPrimitive's members because only members declared here enter this
        /// interface's vtable.
        /// </summary>
        new nint GetProperty_IObjectHandle(); // read only
        new TViewablePrimitiveId GetProperty_ViewablePrimitiveId(); // read only
        new void SetProperty_BoundingRect(TRect argValue);
        new TRect GetProperty_BoundingRect();
        [return: MarshalAs(UnmanagedType.Interface)]
        IWaveLegend GetProperty_ParentLegend(); // read only
        TScrollArrowDirection GetProperty_Direction(); // read only
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Visible();
        void SetProperty_Visible([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_MouseOver();
        void SetProperty_MouseOver([MarshalAs(UnmanagedType.I1)] bool argValue);
        #endregion
    }
}
