/*
 * Declares an IUnknown-based COM contract for schematic data-model operations. Its methods take
 * schematic or workspace objects, GUID strings or ISafeInterfaceList collections, and they return
 * info interfaces, lists, a string or a one-byte success flag. Callers reach it through
 * QueryInterface with the fixed IID. Every string crosses as a BSTR and every bool as a single
 * byte. Each method's position is its vtable slot, so declaration order is part of the binary
 * contract with the implementer.
 */
using RT_SafeInterfaceList;
using System;
using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    /// <summary>
    /// The Guid is the IID that QueryInterface matches. InterfaceIsIUnknown means the slots start
    /// right after IUnknown's three, with no IDispatch entries in between.
    /// </summary>
    [ComVisible(true),
     Guid("74ABD37F-6CF0-4F55-B51C-AFA2A93DD269"),
     InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_DataModelUtils
    {
        /// <summary>
        /// COM has no overloading, so the two GetComponentSubPartsInfo methods are two consecutive
        /// slots. Which native entry point runs depends only on declaration position, not on the
        /// argument type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentSubPartsInfo GetComponentSubPartsInfo([MarshalAs(UnmanagedType.Interface)] ISch_Component argComponent/*In_MustBeMarshaledAsParameter*/);

        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentSubPartsInfo GetComponentSubPartsInfo([MarshalAs(UnmanagedType.Interface)] RT_Workspace.IPart argDMPart);

        /// <summary>
        /// Takes the IComponentSubPartsInfo type that the overloads above return, plus five BSTR
        /// identifiers. With a void return and no PreserveSig, a failing HRESULT is thrown to the
        /// caller as a COMException.
        /// </summary>
        void UpdateComponentSubPartsToGivenRevision([MarshalAs(UnmanagedType.Interface)] IComponentSubPartsInfo argComponentSubPartsInfo/*In_MustBeMarshaledAsParameter*/, [MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [MarshalAs(UnmanagedType.BStr)] string argItemGUID, [MarshalAs(UnmanagedType.BStr)] string argRevisionGUID, [MarshalAs(UnmanagedType.BStr)] string argDesignItemID, [MarshalAs(UnmanagedType.BStr)] string argSourceLibraryName);

        /// <summary>
        /// Uses the same two-slot overload pairing as GetComponentSubPartsInfo, here for a
        /// schematic or a workspace sheet symbol.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IManagedSheetParentSymbolsInfo GetManagedSheetParentSymbolsInfo([MarshalAs(UnmanagedType.Interface)] ISch_SheetSymbol argSheetSymbol/*In_MustBeMarshaledAsParameter*/);

        [return: MarshalAs(UnmanagedType.Interface)]
        IManagedSheetParentSymbolsInfo GetManagedSheetParentSymbolsInfo([MarshalAs(UnmanagedType.Interface)] RT_Workspace.ISheetSymbol argDMSheetSymbol/*In_MustBeMarshaledAsParameter*/);

        void UpdateManagedSheetParentSymbolsToGivenRevision([MarshalAs(UnmanagedType.Interface)] IManagedSheetParentSymbolsInfo argManagedSheetParentSymbolsInfo/*In_MustBeMarshaledAsParameter*/, [MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [MarshalAs(UnmanagedType.BStr)] string argItemGUID, [MarshalAs(UnmanagedType.BStr)] string argRevisionGUID);

        /// <summary>
        /// The result and argllowSelectNew are one-byte bools, so the native side must use a
        /// one-byte type for them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ChangeComponentsLibraryToLibrary([MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argSchComponents/*In_MustBeMarshaledAsParameter*/, [MarshalAs(UnmanagedType.BStr)] string argLibraryName, [MarshalAs(UnmanagedType.BStr)] string argTableName, [MarshalAs(UnmanagedType.I1)] bool argllowSelectNew);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ChangeComponentsLibraryToVault([MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argSchComponents/*In_MustBeMarshaledAsParameter*/, [MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [MarshalAs(UnmanagedType.I1)] bool argllowSelectNew);

        [return: MarshalAs(UnmanagedType.Interface)]
        ISafeInterfaceList DecomposePinNameToPinFunctions([In] [MarshalAs(UnmanagedType.BStr)] string argPinName);

        [return: MarshalAs(UnmanagedType.BStr)]
        string DescribeClearanceMatrixChanges([In] [MarshalAs(UnmanagedType.Interface)] RT_Workspace.IClearancesMatrix argOldMatrix, [In] [MarshalAs(UnmanagedType.Interface)] RT_Workspace.IClearancesMatrix argNewMatrix);

        /// <summary>
        /// The implementer allocates the out BSTR; the interop marshaller copies it into a .NET
        /// string and frees it. [Out] means no value is sent in.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISafeInterfaceList ReuseBlocksFindAllInstances([In] [MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argReuseBlocks, [Out] [MarshalAs(UnmanagedType.BStr)] out string argNotSelectedInstanceNames);

        void ReuseBlocksDissolve([In] [MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argReuseBlocks);

        [return: MarshalAs(UnmanagedType.Interface)]
        IReuseBlockInstancesInfo GetReuseBlocksInstancesInfo([In] [MarshalAs(UnmanagedType.Interface)] ISch_SchematicBlock argReuseBlock/*In_MustBeMarshaledAsParameter*/, [In] [MarshalAs(UnmanagedType.BStr)] string argLatestRevisionGuid);

        [return: MarshalAs(UnmanagedType.Interface)]
        IReuseBlockInstancesInfo GetReuseBlocksInstancesInfo([In] [MarshalAs(UnmanagedType.Interface)] ISch_ReuseSheetSymbol argReuseBlock/*In_MustBeMarshaledAsParameter*/, [In] [MarshalAs(UnmanagedType.BStr)] string argLatestRevisionGuid);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Workspace.IConstraintManagerData DeserializeConstraintManagerData([In] [MarshalAs(UnmanagedType.Interface)] RT_Workspace.IDocument argOwnerDocument/*In_MustBeMarshaledAsParameter*/, [In] [MarshalAs(UnmanagedType.BStr)] string argSerializedData);
    }
}
