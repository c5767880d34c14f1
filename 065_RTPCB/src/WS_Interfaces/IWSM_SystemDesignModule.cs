/*
 * Declares COM-visible managed views of native system-design objects (a module, its entries, a
 * generic design object) and of an options object for project updates. Each interface redeclares
 * the members it inherits, with `new`, followed by the members specific to that kind of object.
 * This is needed because .NET COM interop builds an interface's vtable only from the members
 * declared on that interface, not from its base interfaces. The slot order, the marshaling
 * attributes and each GUID together define the binary contract the native side calls through.
 * Reordering, inserting or removing a member shifts every later slot and breaks calls that cross
 * the boundary.
 */
using System.Runtime.InteropServices;
using rt_basic;
using RT_ClientServerInterface;
using RT_InterfaceListAdapter;
using RT_SystemDesign.ECO;
using RT_Workspace;

namespace WS_Interfaces
{
    /// <summary>
    /// `ComVisible` exposes the interface to COM, and `InterfaceIsIUnknown` makes it a plain vtable
    /// interface with no IDispatch late binding. Its own methods start right after the three
    /// IUnknown slots, in the order written below, and the GUID is the interface ID native code
    /// queries for.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("96A16D35-021E-4985-90B3-4BB79E97F41A")]
    public interface IWSM_SystemDesignModule : IDM_SystemDesignModule
    {

        //IDMObject

        new System.IntPtr DM_ObjectAdress();

        /// <summary>
        /// Indexed getter that callers pair with `DM_ParameterCount` to walk the parameters. The
        /// declaration sets no bounds, so the valid index range is whatever the implementation
        /// accepts. The result is marshaled as a COM interface pointer and wrapped in a runtime
        /// callable wrapper.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IParameter DM_Parameters(int argIndex);

        new int DM_ParameterCount();

        /// <summary>
        /// `UnmanagedType.I1` carries the bool as a single byte. Without it, interop would default
        /// to a four-byte Win32 BOOL, which would disagree with a native one-byte return.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsInferredObject();

        new int DM_LocationX();

        new int DM_LocationY();

        new int DM_GeneralField();

        /// <summary>
        /// `BStr` means the string arrives as a COM-allocated BSTR. The marshaler copies it into a
        /// managed string and frees the native buffer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_LocationString();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_LongDescriptorString();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_ShortDescriptorString();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_ObjectKindString();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_ObjectKindStringForCrossProbe();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_PrimaryCrossProbeString();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_SecondaryCrossProbeString();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_FullCrossProbeString();

        new int DM_ImageIndex();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IDocument DM_OwnerDocument();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_OwnerDocumentName();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_OwnerDocumentFullPath();

        new int DM_CurrentSheetInstanceNumber();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_ValidForNavigation();

        new int DM_NetIndex_Flat();

        new int DM_NetIndex_Sheet();

        new int DM_NetIndex_SubNet();

        new int DM_SheetIndex_Logical();

        new int DM_SheetIndex_Physical();

        /// <summary>
        /// `IntPtr` is pointer-sized, so these raw handles are 4 bytes in a 32-bit process and 8
        /// bytes in a 64-bit one. They are opaque here and are passed on rather than dereferenced.
        /// </summary>
        new System.IntPtr DM_PCBObjectHandle();

        new System.IntPtr DM_SCHObjectHandle();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_PcbHandle();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_SchHandle();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IVHDLEntity DM_VHDLEntity();

        /// <summary>
        /// The project is typed only as `object` but marshaled as an interface pointer.
        /// `DM_SetVCSProject` below is the setter that takes the same kind of untyped interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new object DM_GetVCSProject();

