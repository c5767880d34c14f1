/*
 * Declares the COM contract for a native schematic component, reached as a parametrized group that
 * is also a graphical object and a container. The redeclared base block comes first. Next are the
 * component setters for display mode, part, orientation, locks, pin and field visibility, kind,
 * and library, design-item and vault strings. The matching getters follow, then alias, part,
 * implementation and parameter operations, hashing and library queries. Integers and flags carry
 * explicit I4, U1, U4 and I1 widths. Strings cross as BSTRs, and child objects come back as
 * interface pointers. Because slots follow declaration order, appending at the end is the only
 * change that leaves existing calls intact.
 */
using System;
using System.Runtime.InteropServices;
using Basic;
using RT_Workspace;
using rt_basic;

namespace Rt_Schematic
{
    /// <summary>
    /// Schematic component: parts and display modes, library and vault links, aliases, designator and comment, implementations and parameters.
    /// With an IUnknown-based interface, COM does not take the members of the listed base interfaces
    /// into the vtable, so the inherited members are declared again here, in native order.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_Component : ISch_ParametrizedGroup, ISch_GraphicalObject, ISch_BasicContainer
    {
        /// <summary>
        /// [In] with BStr sends a copy of the managed string in one direction only.
        /// </summary>
        void SetState_Text([In, MarshalAs(UnmanagedType.BStr)] System.String argValue);

        void SetState_UniqueId([In, MarshalAs(UnmanagedType.BStr)] System.String argValue);

        TObjectId GetState_ObjectId();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_BasicContainer GetState_SchBasicContainer();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Document GetState_OwnerSchDocument();

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_Text();

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_Handle();

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_UniqueId();

        void AddSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

        void AddAndPositionSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

        void RemoveSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Iterator SchIterator_Create();

        /// <summary>
        /// The iterator variable is passed by ref, so the native side may write back into it.
        /// </summary>
        void SchIterator_Destroy([MarshalAs(UnmanagedType.Interface)] ref ISch_Iterator argIterator);

        void DeleteAll();

        void FreeAllContainedObjects();

        void SetState_Default(TUnitSystem argUnit);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser();

        void PreProcess_Import_FromUser();

        void PostProcess_Import_FromUser();

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_IdentifierString();

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_DescriptionString();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_BasicContainer Replicate();

        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argContainer);

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String ExportToParameters();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Parameter GetState_SchParameterByName([In, MarshalAs(UnmanagedType.BStr)] System.String argName);

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_WiringDiagramOriginUniqueId();

        rt_basic.TLocation GetState_Location();

        UInt32 GetState_Color();

        UInt32 GetState_AreaColor();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Selection();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_EnableDraw();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Disabled();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Dimmed();

        Int32 GetState_OwnerPartId();

        byte GetState_OwnerPartDisplayMode();

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_LiveHighlightValue();

        RT_Workspace.TErrorKind GetState_ErrorKind();

        UInt32 GetState_ErrorColor();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DisplayError();

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_ErrorString();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_CompilationMasked();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_GraphicallyLocked();

        void SetState_Location(rt_basic.TLocation argLocation);

        void SetState_Color(UInt32 argColor);

        void SetState_AreaColor(UInt32 argColor);

