/*
 * Declares the COM interface that native callers use to open the workspace's dialogs, wizards and
 * settings forms, and to obtain further COM objects such as the compiler status, status dialog,
 * progress and panel factory. It extends two other interfaces, so one object answers all three.
 * Nothing here holds state or runs code. Each member is a vtable slot reached through
 * IUnknown-based binding, so member order and signatures form a binary contract with the native
 * side. Booleans cross as one-byte values, strings as BSTRs and object parameters as interface
 * pointers.
 */
using System.Runtime.InteropServices;
using RT_Workspace;
using RT_CommonInterfaces;

namespace DialogManager.Interfaces;

/// <summary>
/// ComVisible exposes the interface to COM. IUnknown-only binding means callers reach members by
/// vtable offset, not by name through IDispatch, so inserting, removing or reordering members
/// shifts every later slot and breaks already compiled native callers.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("2E1A8853-25DE-480E-9E74-D58D8DA4672C")]
public interface IWSM_DialogManager2 : IWSM_DialogManager, IWSM_DialogManagerEntry
{
        /// <summary>
        /// I1 marshals the result as a single byte instead of the default four-byte Win32 BOOL, so
        /// the native declaration must use a one-byte boolean here and for each other I1-marked
        /// result or argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ShowLibraryDialog();

