/*
 * Declares the COM contract for a net, which extends the group contract. It adds a name and pin
 * count, a colour, visibility flags for connections and jumpers, loop removal, and a
 * differential-pair membership flag. It also gives the routed length and the via, track and arc
 * counts. Further calls add pads by designator, register or cancel primitives with the group
 * warehouse, and rebuild the net. Its flags cross as one-byte booleans.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Net : IPCB_Group, IPCB_Primitive
    {
        string GetState_Name();

        void SetState_Name([MarshalAs(UnmanagedType.BStr)] string argName);

        int GetState_PinCount();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_ConnectsVisible();

        void SetState_ConnectsVisible([MarshalAs(UnmanagedType.I1)] Boolean argValue);

        void SetState_JumpersVisible([MarshalAs(UnmanagedType.I1)] Boolean argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_JumpersVisible();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_LoopRemoval();

        void SetState_LoopRemoval([MarshalAs(UnmanagedType.I1)] Boolean argValue);

        uint GetState_Color();

        void SetState_Color(uint argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_InDifferentialPair();

        int GetState_RoutedLength();

        int GetState_ViaCount();

        int GetTrackCount();

        int GetArcCount();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsName(string argName);

        void AddPadToList(string argPadDesignator);

        /// <summary>
        /// Registration and its cancellation each take one primitive and return nothing, so their
        /// outcome can't be checked through this interface.
        /// </summary>
        void RegisterWithGroupWarehouse([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

        void CancelGroupWarehouseRegistration([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

        void Rebuild();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_OverrideColorForDraw();
    }
}