        new void DM_SetVCSProject([In, MarshalAs(UnmanagedType.Interface)] object argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] string argFormula);

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] IParameter argParameter);

        new TWorkspaceObjectId DM_ObjectKind();

        new void DM_ParameterChangesClear();

        /// <summary>
        /// Unlike its neighbours, this member has no `new` modifier. Its vtable slot still comes
        /// purely from its position in this list, so it must stay between the members around it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetStringParameterValue([In, MarshalAs(UnmanagedType.BStr)] string argParameterName);

        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_GetParameterByName([In, MarshalAs(UnmanagedType.BStr)] string argParameterName);

        void DM_AddParameterBase([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);

        void DM_DoCrossProbeBase();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsDDMObject();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMHarnessObject();

        /// <summary>
        /// `TRect` is returned by value with default struct marshaling. Its managed field layout
        /// must therefore match, byte for byte, the rectangle the native side writes.
        /// </summary>
        TRect DM_BoundingRectangle();

        TRect DM_BoundingRectangle_Full();

        TRect DM_BoundingRectangle_Designator();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsObjectDestroyed();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsPartOfReuseBlock();

        //IDM_SystemDesignObject
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_UniqueId();

        /// <summary>
        /// Closes the run of members shared with the generic design-object interface. Every
        /// module-specific slot follows it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_Designator();

        //IDM_SystemDesignModule
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_Title();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_SourceProjectFileName();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_BoardFileName();

        /// <summary>
        /// Count for the `DM_Entries` indexer below. Callers read the count first and then request
        /// indices from zero up to one less than it. For example, a count of 3 means
        /// `DM_Entries(0)` through `DM_Entries(2)`.
        /// </summary>
        new int DM_EntryCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IDM_SystemDesignModuleEntry DM_Entries(int argIndex);

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_Source();

        /// <summary>
        /// Same count-then-index pattern as entries, but for parts: `PartCount` bounds the
        /// `argPartIndex` passed to `Parts`.
        /// </summary>
        new int PartCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IPart Parts(int argPartIndex);
    }

    /// <summary>
    /// Module-entry interface. It repeats the same shared block in the same order, so these slots
    /// line up with the native entry object, then appends the pin and component accessors. It has
    /// its own GUID, so it is queried independently of the module interface.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("7747FB94-6FCD-49B9-9042-9929E4F4B37E")]
    public interface IWSM_SystemDesignModuleEntry : IDM_SystemDesignModuleEntry
    {

        // IDMObject
        new System.IntPtr DM_ObjectAdress();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IParameter DM_Parameters(int argIndex);

        new int DM_ParameterCount();

        /// <summary>
        /// One-byte bool, as throughout. Every bool in these interfaces carries `I1` for the same
        /// reason, so dropping the attribute on any one of them would misread that return.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsInferredObject();

        new int DM_LocationX();

        new int DM_LocationY();

        new int DM_GeneralField();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_LocationString();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_LongDescriptorString();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_ShortDescriptorString();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_ObjectKindString();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_ObjectKindStringForCrossProbe();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_PrimaryCrossProbeString();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_SecondaryCrossProbeString();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_FullCrossProbeString();

        new int DM_ImageIndex();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IDocument DM_OwnerDocument();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_OwnerDocumentName();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_OwnerDocumentFullPath();

        new int DM_CurrentSheetInstanceNumber();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_ValidForNavigation();

        new int DM_NetIndex_Flat();

        new int DM_NetIndex_Sheet();

        new int DM_NetIndex_SubNet();

        new int DM_SheetIndex_Logical();

        new int DM_SheetIndex_Physical();

        /// <summary>
        /// PCB and schematic handles are returned both as raw pointers (`IntPtr`) and, just below,
        /// as BSTR strings. These are separate slots with separate marshaling, not conversions of
        /// one another.
        /// </summary>
        new System.IntPtr DM_PCBObjectHandle();

        new System.IntPtr DM_SCHObjectHandle();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_PcbHandle();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_SchHandle();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IVHDLEntity DM_VHDLEntity();

        [return: MarshalAs(UnmanagedType.Interface)]
        new object DM_GetVCSProject();

        new void DM_SetVCSProject([In, MarshalAs(UnmanagedType.Interface)] object argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] string argFormula);

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] IParameter argParameter);

        new TWorkspaceObjectId DM_ObjectKind();

        new void DM_ParameterChangesClear();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetStringParameterValue([In, MarshalAs(UnmanagedType.BStr)] string argParameterName);

        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_GetParameterByName([In, MarshalAs(UnmanagedType.BStr)] string argParameterName);

        void DM_AddParameterBase([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);

        void DM_DoCrossProbeBase();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsDDMObject();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMHarnessObject();

        TRect DM_BoundingRectangle();

        TRect DM_BoundingRectangle_Full();

        TRect DM_BoundingRectangle_Designator();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsObjectDestroyed();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsPartOfReuseBlock();

        //IDM_SystemDesignObject
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_UniqueId();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_Designator();

        // IDM_SystemDesignModuleEntry
        new int DM_PinCount();

        /// <summary>
        /// Indexed by position, and bounded by `DM_PinCount` in the slot just before it. The
        /// returned pin is an interface pointer wrapped for managed use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IDM_SystemDesignPin DM_Pins(int argIndex);

        /// <summary>
        /// Single-byte bool result, like every bool return in these interfaces.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsSystem();

        /// <summary>
        /// Returns the component behind this entry as a COM interface. It is the final slot of the
        /// entry interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IComponent Component();
    }

    /// <summary>
    /// Generic system-design object interface. It has the same shared block as the other two,
    /// followed by `UniqueIdName` as its only extra member.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("BF3F31AF-F515-4764-9C70-CF4148D26CBC")]
    public interface IWSM_SystemDesignObject : IDM_SystemDesignObject
    {

        //IDMObject

        new System.IntPtr DM_ObjectAdress();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IParameter DM_Parameters(int argIndex);

        new int DM_ParameterCount();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsInferredObject();

        new int DM_LocationX();

        new int DM_LocationY();

        new int DM_GeneralField();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_LocationString();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_LongDescriptorString();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_ShortDescriptorString();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_ObjectKindString();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_ObjectKindStringForCrossProbe();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_PrimaryCrossProbeString();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_SecondaryCrossProbeString();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_FullCrossProbeString();

        new int DM_ImageIndex();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IDocument DM_OwnerDocument();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_OwnerDocumentName();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_OwnerDocumentFullPath();

        new int DM_CurrentSheetInstanceNumber();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_ValidForNavigation();

        new int DM_NetIndex_Flat();

        new int DM_NetIndex_Sheet();

        new int DM_NetIndex_SubNet();

        new int DM_SheetIndex_Logical();

        new int DM_SheetIndex_Physical();

        new System.IntPtr DM_PCBObjectHandle();

        new System.IntPtr DM_SCHObjectHandle();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_PcbHandle();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_SchHandle();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IVHDLEntity DM_VHDLEntity();

        [return: MarshalAs(UnmanagedType.Interface)]
        new object DM_GetVCSProject();

        new void DM_SetVCSProject([In, MarshalAs(UnmanagedType.Interface)] object argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] string argFormula);

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] IParameter argParameter);

        new TWorkspaceObjectId DM_ObjectKind();

        new void DM_ParameterChangesClear();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetStringParameterValue([In, MarshalAs(UnmanagedType.BStr)] string argParameterName);

        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_GetParameterByName([In, MarshalAs(UnmanagedType.BStr)] string argParameterName);

        void DM_AddParameterBase([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);

        void DM_DoCrossProbeBase();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsDDMObject();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMHarnessObject();

        TRect DM_BoundingRectangle();

        TRect DM_BoundingRectangle_Full();

        TRect DM_BoundingRectangle_Designator();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsObjectDestroyed();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsPartOfReuseBlock();

        //IDM_SystemDesignObject

        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_UniqueId();

        /// <summary>
        /// Shared with the module and entry interfaces. It sits at the same relative position in
        /// all three, right after `DM_UniqueId`.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_Designator();

        /// <summary>
        /// The last slot of this interface. Because it comes after every shared member, none of the
        /// earlier slot positions change.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string UniqueIdName();
    }

    /// <summary>
    /// Options object used when updating a project. It builds on `IWSM_IniFileImportExport` and
    /// redeclares `ObjectAddress` for the same vtable reason as the design-object interfaces.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("3F9E774A-2D8A-49C5-9D62-AB98A787FFFA")]
    public interface IWSM_UpdateProjectOptions : IWSM_IniFileImportExport
    {
        /// <summary>
        /// Redeclared with `new` so it occupies the first slot of this interface's own vtable.
        /// </summary>
        new System.IntPtr ObjectAddress();

        /// <summary>
        /// Reads settings through an `IOptionsReader` from the named section. Both arguments are
        /// `[In]`, so nothing is marshaled back to the caller.
        /// </summary>
        void Import_FromFile([In, MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IOptionsReader argnIniFile, [In, MarshalAs(UnmanagedType.BStr)] string argSection);

        /// <summary>
        /// Mirror of `Import_FromFile`: it writes through an `IOptionsWriter` under the section
        /// name it is given.
        /// </summary>
        void Export_ToFile([In, MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IOptionsWriter argnIniFile, [In, MarshalAs(UnmanagedType.BStr)] string argSection);

        /// <summary>
        /// Takes the workspace document as an input-only interface pointer. The declaration alone
        /// does not state what the options object keeps from it.
        /// </summary>
        void Initialize([In, MarshalAs(UnmanagedType.Interface)] RT_Workspace.IDocument argDocument);

        void DoFinalize();

        /// <summary>
        /// Returns the sheets wrapped in an `IInterfaceListAdapter`, a list-style COM interface
        /// rather than a managed collection. Callers go through the adapter's own members to reach
        /// individual sheets.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_InterfaceListAdapter.IInterfaceListAdapter GetSheets();
    }
}
