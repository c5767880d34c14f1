/*
 * Declares the COM contract for a command that graphically edits a schematic component's
 * placement, published to native code as an IUnknown-based interface under a fixed IID. It shares
 * the lifecycle, drawing, message and input callbacks, pause hooks and completion queries used by
 * the other graphical edit commands. GetObjectHandle exposes the object being edited as an
 * IGraphicalObject pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    #region COM Interface Definition for IProcessGraphicallyEditComponentPlacementCmd
    /// <summary>
    /// An abstract interface that all COM classes that implement the process of
    /// graphically editing a schematic component 's placement must implement.
    /// </summary>

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("3F80CF6E-9867-4537-BC41-6975981F21AC")]
    public interface IProcessGraphicallyEditComponentPlacementCmd : ICmd
    {

        #region Methods
        /// <summary>
        /// Slot positions come from declaration order after IUnknown's three methods. ICmd's
        /// members do not occupy slots in this vtable under .NET interop, so any reordering or
        /// insertion here breaks binary compatibility with native code.
        /// </summary>
        void Init();

        void Finish();

        void Cancel();

        /// <summary>
        /// Every Boolean in this interface is marshaled as I1, a single byte, rather than the
        /// default four-byte BOOL. A native implementation with a mismatched signature would read
        /// garbage or corrupt the stack.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean Draw([MarshalAs(UnmanagedType.I1)] Boolean argForce, [MarshalAs(UnmanagedType.I1)] Boolean argIsTriggeredByProcessedMessage);

        /// <summary>
        /// The text crosses as a BSTR, and the receiving caller is responsible for freeing it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetCreationParams();

        /// <summary>
        /// The BSTR argument remains owned by the caller. An implementation that keeps the text
        /// past the call must copy it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean SetStateFromString([MarshalAs(UnmanagedType.BStr)] String argState);

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsDone();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean FinishedSuccessfully();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean ProcessDone();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISCH_GraphicalViewInterface GetSchView();

        void OnTimer();

        void OnPaint(rt_basic.TMsg argMsg);

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean ProcessMessage(rt_basic.TMsg argMsg);

        void OnMouseMove(rt_basic.TLocation argPoint);

        void OnLButtonDown(rt_basic.TLocation argPoint);

        void OnLButtonUp(rt_basic.TLocation argPoint);

        void OnLButtonDblClick(rt_basic.TLocation argPoint);

        void OnRButtonDown(rt_basic.TLocation argPoint);

        void OnRButtonUp(rt_basic.TLocation argPoint);

        void OnRButtonDblClick(rt_basic.TLocation argPoint);

        void OnMButtonDown(rt_basic.TLocation argPoint);

        void OnMButtonUp(rt_basic.TLocation argPoint);

        void OnWheelDown(rt_basic.TLocation argPoint, Int32 argWheelSteps);

        void OnWheelUp(rt_basic.TLocation argPoint, Int32 argWheelSteps);

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean OnKeyDown(Int32 argKey);

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean OnKeyUp(Int32 argKey);

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean OnSysKeyDown(Int32 argKey);

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean OnSysKeyUp(Int32 argKey);

        void OnPauseRunningProcess();

        void OnResumeRunningProcess();

        [return: MarshalAs(UnmanagedType.Interface)]
        ICmd GetSubCmd();

        [return: MarshalAs(UnmanagedType.Interface)]
        IEventHandlersList GetHandlers();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean CanPauseProcess();

        /// <summary>
        /// The object crosses as a COM interface pointer, so the caller receives a reference it
        /// must release.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IGraphicalObject GetObjectHandle();

        #endregion
    }
    #endregion
}
