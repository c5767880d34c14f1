/*
 * Declares the COM interface through which managed code reaches a native pin pair. It covers the
 * pair's name, its colour and colour-override flag, its routed, unrouted and pin-package lengths,
 * its total delay and its broken state. GetPrimitives and the per-pin descriptor and unique-ID
 * getters each take an integer index, next to the matching count getters. Rebuild and the GUID
 * accessors also act on the native object.
 */
using System;
using System.Runtime.InteropServices;

using Melnotro.Basic;

namespace RT_PCB
{
    /// <summary>
    /// Slots are bound by declaration order, so members must keep their order.
    /// </summary>
    [ComVisible(true), Guid("24EA3C2B-9A59-4E9C-A108-7FDD1AD6BE27"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_PinPair
    {
        IntPtr I_ObjectAddress();
        /// <summary>
        /// BStr returns the name as a COM BSTR, which the marshaller converts to a managed string
        /// and then frees.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Name();
        void SetState_Name([In, MarshalAs(UnmanagedType.BStr)] string argNewName);
        void SetState_Color(uint argValue);
        long GetState_Length();
        long GetState_UnroutedLength();
        int GetState_PrimitivesCount();
        int GetState_NodeCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive GetPrimitives(int argIndex);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPinPairItemDisplayName([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrim);
        uint GetState_Color();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive CastToPrimitive();
        void Rebuild();
        long GetState_RoutedLength();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_OverrideColorForDraw();
        void SetState_OverrideColorForDraw([MarshalAs(UnmanagedType.I1)] bool argValue);
        long GetState_PinPackageLength();
        double GetState_DelayTotal();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsBroken();
        [return: MarshalAs(UnmanagedType.I1)]
        bool UniqueIDsExist();
        /// <summary>
        /// The flag selects unique IDs or descriptors for the pin list, and UniqueIDsExist can be
        /// checked first.
        /// </summary>
        string PinsToString([MarshalAs(UnmanagedType.I1)]bool argUseUniqueIDinsteadOfDescriptor);
        int GetState_PinsCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_PinDescriptorString(int argIndex);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_PinUniqueId(int argIndex);
        /// <summary>
        /// System.Guid is a value struct, so the caller's 16 bytes are passed as a copy.
        /// </summary>
        void SetGUID([In] System.Guid argGuid);
        System.Guid GetGUID();
    }
}
