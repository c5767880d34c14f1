/*
 * Declares the COM contract for reading and changing schematic editor settings held on the native
 * side. It lists no base interface, so its slots begin right after IUnknown's and follow
 * declaration order exactly. Many getters take a selector (a sheet style, an error level or a unit
 * system) and return the setting for that key.
 */
using System;
using System.Runtime.InteropServices;
using RT_Workspace;
using rt_basic;

namespace Rt_Schematic
{
    /// <summary>
    /// Schematic editor preferences: units, sheet style sizes, zones and margins, grid presets, cross-reference styles, violation display and primitive override defaults.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_Preferences
    {
        int Get_PhysicalViewDimLevel();

        void Set_PhysicalViewDimLevel(int argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_MultiPartSeparator();

        /// <summary>
        /// Each sheet-style getter answers for the one style passed in. Reading a whole style means
        /// five calls with the same argument: X size, Y size, X zones, Y zones and margin width.
        /// </summary>
        int Get_SheetStyle_XSize(TSheetStyle argS);

        int Get_SheetStyle_YSize(TSheetStyle argS);

        int Get_SheetStyle_XZones(TSheetStyle argS);

        int Get_SheetStyle_YZones(TSheetStyle argS);

        int Get_SheetStyle_MarginWidth(TSheetStyle argS);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ViolationDisplayByLevel(RT_ClientServerInterface.TErrorLevel argLevel);

        uint Get_ViolationColorByLevel(RT_ClientServerInterface.TErrorLevel argLevel);

        TUnit Get_DefaultUnit();

        TUnitSystem Get_DefaultUnitSystem();

        TCrossRefSheetStyle Get_CrossRefSheetStyle();

        TCrossRefLocationStyle Get_CrossRefLocationStyle();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_AllowDeviceSheetEditing();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DefaultPrimOverridesLibraryComment();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DefaultPrimOverridesLibraryDesignator();

        void Set_MarkManualParameters([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// GridPresetsCount and GridPresetAt work as a pair. Read the count for a unit system, then
        /// ask for indices within that count using the same unit system.
        /// </summary>
        int GridPresetsCount(TUnitSystem argUnit);

        [return: MarshalAs(UnmanagedType.Interface)]
        SCHInterfaces.IGridSetting GridPresetAt(TUnitSystem argUnit, int argnIndex);

        void Set_DefaultPrimOverridesLibraryComment([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_DefaultPrimOverridesLibraryDesignator([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// These strings carry no MarshalAs attribute. In a COM interface the runtime's default for
        /// string is already a BSTR, the same as the attributed members.
        /// </summary>
        string Get_HarnessLayoutMenuID();
        string Get_HarnessWiringMenuID();
        string Get_LibMenuID();
        /// <summary>
        /// The popup menu of schematic documents (sheets); 141's Preferences answers it.
        /// </summary>
        string Get_DocMenuID();

        int Get_MultiPartNamingMethod();
    }
}
