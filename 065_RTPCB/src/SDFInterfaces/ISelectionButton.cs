/*
 * Declares the COM contract for a selection button primitive. It restates the four IPrimitive
 * members in order, then adds a read-only parent plot and a visibility flag passed as a one-byte
 * boolean.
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
    [Guid("1D764730-9BF0-43FE-9C3C-E595D2D5F12A")]
    public interface ISelectionButton : IPrimitive
    {
        #region Properties
        /// <summary>
        /// This restatement keeps the inherited slots ahead of the button's own members.
        /// </summary>
        new nint GetProperty_IObjectHandle(); // read only
        new TViewablePrimitiveId GetProperty_ViewablePrimitiveId(); // read only
        new void SetProperty_BoundingRect(TRect argValue);
        new TRect GetProperty_BoundingRect();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPlot GetProperty_ParentPlot(); // read only
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Visible();
        void SetProperty_Visible([MarshalAs(UnmanagedType.I1)] bool argValue);
        #endregion
    }
}
