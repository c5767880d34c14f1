/*
 * Declares the COM contract for a command that graphically edits an entry's location inside its
 * container, published to native code as an IUnknown-based interface under a fixed IID. It carries
 * the same lifecycle, drawing, input, pause and completion members as the sibling commands. It
 * adds two queries: the roll-over exit state, and the IRectangularEntryContainer that owns the
 * entry.
 */
using System;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    #region COM Interface Definition for IProcessGraphicallyEditLocationWithinContainerCmd
    /// <summary>
    /// An abstract interface that all COM classes that implement the process of
    /// graphically editing an entry's location within its container must implement.
    /// </summary>

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("FD424437-0DB7-41BB-B1BC-8468125285F9")]
    public interface IProcessGraphicallyEditLocationWithinContainerCmd : ICmd
    {

        #region Methods
        /// <summary>
        /// Native clients bind to vtable slots in declaration order after IUnknown. Inherited ICmd
        /// members are not included in these slots under .NET interop, so this list must keep its
        /// exact sequence.
        /// </summary>
        void Init();

        void Finish();

        void Cancel();

        /// <summary>
        /// The I1 attributes make both arguments and the return value one-byte booleans instead of
        /// .NET's default four-byte BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean Draw([MarshalAs(UnmanagedType.I1)] Boolean argForce, [MarshalAs(UnmanagedType.I1)] Boolean argIsTriggeredByProcessedMessage);

        /// <summary>
        /// The result returns as a BSTR, and the caller frees it under COM rules.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetCreationParams();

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
        /// Unlike the other results, this one has no MarshalAs attribute. The value crosses with
        /// the default interop marshaling for Rt_Schematic.TRollOverExitState, so its native
        /// definition must match that layout.
        /// </summary>
        Rt_Schematic.TRollOverExitState GetExitState();

        /// <summary>
        /// The container crosses as a COM interface pointer, and a null reference becomes a null
        /// pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IRectangularEntryContainer GetOwnerEntryContainer();

        #endregion
    }
    #endregion
}
