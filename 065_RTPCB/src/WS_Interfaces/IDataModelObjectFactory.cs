/*
 * Declares the COM contract through which callers obtain data-model objects. Most members take an
 * owner and return an interface object. The owner is a document, a project or an output job. Three
 * members take no arguments at all. CreateOutputGroup returns the IWSM_OutputJob type that the
 * output configuration and output medium creators take. The upload publisher creators take an
 * IWSM_PublishWebSettings. Two update methods return nothing and act on a wrapper passed in.
 */
namespace WS_Interfaces;

using System.Runtime.InteropServices;

using RT_Workspace;
using RT_InterfaceListAdapter;
using RT_PcbPrint;
using TeldeZa;
using RT_ClientServerInterface;

/// <summary>
/// The GUID is the interface ID native code queries for. With InterfaceIsIUnknown, the methods
/// below fill the vtable in declaration order after IUnknown's three slots. Inserting, removing or
/// reordering members, or changing the GUID, breaks binary callers built against this layout.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("153A1CE7-7634-4A63-86E8-2B97D4F6C4C0")]
public interface IDataModelObjectFactory
{
    /// <summary>
    /// No member carries PreserveSig, so each is exposed as returning an HRESULT, with the declared
    /// result as a trailing out parameter. A failing HRESULT from a native implementation therefore
    /// reaches managed callers as an exception rather than as a null result.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_Parameter CreateParameter([In, MarshalAs(UnmanagedType.Interface)] IWSM_Document argDocument);

    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_Part CreatePart([In, MarshalAs(UnmanagedType.Interface)] IWSM_Document argDocument);

    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_SheetSymbol CreateSheetSymbol([In, MarshalAs(UnmanagedType.Interface)] IWSM_Document argDocument);

    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_Wrapper CreateExternalObject([In, MarshalAs(UnmanagedType.Interface)] IWSM_Document argDocument);

    [return: MarshalAs(UnmanagedType.Interface)]
    INet CreateNet([In, MarshalAs(UnmanagedType.Interface)] IWSM_Document argDocument);

    /// <summary>
    /// This is the only creator keyed by an IServerDocument. Every other document-taking member
    /// expects an IWSM_Document or, for the two hashed-object creators, an IDocument.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_Workspace CreateWorkspace([In, MarshalAs(UnmanagedType.Interface)] IServerDocument argServerDocument);

    /// <summary>
    /// The path crosses as a BSTR, and a null string is passed as a null BSTR, so implementations
    /// can receive that case.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_ComponentLibraryModelLinkDocument CreateComponentLibraryModelLinkDocument([In, MarshalAs(UnmanagedType.Interface)] IWSM_Project argProject, [In, MarshalAs(UnmanagedType.BStr)] string argFullPath);

    /// <summary>
    /// The four reader creators share one parameter list and return type and differ only in their
    /// vtable slot. A caller chooses among them by which method it calls, not by any argument.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IReaderPhysical CreateReaderPhysicalSchematic([In, MarshalAs(UnmanagedType.Interface)] IWSM_Document argDocument);

    [return: MarshalAs(UnmanagedType.Interface)]
    IReaderPhysical CreateReaderPhysicalPcb([In, MarshalAs(UnmanagedType.Interface)] IWSM_Document argDocument);

    [return: MarshalAs(UnmanagedType.Interface)]
    IReaderPhysical CreateReaderPhysicalSchLib([In, MarshalAs(UnmanagedType.Interface)] IWSM_Document argDocument);

    [return: MarshalAs(UnmanagedType.Interface)]
    IReaderPhysical CreateReaderPhysicalPcbLib([In, MarshalAs(UnmanagedType.Interface)] IWSM_Document argDocument);

    /// <summary>
    /// Takes no owner, so nothing passed here ties the result to a document or project.
    /// CreateAnnotateOptions and CreateVariantOption have the same shape.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_OutputManager CreateOutputManager();

