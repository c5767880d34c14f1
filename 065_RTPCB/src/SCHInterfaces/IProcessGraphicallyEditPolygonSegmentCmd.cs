/*
 * Declares the COM contract for a command that graphically edits one polygon segment of a
 * schematic drawing object, published to native code as an IUnknown-based interface under a fixed
 * IID. It shares the lifecycle, drawing, input, pause and completion members used by the other
 * graphical edit commands. GetPointIndex1 returns an integer point index from the implementation.
 */
using System;
using System.Runtime.InteropServices;


namespace SCHInterfaces
{
    #region COM Interface Definition for IProcessGraphicallyEditPolygonSegmentCmd
    /// <summary>
    /// An abstract interface that all COM classes that implement the process of
    /// graphically editing a polygon segment of a schematic drawing object must implement.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("77D6302B-7EFD-4C11-A58E-80BAC8D4C0DB")]
    public interface IProcessGraphicallyEditPolygonSegmentCmd : ICmd
    {
        #region Methods
        /// <summary>
        /// The vtable layout is this declaration order following IUnknown's three slots. Under .NET
        /// interop, ICmd's inherited members add no slots here, so reordering or inserting members
        /// breaks compiled native code.
        /// </summary>
        void Init();

        void Finish();

        void Cancel();

        /// <summary>
        /// All Boolean values here cross as one-byte I1 values rather than the default four-byte
        /// Win32 BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean Draw([MarshalAs(UnmanagedType.I1)] Boolean argForce, [MarshalAs(UnmanagedType.I1)] Boolean argIsTriggeredByProcessedMessage);

        /// <summary>
        /// The result returns as a BSTR owned and freed by the caller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetCreationParams();

        /// <summary>
        /// The incoming BSTR stays owned by the caller. An implementation must copy the text if it
        /// needs it after returning.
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
        /// The index is a plain 32-bit signed integer. It is blittable and crosses unchanged
        /// without any MarshalAs attribute.
        /// </summary>
        Int32 GetPointIndex1();

        #endregion
    }
    #endregion
}
