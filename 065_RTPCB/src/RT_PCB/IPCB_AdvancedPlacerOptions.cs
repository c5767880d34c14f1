/*
 * Declares the COM vtable for the placer's option set: two clearances, rotation, layer-swap,
 * advanced-placement and grouping switches, and two net names, each with a getter and setter. The
 * whole set can also be imported from or exported to a parameter string in a default format and in
 * version 3 and 4 formats. Slot order must match the native table exactly.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace RT_PCB
{
    /// <summary>
    /// Melnotro interface IPCB_AdvancedPlacerOptions
    /// GUID: {34E7C25B-2D87-465E-9D6C-E570E8161671}
    /// Inherits: IPCB_AbstractOptions
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("34E7C25B-2D87-465E-9D6C-E570E8161671")]
    public interface IPCB_AdvancedPlacerOptions : IPCB_AbstractOptions /* 34E7C25B-2D87-465E-9D6C-E570E8161671 */
    {
        // Methods and properties
        TOptionsObjectId GetState_ObjectID();
        void SetState_ObjectID(TOptionsObjectId argOId);
        /// <summary>
        /// Import also takes a TUnit display unit, which export does not, and both pass the
        /// StringBuilder as a writable UTF-16 buffer sized by its capacity.
        /// </summary>
        void Import_FromParameters(TUnit argDisplayUnit, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void Export_ToParameters([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        /// <summary>
        /// The Version4 and Version3 variants share the signatures of the default pair, so calling
        /// the wrong one still compiles; the format is chosen only by which method is called.
        /// </summary>
        void Import_FromParameters_Version4(TUnit argDisplayUnit, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void Export_ToParameters_Version4([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void Import_FromParameters_Version3(TUnit argDisplayUnit, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void Export_ToParameters_Version3([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        IntPtr I_ObjectAddress();
        int GetState_PlaceLargeClear();
        int GetState_PlaceSmallClear();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PlaceUseRotation();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PlaceUseLayerSwap();
        /// <summary>
        /// Net names come back as BSTRs that the marshaler converts and frees; the setters take
        /// plain strings, which are in-only by default.
        /// </summary>
        string GetState_PlaceByPassNet1();
        string GetState_PlaceByPassNet2();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PlaceUseAdvancedPlace();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PlaceUseGrouping();
        /// <summary>
        /// Setters follow all the getters as one block, matching the native order rather than
        /// pairing each setter with its getter.
        /// </summary>
        void SetState_PlaceLargeClear(int argValue);
        void SetState_PlaceSmallClear(int argValue);
        void SetState_PlaceUseRotation([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_PlaceUseLayerSwap([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_PlaceByPassNet1(string argValue);
        void SetState_PlaceByPassNet2(string argValue);
        void SetState_PlaceUseAdvancedPlace([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_PlaceUseGrouping([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
