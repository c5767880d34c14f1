/*
 * Declares the enums and COM interfaces that the Dratatia importer shares across the managed and
 * unmanaged boundary: two byte-sized enums with First/Last bound classes, an options interface of
 * getter and setter methods, and a factory that hands out a file validator and a file importer.
 * The interfaces carry fixed GUIDs and derive from IUnknown only, so callers bind to them through
 * the vtable in declaration order. Every bool and string is given an explicit marshaling layout so
 * both sides agree on its size and form.
 */
using RT_Importer_Dratatia;
using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyVersion("1.0.0.0")]

namespace RT_Importer_Dratatia
{
    /// <summary>
    /// Stored as one byte; the valid values are 0 and 1, and TImpJuncTypeConsts gives that range
    /// for checks.
    /// </summary>
    public enum TImpJuncType : byte
    {
        eImpJuncType_OnlyCross = 0,
        eImpJuncType_All       = 1,
    }

    /// <summary>
    /// Bounds for range checks on TImpJuncType: a raw value v is known when First &lt;= v &lt;=
    /// Last, so a byte of 2 falls outside.
    /// </summary>
    public static class TImpJuncTypeConsts
    {
        public const TImpJuncType First = TImpJuncType.eImpJuncType_OnlyCross;
        public const TImpJuncType Last  = TImpJuncType.eImpJuncType_All;        
    }

    /// <summary>
    /// Byte-sized; eDratatiaFileType_MAX is an ordinary member with value 2, sitting between OLB
    /// (1) and LLB (3), and is not the upper limit of the range.
    /// </summary>
    public enum TDratatiaFileType : byte
    {
        eDratatiaFileType_DSN = 0,
        eDratatiaFileType_OLB = 1,
        eDratatiaFileType_MAX = 2,
        eDratatiaFileType_LLB = 3,
    }

    /// <summary>
    /// Range bounds for TDratatiaFileType. A value outside First..Last, such as 4, is not a known file
    /// type.
    /// </summary>
    public static class TDratatiaFileTypeConsts
    {
        public const TDratatiaFileType First = TDratatiaFileType.eDratatiaFileType_DSN;
        public const TDratatiaFileType Last  = TDratatiaFileType.eDratatiaFileType_LLB;
    }
}

namespace RT_Importer_Dratatia
{
    /// <summary>
    /// Because the interface is IUnknown-only, slot order follows declaration order, so inserting
    /// or reordering a method shifts every later slot and breaks unmanaged callers built against
    /// the current layout. Several values, such as UseDratatiaPCBColour and the solder rule flags,
    /// have a getter but no setter in this interface.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("6DCF5C5A-E2AE-4CE7-9634-6B64F9581B75")]
    public interface IDratatiaImporterOption
    {
        /// <summary>
        /// I1 passes the bool as a single byte instead of the wider default COM boolean, so the
        /// unmanaged side must read and write exactly one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_StripTitleBlocks();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_EnabledSCHTitleBlocks();
        Rt_Schematic.TSheetDocumentBorderStyle Get_SCHTitleBlockStyle();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_AutopositionParameters();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_UnmarkManualParameters();
        int Get_PinToPinSpacing();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ResizeSheet();
        TImpJuncType Get_ImportJunctionType();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ConvertDratatiaShapes();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ConvOffPagesAsPorts();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_UseDratatiaPCBColour();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ImportSolderMaskRules();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ImportSolderPasteRules();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ImportFreeViasAsVias();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_AllowViaUnderPad();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_SuppressOnlineDRC();
        /// <summary>
        /// The PSpice model directories form a list that is read through this count and the indexed
        /// getter below, and changed through ClearPSpiceModelDirectories and
        /// AddPSpiceModelDirectory rather than through a setter.
        /// </summary>
        int Get_PSpiceModelDirectoryCount();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ConvertPlacementOutline();
        Basic.TV7_Layer Get_PlacementOutlineLayer();
        int Get_PlacementOutlineLineWidth();        
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_BiDirPinsAsPassive();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_BaseFolder();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_PSpiceModelDirectory(int argIndex);
        void Set_StripTitleBlocks([MarshalAs(UnmanagedType.I1)]bool argValue);
        void Set_EnabledSCHTitleBlocks([MarshalAs(UnmanagedType.I1)] bool argValue);
        void Set_SCHTitleBlockStyle(Rt_Schematic.TSheetDocumentBorderStyle argValue);
        void Set_AutopositionParameters([MarshalAs(UnmanagedType.I1)]bool argValue);       
        void Set_UnmarkManualParameters([MarshalAs(UnmanagedType.I1)] bool argValue);
        void Set_PinToPinSpacing(int argValue);
        void Set_ResizeSheet([MarshalAs(UnmanagedType.I1)] bool argValue);
        void Set_ImportJunctionType(TImpJuncType argValue);
        void Set_ConvertDratatiaShapes([MarshalAs(UnmanagedType.I1)] bool argValue);
        void Set_ConvOffPagesAsPorts([MarshalAs(UnmanagedType.I1)]bool argValue);
        void Set_BiDirPinsAsPassive([MarshalAs(UnmanagedType.I1)] bool argValue);
        void Set_BaseFolder([In, MarshalAs(UnmanagedType.BStr)]string argValue);
        void SetState_Default();
        void ClearPSpiceModelDirectories();
        void AddPSpiceModelDirectory([MarshalAs(UnmanagedType.BStr)]string argDirectory);        
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("3FFAF8E3-768A-40A1-BF5B-14565035BBB0")]
    public interface IDratatiaNetFactory
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IDratatiaFileValidator CreateFileValidator();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDratatiaFileImporter CreateFileImporter();
    }
}
