/*
 * Declares the COM contract for a roll-over command that graphically picks a hit object's pin,
 * parameter or similar, published to native code as an IUnknown-based interface under a fixed IID.
 * Its members cover the command's lifecycle, drawing, raw message and per-event mouse and keyboard
 * callbacks, pause and resume hooks, and completion queries. It also exposes the schematic view, a
 * sub-command and the handler list. GetHitObject hands back the chosen object as an
 * IGraphicalObject interface pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    #region COM Interface Definition for IProcessGraphicallyChooseHitObjectByRollOverCmd
    /// <summary>
    /// An abstract interface that all COM classes that implement the process of
    /// graphically choosing a hit object's pin, parameter etc. now using Roll-overs (PCB-Style) must implement.
    /// </summary>

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("092A2CB5-F1A9-40B7-BF98-B9B55F4418AC")]
    public interface IProcessGraphicallyChooseHitObjectByRollOverCmd : ICmd
    {

        #region Methods
        /// <summary>
        /// Native code reaches these members by vtable slot. Slots follow declaration order,
        /// starting after the three IUnknown methods. Under .NET interop, members inherited from
        /// ICmd are not part of this vtable. Adding, removing or reordering entries here therefore
        /// breaks any compiled client or implementation.
        /// </summary>
        void Init();

        void Finish();

        void Cancel();

        /// <summary>
        /// Both flags and the result cross as one-byte booleans (I1), not as the four-byte Win32
        /// BOOL that .NET uses for bool by default. Native code must therefore pass and read a
        /// single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean Draw([MarshalAs(UnmanagedType.I1)] Boolean argForce, [MarshalAs(UnmanagedType.I1)] Boolean argIsTriggeredByProcessedMessage);

        /// <summary>
        /// The result returns as a BSTR, which the caller owns and must free under COM memory
        /// rules.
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
        /// With Interface marshaling, the object crosses as a COM interface pointer, and a null
        /// reference crosses as a null pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IGraphicalObject GetHitObject();

        #endregion
    }
    #endregion
}
