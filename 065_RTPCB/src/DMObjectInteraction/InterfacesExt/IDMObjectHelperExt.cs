/*
 * Declares a COM interface through which managed code asks an implementing object to read PCB data
 * from design objects, run ECO add, remove and change calls on documents and projects, handle the
 * annotation file, save and archive projects, and reach schematic analytics. It has no bodies and
 * no state of its own. Each call goes through the IUnknown vtable, so the order in which members
 * are declared is the slot order that compiled callers depend on. Booleans cross the boundary as
 * single bytes, strings as BSTRs and objects as interface pointers.
 */
using RT_AnalyticsMonitorInterface;
using RT_PCB;
using RT_Workspace;
using rt_basic;
using System;
using System.Runtime.InteropServices;
using WS_Miscellaneous;

namespace DMObjectInteraction.InterfacesExt
{
    /// <summary>
    /// The fixed Guid is the interface ID that callers query for. InterfaceIsIUnknown exposes a
    /// vtable-only interface with no IDispatch. Changing the GUID, or inserting or reordering
    /// members, breaks any binary built against this layout.
    /// </summary>
    [ComVisible(true)]
    [Guid("60D222B7-13BC-4369-94C0-E5652FC3A8E0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDMObjectHelperExt
    {
        /// <summary>
        /// Takes a generic IDocument and returns a PCB design interface for it, as an interface
        /// pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCadPcbDesign DocumentPCAD_GetIPCadPcbDesign([In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument);

        /// <summary>
        /// Reports into the given monitor and returns nothing, so the caller cannot tell from this
        /// call whether anything was reported.
        /// </summary>
        void DifferenceManager_ReportSheetSymbols([In][MarshalAs(UnmanagedType.Interface)] IAnalyticsMonitor argMonitor, [In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument);

        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument Workspace_GetIDocumentFromPath([In][MarshalAs(UnmanagedType.BStr)] string argDocumentPath);

        /// <summary>
        /// The I1 return marshals the bool as one byte instead of the two-byte VARIANT_BOOL that
        /// COM interop uses by default. Every bool in this interface carries it, and the
        /// implementer must agree.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasPcbEntity([In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject);

        /// <summary>
        /// These PcbEntity_ members all take the same IDMObject. TObjectId and TV6_Layer come back
        /// as values rather than interface pointers, so their layout must match on both sides.
        /// </summary>
        TObjectId PcbEntity_ObjectId([In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject);

        [return: MarshalAs(UnmanagedType.BStr)]
        string PcbEntity_Identifier([In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject);

        TV6_Layer PcbEntity_Layer([In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject);

        int GetImageIndexFromPcbObject([In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPcbEntityLibComponent([In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject);

        /// <summary>
        /// Takes the document rather than a single object, so the unit applies at document level.
        /// </summary>
        TUnit PcbEntityDisplayUnit([In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument);

        /// <summary>
        /// The ECO members take a target document or project first and the TECO_Mode second, and
        /// the objects after that. Each returns a one-byte success flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ECO_AddObject([In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument, TECO_Mode argMode, [In][MarshalAs(UnmanagedType.Interface)] IDMObject argReferenceObject);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ECO_RemoveObject([In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument, TECO_Mode argMode, [In][MarshalAs(UnmanagedType.Interface)] IDMObject argObjectToRemove);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Document_ECO_AddMemberToObject([In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument, TECO_Mode argMode, [In][MarshalAs(UnmanagedType.Interface)] IDMObject argReferenceMember, [In][MarshalAs(UnmanagedType.Interface)] IDMObject argReferenceParent, [In][MarshalAs(UnmanagedType.Interface)] IDMObject argTargetParent);

        /// <summary>
        /// Same arguments as the Document_ variant, but it acts on a project.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Project_ECO_AddMemberToObject([In][MarshalAs(UnmanagedType.Interface)] IProject argProject, TECO_Mode argMode, [In][MarshalAs(UnmanagedType.Interface)] IDMObject argReferenceMember, [In][MarshalAs(UnmanagedType.Interface)] IDMObject argReferenceParent, [In][MarshalAs(UnmanagedType.Interface)] IDMObject argTargetParent);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Document_ECO_RemoveMemberFromObject([In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument, TECO_Mode argMode, [In][MarshalAs(UnmanagedType.Interface)] IDMObject argMemberObject, [In][MarshalAs(UnmanagedType.Interface)] IDMObject argParentObject);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Project_ECO_RemoveMemberFromObject([In][MarshalAs(UnmanagedType.Interface)] IProject argProject, TECO_Mode argMode, [In][MarshalAs(UnmanagedType.Interface)] IDMObject argMemberObject, [In][MarshalAs(UnmanagedType.Interface)] IDMObject argParentObject);

        /// <summary>
        /// Adds a TModificationKind and an IUpdateParameterOptions to the object being changed and
        /// its reference object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Document_ECO_ChangeObject([In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument, TECO_Mode argMode, TModificationKind argModificationKind, [In][MarshalAs(UnmanagedType.Interface)] IDMObject argObjectToChange, [In][MarshalAs(UnmanagedType.Interface)] IDMObject argReferenceObject, [In][MarshalAs(UnmanagedType.Interface)] IUpdateParameterOptions argUpdateParameterOptions);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Project_ECO_ChangeObject([In][MarshalAs(UnmanagedType.Interface)] IProject argProject, TECO_Mode argMode, TModificationKind argModificationKind, [In][MarshalAs(UnmanagedType.Interface)] IDMObject argObjectToChange, [In][MarshalAs(UnmanagedType.Interface)] IDMObject argReferenceObject, [In][MarshalAs(UnmanagedType.Interface)] IUpdateParameterOptions argUpdateParameterOptions);

        /// <summary>
        /// The interface itself enforces no pairing with Document_ECO_End. Neither call returns a
        /// status.
        /// </summary>
        void Document_ECO_Begin([In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument);

        void Document_ECO_End([In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument);

        /// <summary>
        /// The three annotation-file members all take only the project.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DoPushECOToAnnotationFile([In][MarshalAs(UnmanagedType.Interface)] IProject argProject);

        void EnsureAnnotationFileExists([In][MarshalAs(UnmanagedType.Interface)] IProject argProject);

        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument GetAnnotationDocument([In][MarshalAs(UnmanagedType.Interface)] IProject argProject);

        /// <summary>
        /// A second SaveRecovery taking IDocument is declared further down. The two overloads hold
        /// separate vtable slots, and type library export gives the later one a decorated name.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SaveRecovery([In][MarshalAs(UnmanagedType.Interface)] IDMObject argDocument);

        /// <summary>
        /// The IOutputer argument supplies the output configuration, and the result is a one-byte
        /// success flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool RunDesignArchiver([In][MarshalAs(UnmanagedType.Interface)] IProject argProject, [In][MarshalAs(UnmanagedType.Interface)] IOutputer argOutputConfiguration);

        /// <summary>
        /// A second member with the same parameter types, UpdateBOMFromDatabase, is declared
        /// further down in its own slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DatabaseUpdateManager_UpdateBOMFromDatabase([In][MarshalAs(UnmanagedType.Interface)] IProject argProject, [In][MarshalAs(UnmanagedType.Interface)] IDocument argBOMDocument, [In][MarshalAs(UnmanagedType.I1)] bool argCompileBOMDoc);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SaveProjectFile([In][MarshalAs(UnmanagedType.Interface)] IProject argProject);

        void SaveDocumentToISR([In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument);

        void RemoveDocumentFromISR([In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument);

        // The annotation bands of a part (the zone of the sheet the part is sorted in) and the sheet's
        // custom zone counts.
        int GetBandId([In][MarshalAs(UnmanagedType.Interface)] IPart argPart);
        /// <summary>
        /// Counterpart of GetBandId, storing an int band for the part.
        /// </summary>
        void SetBandId([In][MarshalAs(UnmanagedType.Interface)] IPart argPart, int argBandId);
        /// <summary>
        /// Returns a count for the sheet's X zones. CustomYZones returns the matching count for Y.
        /// </summary>
        int CustomXZones([In][MarshalAs(UnmanagedType.Interface)] IDocument argSheet);
        int CustomYZones([In][MarshalAs(UnmanagedType.Interface)] IDocument argSheet);

        // A part's designator record of the annotation file.
        void SetHasDesignatorRecord([In][MarshalAs(UnmanagedType.Interface)] IPart argPart, [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Same IPart argument as SetHasDesignatorRecord, with the flag marshaled as one byte.
        /// </summary>
        void SetDesignatorLocked([In][MarshalAs(UnmanagedType.Interface)] IPart argPart, [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The designator text is passed as a BSTR.
        /// </summary>
        void SetCalculatedDesignator([In][MarshalAs(UnmanagedType.Interface)] IPart argPart, [In][MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsDeviceSheet([In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument);
        /// <summary>
        /// The compile members take the document and return nothing.
        /// </summary>
        void DoCompileComponentsOnly([In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument);
        void ResetCompileElaborate([In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument);
        // False when the document keeps no recovery copy (it is then saved by the workspace).
        [return: MarshalAs(UnmanagedType.I1)]
        bool SaveRecovery([In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument);
        // The object of the flattened document a net item links to.
        [return: MarshalAs(UnmanagedType.Interface)]
        INetItem GetLinkObject([In][MarshalAs(UnmanagedType.Interface)] IDocument argFlattenedDocument, [In][MarshalAs(UnmanagedType.Interface)] INetItem argNetItem);

        /// <summary>
        /// Same parameters as DatabaseUpdateManager_UpdateBOMFromDatabase, but occupies a separate
        /// vtable slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool UpdateBOMFromDatabase([In][MarshalAs(UnmanagedType.Interface)] IProject argProject, [In][MarshalAs(UnmanagedType.Interface)] IDocument argBOMDocument, [MarshalAs(UnmanagedType.I1)] bool argCompileBOMDocument);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsCrossRefAddedToProject([In][MarshalAs(UnmanagedType.Interface)] IProject argProject);
        /// <summary>
        /// Checks a document against a given project.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsValidImplementationDocument([In][MarshalAs(UnmanagedType.Interface)] IProject argProject, [In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument);
        /// <summary>
        /// Built from a reference part, returned as an interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ILibraryUpdatePartOptions GetLibraryUpdatePartOptions([In][MarshalAs(UnmanagedType.Interface)] IPart argReferencePart);
        // The schematic analytics (RT_AnalyticsSch.IAnalyticsSch).
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetAnalyticsSch();
    }
}
