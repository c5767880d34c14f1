/*
 * Declares the COM contract for reading and editing a board's layer stack. It covers layer lookup,
 * dielectric access and visibility flags, stack style, ordered insertion and removal of layer
 * objects, and first, next, previous and last stepping through the stack. Being IUnknown-based,
 * each method binds to a vtable slot by its position in declaration order, so reordering or
 * inserting members breaks callers that are already compiled. Booleans cross the boundary as
 * single bytes, and interface results come back as COM pointers. Layers can be looked up by
 * TV6_Layer or by Basic.TV7_Layer.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("72C21AAF-03C8-4383-BBEE-D3F1D294FA04")]
    public interface IPCB_LayerStack_V7
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Board GetState_Board();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerObject_V7 GetState_LayerObject(TV6_Layer argL);

        TLayerStackStyle GetState_LayerStackStyle();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_DielectricObject GetState_DielectricTop();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_DielectricObject GetState_DielectricBottom();

        /// <summary>
        /// UnmanagedType.I1 marshals the bool as one byte rather than the default four-byte Win32
        /// BOOL, so the native side must use a one-byte value too.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowTopDielectric();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowBotDielectric();

        void SetState_ShowTopDielectric([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ShowBotDielectric([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_LayerStackStyle(TLayerStackStyle argSS);

        /// <summary>
        /// RemoveFromStack and the two insert methods take layer objects rather than layer ids, so
        /// the caller first obtains them through GetState_LayerObject or the stepping methods.
        /// </summary>
        void RemoveFromStack([MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject_V7 argL);

        void InsertInStackBelow(
            [MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject_V7 argRefL,
            [MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject_V7 argL);

        void InsertInStackAbove(
            [MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject_V7 argRefL,
            [MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject_V7 argL);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerObject_V7 FirstLayer();

        /// <summary>
        /// NextLayer and PreviousLayer take a layer object as the current position, so a walk feeds
        /// each result back in, starting from FirstLayer or LastLayer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerObject_V7 NextLayer([MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject_V7 argL);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerObject_V7 PreviousLayer([MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject_V7 argL);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerObject_V7 LastLayer();

        void InsertLayer(TV6_Layer argL);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_InternalPlane_V7 LastInternalPlane();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerObject_V7 FirstAvailableSignalLayer();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_InternalPlane_V7 FirstAvailableInternalPlane();

        int SignalLayerCount();

        int LayersInStackCount();

        /// <summary>
        /// This lookup sits in the final vtable slot; any new member must be appended after it to
        /// keep the earlier slots in place.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerObject_V7 GetState_LayerObject_V7(Basic.TV7_Layer argL);
    }
}