    /// <summary>
    /// MarshalAs I1 sends the flag as a single byte holding 0 or 1, not the two-byte VARIANT_BOOL
    /// that COM methods use by default. The native side must read exactly one byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPcbPrint_Outputer CreateOutputConfig_PCBPrint([In, MarshalAs(UnmanagedType.Interface)] IWSM_OutputJob argOutputGroup, [In, MarshalAs(UnmanagedType.BStr)] string argViewName, [In, MarshalAs(UnmanagedType.Interface)] IWSM_PredefinedOutput argPredefinedOutput, [MarshalAs(UnmanagedType.I1)] bool argProjectConfiguration);

    [return: MarshalAs(UnmanagedType.Interface)]
    ISCHPrint_Outputer CreateOutputConfig_SCHPrint([In, MarshalAs(UnmanagedType.Interface)] IWSM_OutputJob argOutputGroup, [In, MarshalAs(UnmanagedType.BStr)] string argViewName, [In, MarshalAs(UnmanagedType.Interface)] IWSM_PredefinedOutput argPredefinedOutput, [MarshalAs(UnmanagedType.I1)] bool argProjectConfiguration);

    /// <summary>
    /// Takes a list adapter in place of the view name, predefined output and flag that the other
    /// three output configuration creators share.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_Outputer CreateOutputConfig_BatchPrintPreview([In, MarshalAs(UnmanagedType.Interface)] IWSM_OutputJob argOutputGroup, [In, MarshalAs(UnmanagedType.Interface)] IInterfaceListAdapter argOutputConfigurationList);

    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_Outputer CreateOutputConfiguration([In, MarshalAs(UnmanagedType.Interface)] IWSM_OutputJob argOutputGroup, [In, MarshalAs(UnmanagedType.BStr)] string argViewName, [In, MarshalAs(UnmanagedType.Interface)] IWSM_PredefinedOutput argPredefinedOutput, [MarshalAs(UnmanagedType.I1)] bool argProjectConfiguration);

    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_OutputJob CreateOutputGroup([In, MarshalAs(UnmanagedType.Interface)] IWSM_Project argProject);

    [return: MarshalAs(UnmanagedType.Interface)]
    IOutputMedium_PublishToPDF CreateOutputMedium_PublishToPDF([In, MarshalAs(UnmanagedType.Interface)] IWSM_OutputJob argOutputGroup);

    [return: MarshalAs(UnmanagedType.Interface)]
    IOutputMedium_Multimedia CreateOutputMedium_Multimedia([In, MarshalAs(UnmanagedType.Interface)] IWSM_OutputJob argOutputGroup);

    [return: MarshalAs(UnmanagedType.Interface)]
    IOutputMedium_GeneratedFiles CreateOutputMedium_GeneratedFiles([In, MarshalAs(UnmanagedType.Interface)] IWSM_OutputJob argOutputGroup);

    [return: MarshalAs(UnmanagedType.Interface)]
    IOutputMedium_Printer CreateOutputMedium_Printer([In, MarshalAs(UnmanagedType.Interface)] IWSM_OutputJob argOutputGroup);

    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_AnnotateOptions CreateAnnotateOptions();

    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_ComponentImplementation CreateComponentImplementation([In, MarshalAs(UnmanagedType.Interface)] IWSM_Document argSourceDocument, [In, MarshalAs(UnmanagedType.Interface)] IWSM_Part argPart);

    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_Configuration CreateConfiguration([In, MarshalAs(UnmanagedType.BStr)] string argConfigurationClass, [In, MarshalAs(UnmanagedType.Interface)] IWSM_Project argOwnerProject, [In, MarshalAs(UnmanagedType.BStr)] string argName);

    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_SearchPath CreateSearchPath([In, MarshalAs(UnmanagedType.Interface)] IWSM_Project argProject);

    [return: MarshalAs(UnmanagedType.Interface)]
    IVariantOption CreateVariantOption();

