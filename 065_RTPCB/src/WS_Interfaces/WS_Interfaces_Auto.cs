/*
 * Declares COM-visible interfaces through which PCB entities, schematic entities, document
 * reference lists and document structures are exchanged with unmanaged callers. Each interface
 * derives from IUnknown, so callers bind by vtable slot, and the declaration order of its members
 * fixes those slots. Each interface is also identified by its Guid. Strings cross the boundary as
 * BSTR and booleans as one-byte values. Entities and structures are handed back as interface
 * pointers, so navigation from a structure to its sheets, components and sub-structures happens
 * through further calls on the returned objects.
 */
using System;
using RT_PCB;
using Basic;
using RT_Workspace;
using RT_CommonInterfaces;
using Rt_Schematic;

namespace WS_Interfaces {
    /// <summary>
    /// The Guid is the interface identifier that unmanaged clients ask for. Changing it, or
    /// reordering the members below, stops existing binary clients from reaching the right methods.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("DC60A366-D162-4BDE-B744-23D4CDA3A12D")]
    public interface IWSM_DocumentPcbEntity : WS_Interfaces.IWSM_PcbEntity {
        /// <summary>
        /// This is fully qualified as RT_PCB.TObjectId because Rt_Schematic is also imported and
        /// declares its own TObjectId. The unqualified name would be ambiguous.
        /// </summary>
        RT_PCB.TObjectId GetObjectId();
        /// <summary>
        /// BStr makes the string travel as a COM BSTR allocated by the system, so the receiving
        /// side takes ownership and must free it through the BSTR allocator.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetIdentifier();
        RT_PCB.TV6_Layer GetLayer();
        /// <summary>
        /// I1 marshals the bool as a single byte rather than the default four-byte Win32 BOOL. The
        /// native side must declare a one-byte boolean at this slot, or it will read the wrong
        /// width.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetIsLibComponent();
        int GetUnionIndex();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetHandle();
        Basic.TCoordRect GetBoundingRectangle();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string Description();
        void SetUnionIndex([System.Runtime.InteropServices.In] int argValue);
        void SetHandle([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// The copy comes back typed as the base IWSM_PcbEntity, so a caller wanting
        /// IWSM_DocumentPcbEntity members on it must query for that interface.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        WS_Interfaces.IWSM_PcbEntity Replicate();
        RT_PCB.TUnit GetDisplayUnit();
    }

    /// <summary>
    /// Unlike the entity interfaces, this list inherits nothing, so its slots begin directly after
    /// IUnknown's three methods.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("344AFAA0-180B-49B8-8B08-1F864722AD4D")]
    public interface IWSM_DocumentReferencesList {
        /// <summary>
        /// UnmanagedType.Interface on an object return behaves like IUnknown. The caller gets a
        /// bare IUnknown pointer and must query for whatever interface it needs.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        object AddDocumentReference([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_Workspace.IDocument argDocument);
        int Remove([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);
        void Clear();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        object FindByFileName([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argFileName);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        object FindByFullPath([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argFullPath);
    }

    /// <summary>
    /// This mirrors IWSM_DocumentPcbEntity for schematic objects. Its member order differs, though,
    /// so slot positions cannot be shared between the two.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("1F7D9068-26DC-48FF-ADCA-99DE2F9405EC")]
    public interface IWSM_DocumentSCHEntity : WS_Interfaces.IWSM_SchEntity {
        /// <summary>
        /// Qualified with Rt_Schematic for the same ambiguity reason as the PCB entity's identifier
        /// type.
        /// </summary>
        Rt_Schematic.TObjectId GetObjectId();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetIdentifierString();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetHandle();
        Basic.TCoordRect GetBoundingRectangle();
        void SetBoundingRectangle([System.Runtime.InteropServices.In] Basic.TCoordRect argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsGraphicalObject();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsPolygonObject();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string Description();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        WS_Interfaces.IWSM_SchEntity Replicate();
        void UniqueSharedData();
        /// <summary>
        /// Like every member here, this one occupies a vtable slot by its position. Removing or
        /// moving it changes the layout native callers were built against.
        /// </summary>
        void DoNotUse_GetDisplayUnit_0();
    }

    /// <summary>
    /// This extends IDocumentStructure and adds lookups by path and name, plus indexed access to
    /// sheets, components and logical sub-structures. Those indexed accessors return the more
    /// specific IWSM_ interfaces.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("F7EAD8E2-729D-46CE-B36E-C3159E67FF6C")]
    public interface IWSM_DocumentStructure : RT_Workspace.IDocumentStructure {
        /// <summary>
        /// The path arrives as a BSTR, and the matching structure returns as an IDocumentStructure
        /// interface pointer.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_Workspace.IDocumentStructure DM_GetDocStructureForPath([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argPath);
        int DM_GetLogicalSubStructureCount();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_Workspace.IDocumentStructure DM_GetLogicalSubStructure(int argIndex);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_Workspace.IDocument DM_GetDocument();
        int DM_GetSourceDocumentCount();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_Workspace.IDocument DM_GetSourceDocument(int argIndex);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string DM_GetDesignItemId();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string DM_GetSourceLibraryName();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetDocumentName();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetDocumentFullPath();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetSheetNumber();
        int GetSheetCount();
        /// <summary>
        /// IWSM_SheetStructure and IWSM_ComponentStructure are resolved inside the WS_Interfaces
        /// namespace, which is why they need no qualifier here.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IWSM_SheetStructure GetSheet(int argIndex);
        int GetComponentCount();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IWSM_ComponentStructure GetComponentStructure(int argIndex);
        int GetLogicalSubStructureCount();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IWSM_DocumentStructure GetLogicalSubStructure(int argIndex);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IWSM_DocumentStructure GetLogicalSubStructureByName([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argName);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IWSM_DocumentStructure GetNoMainPathDocStructureForPath([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argPath);
        /// <summary>
        /// Only the interface pointer to the caller's IStrings is passed in. Any change the callee
        /// makes through it lands on the caller's own object, which is how results can come back
        /// from a void method. The recursive flag crosses as a one-byte boolean.
        /// </summary>
        void GetOwnedProjects([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_CommonInterfaces.IStrings argProjectList, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argRecursive);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool OwnsProject([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argProjectPath);
    }
}