        void SetState_Selection([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetState_EnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetState_Disabled([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetState_Dimmed([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetState_OwnerPartId(Int32 argValue);

        void SetState_OwnerPartDisplayMode(byte argValue);

        void SetState_LiveHighlightValue([MarshalAs(UnmanagedType.BStr)] System.String argValue);

        void SetState_ErrorKind(RT_Workspace.TErrorKind argValue);

        void SetState_ErrorColor(UInt32 argValue);

        void SetState_DisplayError([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ErrorString([In, MarshalAs(UnmanagedType.BStr)] System.String argValue);

        void SetState_CompilationMasked([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_GraphicallyLocked([MarshalAs(UnmanagedType.I1)] bool argValue);

        void RotateBy90(rt_basic.TLocation argCenter, TRotationBy90 arg);

        void MoveByXY(System.Int32 argX, System.Int32 argY);

        void MoveToXY(System.Int32 argX, System.Int32 argY);

        void Mirror(rt_basic.TLocation argxis);

        void SetState_xSizeySize();

        void GraphicallyInvalidate();

        Basic.TCoordRect BoundingRectangle();

        Basic.TCoordRect BoundingRectangle_Full();

        /// <summary>
        /// argtEnd is a four-byte Win32 BOOL, unlike the one-byte I1 flags in the component block
        /// below.
        /// </summary>
        void AddErrorString([In, MarshalAs(UnmanagedType.BStr)] System.String argErrorString, [MarshalAs(UnmanagedType.Bool)] System.Boolean argtEnd);

        void ResetErrorFields();

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetHash();

        /// <summary>
        /// U1 marshals the display mode as one unsigned byte, matching the byte read back by
        /// GetState_DisplayMode.
        /// </summary>
        void SetState_DisplayMode([MarshalAs(UnmanagedType.U1)] byte argValue);

        /// <summary>
        /// The setter's name ends in _Check, while the getter is GetState_DisplayModeCount. Both
        /// exchange a four-byte int.
        /// </summary>
        void SetState_DisplayModeCount_Check([MarshalAs(UnmanagedType.I4)] int argValue);

        void SetState_ShowHiddenPins([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_DisplayFieldNames([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The current part id is an explicit I4, the same width as GetState_CurrentPartID and
        /// GetState_OwnerPartId.
        /// </summary>
        void SetState_CurrentPartID([MarshalAs(UnmanagedType.I4)] int argValue);

        void SetState_Orientation(TRotationBy90 argRotation);

        void SetState_DesignatorLocked([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_PartIdLocked([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_PinsMoveable([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// U4 sends the pin color as a four-byte unsigned value, the same width as the inherited
        /// color setters.
        /// </summary>
        void SetState_PinColor([MarshalAs(UnmanagedType.U4)] uint argValue);

        /// <summary>
        /// OverideColors is spelled this way in both setter and getter. The spelling is part of the
        /// managed names only, since COM binds by slot.
        /// </summary>
        void SetState_OverideColors([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ShowHiddenFields([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ComponentKind(TComponentKind argValue);

        /// <summary>
        /// These string setters omit [In] but still marshal as BSTR, and their string arguments are
        /// not copied back.
        /// </summary>
        void SetState_SourceLibraryName([MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_UseLibraryName([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_DesignItemId([MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_LibReference([MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_SheetPartFileName([MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_TargetFileName([MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_ComponentDescription([MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// Vault, item and revision GUIDs cross as BSTR text, not as System.Guid. Callers pass and
        /// receive them as strings.
        /// </summary>
        void SetState_VaultGUID([MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_ItemGUID([MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_RevisionGUID([MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// The getter block starts here, roughly mirroring the setters above. It also includes
        /// read-only values such as IsMirrored, DatabaseTableName, UseDBTableName and the symbol
        /// GUIDs, which have no setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        byte GetState_DisplayMode();

        [return: MarshalAs(UnmanagedType.I4)]
        int GetState_DisplayModeCount();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowHiddenPins();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DisplayFieldNames();

        [return: MarshalAs(UnmanagedType.I4)]
        int GetState_CurrentPartID();

        TRotationBy90 GetState_Orientation();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DesignatorLocked();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PartIdLocked();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PinsMoveable();

        [return: MarshalAs(UnmanagedType.U4)]
        uint GetState_PinColor();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_OverideColors();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsMirrored();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowHiddenFields();

        TComponentKind GetState_ComponentKind();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SourceLibraryName();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DatabaseTableName();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UseLibraryName();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UseDBTableName();

        /// <summary>
        /// The library identifier kind is an RT_Library enum forced to a four-byte integer by I4.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I4)]
        RT_Library.TLibIdentifierKind GetState_LibIdentifierKind();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_LibraryIdentifier();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DesignItemId();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SymbolReference();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_LibReference();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SheetPartFileName();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_TargetFileName();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ComponentDescription();

        /// <summary>
        /// Aliases are read by pairing GetState_AliasCount with GetState_AliasAt(argi). Each call
        /// returns one alias as a new string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I4)]
        int GetState_AliasCount();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_AliasAt([MarshalAs(UnmanagedType.I4)] int argi);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ConfiguratorName();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_VaultGUID();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ItemGUID();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_RevisionGUID();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SymbolVaultGUID();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SymbolItemGUID();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SymbolRevisionGUID();

        /// <summary>
        /// Alias_Add appends an alias through its own slot, and the added alias is then readable
        /// through the count and index getters.
        /// </summary>
        void Alias_Add([MarshalAs(UnmanagedType.BStr)] string argS);

        void AddPart();

        void UpdatePrimitivesAccessibility();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ConfigurationParameters();

        [return: MarshalAs(UnmanagedType.I4)]
        int GetAllPinCount();

        /// <summary>
        /// AddSchImplementation and AddSchParameter create children natively and return them as
        /// interface pointers the caller can configure.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Implementation AddSchImplementation();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Parameter AddSchParameter();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsMultiPartComponent();

        /// <summary>
        /// Both hash options are one-byte flags. The same component can give different hashes
        /// depending on whether name and description are included.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFullHash([MarshalAs(UnmanagedType.I1)] bool argIncludeName, [MarshalAs(UnmanagedType.I1)] bool argIncludeDescription);

        /// <summary>
        /// The part count getter and SetState_PartCountNoPart0 are not adjacent: the setter sits
        /// further down, after Remove_Parameter. Slot order here does not follow get/set pairing.
        /// </summary>
        int GetState_PartCountNoPart0();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Parameter GetState_SchComment();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Designator GetState_SchDesignator();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasConfiguredPinMapping();

        /// <summary>
        /// Remove_Parameter reports its outcome as a one-byte bool, and the parameter is passed in
        /// as an interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Remove_Parameter([MarshalAs(UnmanagedType.Interface)] ISch_Parameter argParameter);

        void SetState_PartCountNoPart0(int argValue);

        /// <summary>
        /// Add_Parameter returns a one-byte bool and also fills the out parameter with the
        /// parameter's interface pointer. Read both after the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Add_Parameter([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue, [MarshalAs(UnmanagedType.Interface)] out ISch_Parameter argParameter);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_LibraryPath();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsGenericComponent();

        /// <summary>
        /// The symbol reference setter takes an input-only BSTR. It is followed only by
        /// FullPartDesignator, the single member with no MarshalAs on its return or argument.
        /// </summary>
        void SetState_SymbolReference([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>The designator with the part's suffix (U1A) of the given part.</summary>
        string FullPartDesignator(int partId);
    }
}