        /// <summary>
        /// Returns nothing, so apart from the HRESULT that the runtime builds from any thrown
        /// exception, the native caller gets no result back.
        /// </summary>
        void HandleNotification([In, MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.INotification argNotification);

        /// <summary>
        /// Hands back the entry interface that this interface also inherits, so callers can hold it
        /// as a separate interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IWSM_DialogManagerEntry GetEntry();

        /// <summary>
        /// All four arguments are In-only interface pointers, so the single-byte result is the only
        /// value returned to the caller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ConfirmComponentMatches([In, MarshalAs(UnmanagedType.Interface)] IListPair argListPair, [In, MarshalAs(UnmanagedType.Interface)] IDocument argReferenceDocument, [In, MarshalAs(UnmanagedType.Interface)] IDocument argTargetDocument, [In, MarshalAs(UnmanagedType.Interface)] IECOObjectStateManager argEcoObjectManager);

        /// <summary>
        /// The container is typed only as object, so the interface gives callers no compile-time
        /// check of what they pass in.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool MbsHarConfirmComponentMatches([In, MarshalAs(UnmanagedType.Interface)] object argMatchedComponentsContainer, [In, MarshalAs(UnmanagedType.Interface)] IECOObjectStateManager argEcoObjectManager);

        /// <summary>
        /// The returned dialog is an interface pointer, so by COM convention the caller owns one
        /// reference to it and must release it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IWSM_ChangeManagementDialog CreateChangeManagementDialog([In, MarshalAs(UnmanagedType.Interface)] Changes.Interfaces.IChangeManager2 argChangeManager, [MarshalAs(UnmanagedType.I1)] bool argIsApply);

        /// <summary>
        /// Takes the pattern and library path as BSTRs; the next slot, RunPCBModelPainter2, takes a
        /// model object instead.
        /// </summary>
        void RunPCBModelPainter([In, MarshalAs(UnmanagedType.BStr)] string argPCBPattern, [In, MarshalAs(UnmanagedType.BStr)] string argLibPath);

        void RunPCBModelPainter2([In, MarshalAs(UnmanagedType.Interface)] IComponentImplementation argModel);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ShowUnmatchedObjectsDialog([In, MarshalAs(UnmanagedType.Interface)] IListPair argListPair, [In, MarshalAs(UnmanagedType.Interface)] Comparators.Interfaces.IUsedFlagManager argUsedFlagManager);

        /// <summary>
        /// The TDifferenceAnalyserResult value is returned directly with no MarshalAs, so its
        /// native layout follows that type's default marshalling.
        /// </summary>
        TDifferenceAnalyserResult RunDifferenceMangementForm([In, MarshalAs(UnmanagedType.Interface)] Differences.Interfaces.IDifferenceManager argDifferenceManager);

        /// <summary>
        /// TPrinterOptionSectionSet is passed by value with no marshalling attribute, so both sides
        /// must agree on its default layout; the read-only flag crosses as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool RunPrinterOptionsForm([In, MarshalAs(UnmanagedType.Interface)] IOutputJob argOutputGroup, WS_BasicDeclarations.TPrinterOptionSectionSet argPrinterOptionSections, [In, MarshalAs(UnmanagedType.Interface)] WS_Interfaces.IWSM_PageOptions argPageOptions, [MarshalAs(UnmanagedType.I1)] bool argReadOnly);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PrintWithDialog([In, MarshalAs(UnmanagedType.Interface)] IOutputer argOutputConfiguration, [In, MarshalAs(UnmanagedType.Interface)] IOutputJob argOutputGroup, WS_BasicDeclarations.TPrinterOptionSectionSet argSections, [In, MarshalAs(UnmanagedType.Interface)] WS_Interfaces.IWSM_PageOptions argPageOptions, [MarshalAs(UnmanagedType.I1)] bool argReadOnly, int argPageNumber);

        /// <summary>
        /// The result is a WS_BasicDeclarations value type rather than a bool, and argValidButtons
        /// is passed alongside it by value.
        /// </summary>
        WS_BasicDeclarations.TPageSetupResult RunPageSetupForm([In, MarshalAs(UnmanagedType.Interface)] IOutputer argOutputConfiguration, WS_BasicDeclarations.TPageSetupResultSet argValidButtons, [MarshalAs(UnmanagedType.I1)] bool argReadOnly);

        void ShowPrintPreviewDialog([In, MarshalAs(UnmanagedType.Interface)] IOutputer argOutputConfiguration);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ShowSearchPathDialog([In, MarshalAs(UnmanagedType.Interface)] ISearchPath argSearchPath);

        [return: MarshalAs(UnmanagedType.I1)]
        bool RunProjectPropertiesForm([In, MarshalAs(UnmanagedType.Interface)] IProject argProject, [In, MarshalAs(UnmanagedType.BStr)] string argProjectPropetiesPage, [In, MarshalAs(UnmanagedType.BStr)] string argDialogCaption);

        [return: MarshalAs(UnmanagedType.I1)]
        bool RunDocumentPropertiesForm([In, MarshalAs(UnmanagedType.Interface)] IDocument argDocument);

        [return: MarshalAs(UnmanagedType.I1)]
        bool RunAbstractProjectConfigurationManager([In, MarshalAs(UnmanagedType.Interface)] IProject argProject, [In, MarshalAs(UnmanagedType.BStr)] string argManagerClassName);

        /// <summary>
        /// argllowedCatgories is marked In but has no MarshalAs, so TOutputCategorySet crosses with
        /// its default marshalling.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool RunProjectOutputsForm([In, MarshalAs(UnmanagedType.Interface)] IProject argProject, [In] TOutputCategorySet argllowedCatgories);

        [return: MarshalAs(UnmanagedType.I1)]
        bool RunParameterManager([In, MarshalAs(UnmanagedType.Interface)] IProject argProject, [In, MarshalAs(UnmanagedType.Interface)] IDocument argDocument);

        [return: MarshalAs(UnmanagedType.I1)]
        bool RunPCBLibraryUpdate([In, MarshalAs(UnmanagedType.Interface)] IProject argProject, [In, MarshalAs(UnmanagedType.Interface)] IDocument argPCBDoc, [MarshalAs(UnmanagedType.I1)] bool argWithContext, [MarshalAs(UnmanagedType.I1)] bool argSilentMode);

        /// <summary>
        /// Like RunPCBLibraryUpdate, but it takes the target path and parameter text as BSTRs in
        /// place of the context and silent-mode flags.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool RunPCBLibraryUpdateWithoutDialog([In, MarshalAs(UnmanagedType.Interface)] IProject argProject, [In, MarshalAs(UnmanagedType.Interface)] IDocument argPCBDoc, [In, MarshalAs(UnmanagedType.BStr)] string argTargetFilePath, [In, MarshalAs(UnmanagedType.BStr)] string argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool RunImplementationManager([In, MarshalAs(UnmanagedType.BStr)] string argModelType, [In, MarshalAs(UnmanagedType.Interface)] IProject argProject, [In, MarshalAs(UnmanagedType.Interface)] IDocument argDocument);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ManageVariants([In, MarshalAs(UnmanagedType.Interface)] IProject argProject, [MarshalAs(UnmanagedType.I1)] bool argUseContext, [MarshalAs(UnmanagedType.I1)] bool argUsePhysical, [In, MarshalAs(UnmanagedType.BStr)] string argDesignator);

        [return: MarshalAs(UnmanagedType.I1)]
        bool RunNoERCManager([In, MarshalAs(UnmanagedType.Interface)] IProject argProject);

        /// <summary>
        /// The three one-byte flags follow the two interfaces in a fixed order; because binding is
        /// positional, swapping them on either side silently swaps their meanings.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DoLibraryUpdate([In, MarshalAs(UnmanagedType.Interface)] IProject argProject, [In, MarshalAs(UnmanagedType.Interface)] IDocument argDocument, [MarshalAs(UnmanagedType.I1)] bool argSilentMode, [MarshalAs(UnmanagedType.I1)] bool argSelectedPartsOnly, [MarshalAs(UnmanagedType.I1)] bool argUpdateToLatestRevision);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DoDatabaseUpdate([In, MarshalAs(UnmanagedType.Interface)] IProject argProject, [In, MarshalAs(UnmanagedType.Interface)] IDocument argDocument);

        /// <summary>
        /// argMaxLengthName and argMaxLengthValue are plain 32-bit ints passed by value; the
        /// interface states no range for them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DoEditParameterProperties2([In, MarshalAs(UnmanagedType.Interface)] IParameter argParameter, [In, MarshalAs(UnmanagedType.Interface)] WS_Interfaces.IWSM_ParameterValidator argValidator, int argMaxLengthName, int argMaxLengthValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool RunComponentChannelViewer([In, MarshalAs(UnmanagedType.Interface)] IProject argProject);

        [return: MarshalAs(UnmanagedType.I1)]
        bool RunComponentVariationForm([In, MarshalAs(UnmanagedType.Interface)] IProject argProject, [In, MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_Component argSch_Component, [In, MarshalAs(UnmanagedType.BStr)] string argPhysicalSheetName);

        [return: MarshalAs(UnmanagedType.I1)]
        bool RunDesignatorAnnotationForm([In, MarshalAs(UnmanagedType.Interface)] IProject argProject, [In, MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_Designator argSch_Designator, [In, MarshalAs(UnmanagedType.BStr)] string argPhysicalSheetName);

        [return: MarshalAs(UnmanagedType.I1)]
        bool RunParameterVariationForm([In, MarshalAs(UnmanagedType.Interface)] IProject argProject, [In, MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_Parameter argSch_Parameter, [In, MarshalAs(UnmanagedType.BStr)] string argPhysicalSheetName);

        [return: MarshalAs(UnmanagedType.I1)]
        bool RunPublishSettingsForm([In, MarshalAs(UnmanagedType.Interface)] WS_Interfaces.IWSM_PublishPDFSettings argPublishSettings, [MarshalAs(UnmanagedType.I1)] bool argDisableOutputCheck, [In, MarshalAs(UnmanagedType.BStr)] string argSuggestedOutputFileName, [MarshalAs(UnmanagedType.I1)] bool argReadOnly);

        [return: MarshalAs(UnmanagedType.I1)]
        bool RunPublishMultimediaSettingsForm([In, MarshalAs(UnmanagedType.Interface)] WS_Interfaces.IWSM_PublishMultimediaSettings argPublishMultimediaSettings, [MarshalAs(UnmanagedType.I1)] bool argDisableOutputCheck, [In, MarshalAs(UnmanagedType.BStr)] string argSuggestedOutputFileName, [MarshalAs(UnmanagedType.I1)] bool argReadOnly);

        /// <summary>
        /// Unlike the PDF and multimedia forms, this one returns a settings interface instead of a
        /// bool, so the caller receives an object pointer and owns one reference to it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        WS_Interfaces.IWSM_PublishWebSettings RunPublishWebSettingsForm([In, MarshalAs(UnmanagedType.Interface)] WS_Interfaces.IWSM_PublishWebSettings argPublishSettings, [MarshalAs(UnmanagedType.I1)] bool argReadOnly);

        [return: MarshalAs(UnmanagedType.I1)]
        bool RunGeneratedFilesSettingsForm([In, MarshalAs(UnmanagedType.Interface)] WS_Interfaces.IWSM_GeneratedFilesSettings argGeneratedFilesSettings, [In, MarshalAs(UnmanagedType.BStr)] string argOutJobFileName, [MarshalAs(UnmanagedType.I1)] bool argReadOnly);

        [return: MarshalAs(UnmanagedType.Interface)]
        IWSM_PublishWebProgress CreatePublishWebProgress();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetSymbolGeneratorOptionsFromUser([In, MarshalAs(UnmanagedType.Interface)] IWSM_SymbolOptions argOptions);

        [return: MarshalAs(UnmanagedType.Interface)]
        IWSM_WizardPDFForm CreateWizardPDFForm();

        /// <summary>
        /// Takes and returns an IVariantOption, so the caller must release the returned pointer
        /// separately from the one it passed in.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Workspace.IVariantOption ShowVariantsDrawingStylesDialog([In, MarshalAs(UnmanagedType.Interface)] RT_Workspace.IVariantOption argValue);

        void RunAnnotationForm_2([In, MarshalAs(UnmanagedType.Interface)] RT_Annotation.IPhysicalAnnotator argAnnotator);

        [return: MarshalAs(UnmanagedType.I1)]
        bool RunSheetNumberForm([In, MarshalAs(UnmanagedType.Interface)] IProject argProject);

        [return: MarshalAs(UnmanagedType.I1)]
        bool EditPrinterSystemPreferencesProperties();

        [return: MarshalAs(UnmanagedType.I1)]
        bool ConfirmForShelvedOrModifiedPolygons([In, MarshalAs(UnmanagedType.BStr)] string argDocumentPath);

        /// <summary>
        /// Returns a plain 32-bit int rather than a bool; the interface does not define what the
        /// value means.
        /// </summary>
        int RunWMPopupMenu([In, MarshalAs(UnmanagedType.Interface)] IStrings argStrings);

        /// <summary>
        /// Every argument except argCompareMode is ref, so each one crosses in both directions. The
        /// native side must pass pointers to initialised variables, and the method may replace the
        /// projects, documents and argdvancedMode value it was given.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetDocumentPair([MarshalAs(UnmanagedType.Interface)] ref IProject argProject1, [MarshalAs(UnmanagedType.Interface)] ref IProject argProject2, [MarshalAs(UnmanagedType.Interface)] ref IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] ref IDocument argDocument2, [MarshalAs(UnmanagedType.I1)] ref bool argdvancedMode, Differences.Interfaces.TCompareMode argCompareMode);

        [return: MarshalAs(UnmanagedType.I1)]
        bool RunItemManager([In, MarshalAs(UnmanagedType.Interface)] IProject argProject, [In, MarshalAs(UnmanagedType.Interface)] IDocument argDocument);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SetupAnnotate([In, MarshalAs(UnmanagedType.Interface)] IProject argProject, [In, MarshalAs(UnmanagedType.Interface)] IDocument argDocument, [MarshalAs(UnmanagedType.I1)] bool argRunBackAnnotate);

        /// <summary>
        /// Both handles are nint, so they keep pointer width in 32-bit and 64-bit processes alike;
        /// argX and argY are 32-bit ints.
        /// </summary>
        void DisplayNavigationHint(nint argViewHandle, int argX, int argY, [In, MarshalAs(UnmanagedType.Interface)] IDMObject argDMObject, nint argViewNavigatedHandle);

        /// <summary>
        /// The returned BSTR is allocated by the marshaller, and the native caller must free it
        /// with SysFreeString.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string ChooseDocument([In, MarshalAs(UnmanagedType.BStr)] string argDocumentKind, [In, MarshalAs(UnmanagedType.BStr)] string argMemberDocumentPath, [MarshalAs(UnmanagedType.I1)] bool argExcludeMember, RT_Workspace.TChooseDocumentMode argChooseDocumentMode, [In, MarshalAs(UnmanagedType.BStr)] string argCaption);

        /// <summary>
        /// These last three members hand out interfaces instead of opening a dialog; members
        /// appended after them leave every earlier vtable offset unchanged.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IWSM_CompilerStatus CompilerStatus();

        [return: MarshalAs(UnmanagedType.Interface)]
        IWSM_StatusDialog StatusDialog();

        [return: MarshalAs(UnmanagedType.Interface)]
        IWSM_WorkspacePanelsFactory WorkspacePanelsFactory();
}