    /// <summary>
    /// The four publish-settings creators share this pair of arguments: a project plus an owning
    /// IOutputMedium. The upload publisher creators below take an IWSM_PublishWebSettings rather
    /// than any of these specific result types.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_PublishWebSettingsForFTP CreatePublishWebSettingsForFTP([In, MarshalAs(UnmanagedType.Interface)] IWSM_Project argProject, [In, MarshalAs(UnmanagedType.Interface)] IOutputMedium argOwnerOutputMedium);

    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_PublishWebSettingsForS3 CreatePublishWebSettingsForS3([In, MarshalAs(UnmanagedType.Interface)] IWSM_Project argProject, [In, MarshalAs(UnmanagedType.Interface)] IOutputMedium argOwnerOutputMedium);

    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_PublishWebSettingsForFileSystem CreatePublishWebSettingsForFileSystem([In, MarshalAs(UnmanagedType.Interface)] IWSM_Project argProject, [In, MarshalAs(UnmanagedType.Interface)] IOutputMedium argOwnerOutputMedium);

    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_PublishWebSettingsForWebDAV CreatePublishWebSettingsForWebDAV([In, MarshalAs(UnmanagedType.Interface)] IWSM_Project argProject, [In, MarshalAs(UnmanagedType.Interface)] IOutputMedium argOwnerOutputMedium);

    [return: MarshalAs(UnmanagedType.Interface)]
    IUploadPublisher CreateFTPUploadPublisher([In, MarshalAs(UnmanagedType.Interface)] IWSM_PublishWebSettings argSettings);

    [return: MarshalAs(UnmanagedType.Interface)]
    IUploadPublisher CreateS3UploadPublisher([In, MarshalAs(UnmanagedType.Interface)] IWSM_PublishWebSettings argSettings);

    [return: MarshalAs(UnmanagedType.Interface)]
    IUploadPublisher CreateFSUploadPublisher([In, MarshalAs(UnmanagedType.Interface)] IWSM_PublishWebSettings argSettings);

    [return: MarshalAs(UnmanagedType.Interface)]
    IUploadPublisher CreateWebDAVUploadPublisher([In, MarshalAs(UnmanagedType.Interface)] IWSM_PublishWebSettings argSettings);

    /// <summary>
    /// The primitive and container types are named through the RT_PCB and Rt_Schematic namespaces
    /// in full rather than by a using directive. The document here is an IDocument, not the
    /// IWSM_Document taken elsewhere.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IHashedPCBObject CreateHashedObjectFromPcbObject([In, MarshalAs(UnmanagedType.Interface)] IDocument argDocument, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argPcbObject);

    [return: MarshalAs(UnmanagedType.Interface)]
    IHashedSchObject CreateHashedObjectFromSchObject([In, MarshalAs(UnmanagedType.Interface)] IDocument argDocument, [In, MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_BasicContainer argSchObject);

    /// <summary>
    /// These two return nothing, so their effect can show only through the objects passed in. The
    /// schematic variant takes an ISch_GraphicalObject, whereas CreateHashedObjectFromSchObject
    /// takes an ISch_BasicContainer.
    /// </summary>
    void UpdateExternalObjectFromPcbObject([In, MarshalAs(UnmanagedType.Interface)] IWrapper argExternalObject, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argPcbObject);

    void UpdateExternalObjectFromSchObject([In, MarshalAs(UnmanagedType.Interface)] IWrapper argExternalObject, [In, MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_GraphicalObject argSchObject);

    /// <summary>
    /// The only member returning a plain object rather than a typed interface, so callers must cast
    /// or QueryInterface the result. All three inputs are BSTR strings.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    object CreateModelDatafileLink([In, MarshalAs(UnmanagedType.BStr)] string argEntityName, [In, MarshalAs(UnmanagedType.BStr)] string argLocation, [In, MarshalAs(UnmanagedType.BStr)] string argFileKind);
}
