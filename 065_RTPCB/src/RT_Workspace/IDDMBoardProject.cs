/*
 * Gives the workspace COM access to a compiled board project. Net colors are read and set by net
 * name, or applied to a single net or a list of nets. Documents are looked up by path, name,
 * document ID or physical index. Compile, validation and violation calls report through one-byte
 * booleans and indexed lists.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IDDMBoardProject: a compiled board project, as the schematic compilator hands it to
    /// the workspace (GetDDMProject).
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDDMBoardProject
    {
        /// <summary>
        /// Colors cross as unsigned 32-bit integers, passed through unchanged by interop.
        /// </summary>
        uint GetNetColorByName([MarshalAs(UnmanagedType.BStr)] string argNetName);

        void SetNetColorByName([MarshalAs(UnmanagedType.BStr)] string argNetName, uint argColor);

        void ClearAllNetColors();

        void SetConnectedNetsColor(INet argNet, uint argColor);

        /// <summary>
        /// This overload still takes its own vtable slot, in declaration order, directly after the
        /// single-net variant; swapping the two lines swaps which implementation each call reaches.
        /// </summary>
        void SetConnectedNetsColor(RT_SafeInterfaceList.ISafeInterfaceList argNets, uint argColor);

        /// <summary>
        /// These IDocument results carry no MarshalAs, but interface-typed returns marshal as COM
        /// interface pointers by default.
        /// </summary>
        IDocument GetDocumentByPath([MarshalAs(UnmanagedType.BStr)] string argDocumentPath);

        IDocument GetDocumentByName([MarshalAs(UnmanagedType.BStr)] string argDocumentName);

        IDocument GetDocumentByDocumentId([MarshalAs(UnmanagedType.BStr)] string argDocumentId);

        IDocument GetTopLevelLogicalDocument();

        IDocument GetScrapDocument([MarshalAs(UnmanagedType.BStr)] string argDocumentPath);

        /// <summary>
        /// Index against GetPhysicalDocumentsCount.
        /// </summary>
        IDocument GetPhysicalDocument(int argIndex);

        int GetPhysicalDocumentsCount();

        IDocument GetTopLevelPhysicalDocument();

        IDocument GetDocumentFlattened();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Compile([MarshalAs(UnmanagedType.I1)] bool argPopulateMessagesManager);

        /// <summary>
        /// The two flags after argSpecificDocument are one byte each, so the native signature must
        /// use one-byte booleans at those positions.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool MainCompile(TCompileMode argCompileMode, IDocument argSpecificDocument, [MarshalAs(UnmanagedType.I1)] bool argForceCompile, [MarshalAs(UnmanagedType.I1)] bool argShowMessagePanel);

        [return: MarshalAs(UnmanagedType.I1)]
        bool NeedsCompile();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsInCompilationState();

        /// <summary>
        /// Without PreserveSig, a failing HRESULT from a void call like this is raised as an
        /// exception on the managed side, so failures still surface.
        /// </summary>
        void Validate();

        int GetViolationsCount();

        /// <summary>
        /// Index against GetViolationsCount.
        /// </summary>
        IViolation GetViolation(int argIndex);

        void ClearViolations();

        void SetErrorLevels(TErrorKind argErrorKind, RT_ClientServerInterface.TErrorLevel argErrorLevel);

        void SetErrorLevelsForConnections(TConnectionCode argRow, TConnectionCode argColumn, RT_ClientServerInterface.TErrorLevel argErrorLevel);

        /// <summary>
        /// Returned as a plain object with no MarshalAs, so interop hands back a VARIANT-marshaled
        /// value.
        /// </summary>
        object ReferenceObjectManager();

        void AddMissingAutoCrossRefs();

        TFlattenMode GetHierarchyModeForCompile();

        [return: MarshalAs(UnmanagedType.I1)]
        bool SuspendContinuousCompilation();

        [return: MarshalAs(UnmanagedType.I1)]
        bool ResumeContinuousCompilation();

        int GetNetInfosToExportCount();

        /// <summary>
        /// Index against GetNetInfosToExportCount; each entry comes back as a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNetInfoToExport(int argIndex);

        IVirtualParametersManager GetVirtualParametersManager();

        IAutomaticSheetsNumbers GetAutomaticSheetsNumbers();

        void GenerateSystemDataModel();

        void ApplyChangesFromSystemDataModel();
    }
}
