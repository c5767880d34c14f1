/*
 * Declares two COM-visible, IUnknown-based interfaces that let managed and native code call a PCB
 * component library object through a fixed vtable. The first interface has three groups of slots:
 * wrapper bookkeeping, getter and setter pairs for the library's fields, and operations on
 * components, boards, parameter lists, vault data and layer state. The second interface extends
 * the first. It repeats every member of the first with new, in the same order, and then adds one
 * extra initializer, because the CLR does not place inherited members into an IUnknown interface's
 * vtable. Strings cross as BSTRs, bools as one-byte values, and object or interface arguments as
 * COM interface pointers.
 */
using System.Runtime.InteropServices;
using BaseImplementation_intf;
using RT_PCB;

namespace Complib_intf
{
    /// <summary>
    /// The Guid is the interface ID that callers query for. InterfaceIsIUnknown puts only the three
    /// IUnknown slots before the declared methods, in declaration order. Inserting, removing or
    /// reordering any member below shifts every later slot and breaks code built against the
    /// current layout.
    /// </summary>
    [ComVisible(true),
        Guid("06451bf8-7ad9-5085-b530-4553f52c5930"),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
    public interface IPCBComponentLibraryImplementation :
        IBaseImplementation
    {
        # region Object Reference Wrapper
        /// <summary>
        /// Native wrapper references travel as pointer-sized nint values with no marshaling, so the
        /// receiver gets a raw address that the runtime neither counts nor frees.
        /// </summary>
        nint GetOrCreateNativeWrapper();
        void SetNativeWrapper(nint argValue);
        /// <summary>
        /// The managed wrapper is typed only as object but marshaled as an interface pointer, so
        /// any COM-callable object fits this slot and its real interface is not checked here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// The flag is marshaled as a one-byte bool. Default bool marshaling is a four-byte value,
        /// so removing I1 would change the argument's size on the native side.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)]bool argDestroyNativeWrapper);
        # endregion


        # region Object Private Members Access
        /// <summary>
        /// Both arguments are In-only. If the callee replaces the file name string, the change is
        /// not copied back to the caller.
        /// </summary>
        void InitAfterCreation
        (
            [In, MarshalAs(UnmanagedType.Interface)] Boardobj_intf.IBoardImplementation argBoard,
            [In, MarshalAs(UnmanagedType.BStr)] string argFileName
        );
        /// <summary>
        /// Each field appears as adjacent getter and setter slots in that order, so a pair cannot
        /// be split or reordered without moving later slots.
        /// </summary>
        [return:MarshalAs(UnmanagedType.Interface)]
        ILibComponentImplementation GetProperty_CurrentComponent();
        void SetProperty_CurrentComponent
        (
            [In,MarshalAs(UnmanagedType.Interface)] ILibComponentImplementation argValue
        );
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetProperty_FileName();
        void SetProperty_FileName
        (
            [In,MarshalAs(UnmanagedType.BStr)] string argValue
        );
        /// <summary>
        /// IsSimpleDesignMode, IsSingleComponentMode and LibraryID have getters only, so these
        /// values cannot be written through this interface.
        /// </summary>
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsSimpleDesignMode();
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsSingleComponentMode();
        [return:MarshalAs(UnmanagedType.Interface)]
        IMechanicalLayerKindMap GetProperty_LayerKindMap();
        void SetProperty_LayerKindMap
        (
            [In,MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argValue
        );
        [return:MarshalAs(UnmanagedType.Interface)]
        ILayersMap GetProperty_LayersMap();
        void SetProperty_LayersMap
        (
            [In,MarshalAs(UnmanagedType.Interface)] ILayersMap argValue
        );
        /// <summary>
        /// The int return is blittable, so it needs no MarshalAs and crosses as a plain 32-bit
        /// value.
        /// </summary>
        int GetProperty_LibraryID();
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetProperty_VaultGUID();
        void SetProperty_VaultGUID
        (
            [In,MarshalAs(UnmanagedType.BStr)] string argValue
        );
        [return:MarshalAs(UnmanagedType.Interface)]
        Boardobj_intf.IBoardImplementation GetProperty_Board();
        void SetProperty_Board
        (
            [In,MarshalAs(UnmanagedType.Interface)] Boardobj_intf.IBoardImplementation argValue
        );
        [return:MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetProperty_ComponentList();
        void SetProperty_ComponentList
        (
            [In,MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue
        );
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetProperty_LastNewCompName();
        void SetProperty_LastNewCompName
        (
            [In,MarshalAs(UnmanagedType.BStr)] string argValue
        );
        /// <summary>
        /// OriginalMasterUndoRedo and PadViaLibrary are nint, so their width follows the process: 4
        /// bytes in a 32-bit process and 8 in a 64-bit one. Changing them to int would truncate
        /// them on 64-bit. [In] on a value type only states the direction.
        /// </summary>
        nint GetProperty_OriginalMasterUndoRedo();
        void SetProperty_OriginalMasterUndoRedo
        (
            [In] nint argValue
        );
        /// <summary>
        /// The folder, life-cycle, revision-scheme and vault identifiers are typed as strings, not
        /// Guid, so the marshaler does not check their format.
        /// </summary>
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetProperty_FolderGUID();
        void SetProperty_FolderGUID
        (
            [In,MarshalAs(UnmanagedType.BStr)] string argValue
        );
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetProperty_LifeCycleDefinitionGUID();
        void SetProperty_LifeCycleDefinitionGUID
        (
            [In,MarshalAs(UnmanagedType.BStr)] string argValue
        );
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetProperty_RevisionNamingSchemeGUID();
        void SetProperty_RevisionNamingSchemeGUID
        (
            [In,MarshalAs(UnmanagedType.BStr)] string argValue
        );
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetProperty_VaultName();
        void SetProperty_VaultName
        (
            [In,MarshalAs(UnmanagedType.BStr)] string argValue
        );
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetProperty_GridNGuides();
        void SetProperty_GridNGuides
        (
            [In,MarshalAs(UnmanagedType.BStr)] string argValue
        );
        nint GetProperty_PadViaLibrary();
        void SetProperty_PadViaLibrary
        (
            [In] nint argValue
        );
        # endregion


        # region Object Methods
        /// <summary>
        /// No method here sets PreserveSig, so each native signature returns an HRESULT and the
        /// declared return becomes a trailing out parameter. A failing HRESULT surfaces as an
        /// exception, and the bool reports only the operation's own outcome.
        /// </summary>
        [return:MarshalAs(UnmanagedType.I1)]
        bool RegisterComponent
        (
            [In,MarshalAs(UnmanagedType.Interface)] ILibComponentImplementation argComponent
        );
        [return:MarshalAs(UnmanagedType.I1)]
        bool DeRegisterComponent
        (
            [In,MarshalAs(UnmanagedType.Interface)] ILibComponentImplementation argComponent
        );
        /// <summary>
        /// The candidate name goes in as a BSTR and the result comes back as a separate BSTR. The
        /// marshaler converts the returned BSTR to a managed string and frees it.
        /// </summary>
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetUniqueCompName
        (
            [In, MarshalAs(UnmanagedType.BStr)] string argTestCompName
        );
        /// <summary>
        /// Component results come back as interface pointers. A null pointer from the callee
        /// arrives as null, so callers of the component-returning methods must handle that case.
        /// </summary>
        [return:MarshalAs(UnmanagedType.Interface)]
        ILibComponentImplementation CreateNewComponent();
        void RemoveComponent
        (
            [In,MarshalAs(UnmanagedType.Interface)] ILibComponentImplementation argComponent
        );
        [return:MarshalAs(UnmanagedType.Interface)]
        ILibComponentImplementation GetComponentByName
        (
            [In,MarshalAs(UnmanagedType.BStr)] string argCompName
        );
        [return:MarshalAs(UnmanagedType.I1)]
        bool SetBoardToComponentByName
        (
            [In,MarshalAs(UnmanagedType.BStr)] string argCompName
        );
        void Navigate_FirstComponent();
        void Navigate_Component
        (
            [In,MarshalAs(UnmanagedType.BStr)] string argComponentName
        );
        /// <summary>
        /// Both coordinates are passed by value as 32-bit ints, and this declaration defines no
        /// units for them.
        /// </summary>
        void SetCurrentComponentReference
        (
            int argX,
            int argY
        );
        /// <summary>
        /// The two bool flags share a type, so swapping their order here or at a call site would
        /// compile but pass each value into the other's meaning.
        /// </summary>
        void SplitIntoComponents
        (
            [In,MarshalAs(UnmanagedType.BStr)] string argOutputDirectoryPath,
            [MarshalAs(UnmanagedType.I1)] bool argOverwriteExistingFile,
            [MarshalAs(UnmanagedType.I1)] bool argRemoveBadCharactersFromName
        );
        void ClearAllCompGuidesNGrids();
        [return:MarshalAs(UnmanagedType.Interface)]
        ILibComponentImplementation AddComponent
        (
            [In,MarshalAs(UnmanagedType.BStr)] string argName
        );
        /// <summary>
        /// The SetState_ and GetState_ members repeat the shapes of CreateNewComponent,
        /// RemoveComponent, GetComponentByName and SetBoardToComponentByName in separate later
        /// slots. Callers pick an entry point by name, since the signatures do not tell them apart.
        /// </summary>
        [return:MarshalAs(UnmanagedType.Interface)]
        ILibComponentImplementation SetState_CreateNewComponent();
        void SetState_RemoveComponent
        (
            [In,MarshalAs(UnmanagedType.Interface)] ILibComponentImplementation argComponent
        );
        [return:MarshalAs(UnmanagedType.Interface)]
        ILibComponentImplementation GetState_ComponentByName
        (
            [In,MarshalAs(UnmanagedType.BStr)] string argCompName
        );
        /// <summary>
        /// Unlike the ByName variants, this one takes the component object itself rather than a
        /// name to look up.
        /// </summary>
        [return:MarshalAs(UnmanagedType.I1)]
        bool SetState_BoardToComponent
        (
            [In,MarshalAs(UnmanagedType.Interface)] ILibComponentImplementation argLibComponent
        );
        [return:MarshalAs(UnmanagedType.I1)]
        bool SetState_BoardToComponentByName
        (
            [In,MarshalAs(UnmanagedType.BStr)] string argCompName
        );
        /// <summary>
        /// [In] applies to the list's interface pointer, not its contents, so the callee can still
        /// call methods on the list it receives. Export_ToParameters_Version3 alone returns a bool.
        /// </summary>
        void Import_FromParameters
        (
            [In,MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters
        );
        void Export_ToParameters
        (
            [In,MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters
        );
        void Import_FromParameters_Version3
        (
            [In,MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters
        );
        [return:MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3
        (
            [In,MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters
        );
        /// <summary>
        /// The vault import and export pair uses the same parameter-list interface as the general
        /// import and export methods above.
        /// </summary>
        void ImportVaultInformation_FromParameters
        (
            [In,MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters
        );
        void ExportVaultInformation_ToParameters
        (
            [In,MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters
        );
        void UpdateOwnerBoard();
        void UpdateVaultNameFromVaultGUID();
        /// <summary>
        /// argErrorMsg is a by-ref BSTR, so it is marshaled both ways. The caller's string goes in,
        /// and whatever string the callee leaves there replaces the caller's variable on return.
        /// This happens whichever value the bool returns.
        /// </summary>
        [return:MarshalAs(UnmanagedType.I1)]
        bool LinkDocumentToReleaseVault
        (
            [In,MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters,
            [MarshalAs(UnmanagedType.BStr)] ref string argErrorMsg
        );
        /// <summary>
        /// Same signature as LinkDocumentToReleaseVault, so the message parameter follows the same
        /// by-ref BSTR rules.
        /// </summary>
        [return:MarshalAs(UnmanagedType.I1)]
        bool ReleaseDocument
        (
            [In,MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters,
            [MarshalAs(UnmanagedType.BStr)] ref string argErrorMsg
        );
        void Clear();
        [return:MarshalAs(UnmanagedType.I1)]
        bool HasServerDocument();
        /// <summary>
        /// The violation kinds are passed by value as an enum. The result is only an object
        /// marshaled as an interface pointer, so this declaration does not enforce which interface
        /// it must support.
        /// </summary>
        void Validate
        (
            Rt_ComponentValidation.TFileLessViolationKinds argViolationKinds,
            [In, MarshalAs(UnmanagedType.Interface)] object argResult
        );
        /// <summary>
        /// These three methods take and return nothing, so any state they save or restore stays
        /// inside the object. Their order in the vtable does not impose a call order.
        /// </summary>
        void SaveStateLayersAndPairs();
        void RestoreStateLayersAndPairs();
        void SynchronizeLayerKinds();

        /// <summary>
        /// Both save methods take file names as BSTRs and report success as one-byte bools.
        /// SaveEmptyLibrary takes no component name.
        /// </summary>
        [return:MarshalAs(UnmanagedType.I1)]
        bool SaveComponentWithLibrary([In, MarshalAs(UnmanagedType.BStr)] string argComponentName, [In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        [return:MarshalAs(UnmanagedType.I1)]
        bool SaveEmptyLibrary([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        # endregion
    }

    /// <summary>
    /// This interface has its own Guid and is a separate interface to QueryInterface. Listing both
    /// base interfaces lets a managed object be cast to either one. The vtable seen from native
    /// code, however, comes only from the members declared in this body.
    /// </summary>
    [ComVisible(true),
        Guid("e13716b8-7e57-59ba-8a33-df5108875413"),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
    public interface IPCBComponentLibraryNoServerDocumentImplementation :
        IPCBComponentLibraryImplementation,
        IBaseImplementation
    {
        # region Object Reference Wrapper
        /// <summary>
        /// From here to the end of the Inherited Methods region, each member repeats the base
        /// declaration with new, identical marshaling and the same order. A pointer to this
        /// interface therefore keeps the base layout for those slots. Any change to the base
        /// interface must be copied here at the same position.
        /// </summary>
        new nint GetOrCreateNativeWrapper();
        new void SetNativeWrapper(nint argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new object GetOrCreateManagedWrapper();
        new void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        new void DoDispose([MarshalAs(UnmanagedType.I1)]bool argDestroyNativeWrapper);
        # endregion


        # region Inherited Private Members Access
        /// <summary>
        /// The two-argument initializer is kept unchanged here. The one-argument initializer
        /// specific to this interface is declared last.
        /// </summary>
        new void InitAfterCreation
        (
            [In, MarshalAs(UnmanagedType.Interface)] Boardobj_intf.IBoardImplementation argBoard,
            [In, MarshalAs(UnmanagedType.BStr)] string argFileName
        );
        [return:MarshalAs(UnmanagedType.Interface)]
        new ILibComponentImplementation GetProperty_CurrentComponent();
        new void SetProperty_CurrentComponent
        (
            [In,MarshalAs(UnmanagedType.Interface)] ILibComponentImplementation argValue
        );
        [return:MarshalAs(UnmanagedType.BStr)]
        new string GetProperty_FileName();
        new void SetProperty_FileName
        (
            [In,MarshalAs(UnmanagedType.BStr)] string argValue
        );
        /// <summary>
        /// The same three members stay getter-only here, matching the base slots one for one.
        /// </summary>
        [return:MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_IsSimpleDesignMode();
        [return:MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_IsSingleComponentMode();
        [return:MarshalAs(UnmanagedType.Interface)]
        new IMechanicalLayerKindMap GetProperty_LayerKindMap();
        new void SetProperty_LayerKindMap
        (
            [In,MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argValue
        );
        [return:MarshalAs(UnmanagedType.Interface)]
        new ILayersMap GetProperty_LayersMap();
        new void SetProperty_LayersMap
        (
            [In,MarshalAs(UnmanagedType.Interface)] ILayersMap argValue
        );
        new int GetProperty_LibraryID();
        [return:MarshalAs(UnmanagedType.BStr)]
        new string GetProperty_VaultGUID();
        new void SetProperty_VaultGUID
        (
            [In,MarshalAs(UnmanagedType.BStr)] string argValue
        );
        [return:MarshalAs(UnmanagedType.Interface)]
        new Boardobj_intf.IBoardImplementation GetProperty_Board();
        new void SetProperty_Board
        (
            [In,MarshalAs(UnmanagedType.Interface)] Boardobj_intf.IBoardImplementation argValue
        );
        [return:MarshalAs(UnmanagedType.Interface)]
        new AbstractContainer_intf.IContainerImplementation GetProperty_ComponentList();
        new void SetProperty_ComponentList
        (
            [In,MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue
        );
        [return:MarshalAs(UnmanagedType.BStr)]
        new string GetProperty_LastNewCompName();
        new void SetProperty_LastNewCompName
        (
            [In,MarshalAs(UnmanagedType.BStr)] string argValue
        );
        /// <summary>
        /// These handles must stay nint, as in the base interface, to keep the full pointer width
        /// and matching slot sizes.
        /// </summary>
        new nint GetProperty_OriginalMasterUndoRedo();
        new void SetProperty_OriginalMasterUndoRedo
        (
            [In] nint argValue
        );
        [return:MarshalAs(UnmanagedType.BStr)]
        new string GetProperty_FolderGUID();
        new void SetProperty_FolderGUID
        (
            [In,MarshalAs(UnmanagedType.BStr)] string argValue
        );
        [return:MarshalAs(UnmanagedType.BStr)]
        new string GetProperty_LifeCycleDefinitionGUID();
        new void SetProperty_LifeCycleDefinitionGUID
        (
            [In,MarshalAs(UnmanagedType.BStr)] string argValue
        );
        [return:MarshalAs(UnmanagedType.BStr)]
        new string GetProperty_RevisionNamingSchemeGUID();
        new void SetProperty_RevisionNamingSchemeGUID
        (
            [In,MarshalAs(UnmanagedType.BStr)] string argValue
        );
        [return:MarshalAs(UnmanagedType.BStr)]
        new string GetProperty_VaultName();
        new void SetProperty_VaultName
        (
            [In,MarshalAs(UnmanagedType.BStr)] string argValue
        );
        [return:MarshalAs(UnmanagedType.BStr)]
        new string GetProperty_GridNGuides();
        new void SetProperty_GridNGuides
        (
            [In,MarshalAs(UnmanagedType.BStr)] string argValue
        );
        new nint GetProperty_PadViaLibrary();
        new void SetProperty_PadViaLibrary
        (
            [In] nint argValue
        );
        # endregion


        # region Inherited Methods
        /// <summary>
        /// The bool returns keep I1 here too. Dropping it in only one interface would make the same
        /// slot disagree about the return size.
        /// </summary>
        [return:MarshalAs(UnmanagedType.I1)]
        new bool RegisterComponent
        (
            [In,MarshalAs(UnmanagedType.Interface)] ILibComponentImplementation argComponent
        );
        [return:MarshalAs(UnmanagedType.I1)]
        new bool DeRegisterComponent
        (
            [In,MarshalAs(UnmanagedType.Interface)] ILibComponentImplementation argComponent
        );
        [return:MarshalAs(UnmanagedType.BStr)]
        new string GetUniqueCompName
        (
            [In, MarshalAs(UnmanagedType.BStr)] string argTestCompName
        );
        [return:MarshalAs(UnmanagedType.Interface)]
        new ILibComponentImplementation CreateNewComponent();
        new void RemoveComponent
        (
            [In,MarshalAs(UnmanagedType.Interface)] ILibComponentImplementation argComponent
        );
        [return:MarshalAs(UnmanagedType.Interface)]
        new ILibComponentImplementation GetComponentByName
        (
            [In,MarshalAs(UnmanagedType.BStr)] string argCompName
        );
        [return:MarshalAs(UnmanagedType.I1)]
        new bool SetBoardToComponentByName
        (
            [In,MarshalAs(UnmanagedType.BStr)] string argCompName
        );
        new void Navigate_FirstComponent();
        new void Navigate_Component
        (
            [In,MarshalAs(UnmanagedType.BStr)] string argComponentName
        );
        new void SetCurrentComponentReference
        (
            int argX,
            int argY
        );
        /// <summary>
        /// The directory and flag order must match the base declaration exactly, since this slot is
        /// reached through either interface.
        /// </summary>
        new void SplitIntoComponents
        (
            [In,MarshalAs(UnmanagedType.BStr)] string argOutputDirectoryPath,
            [MarshalAs(UnmanagedType.I1)] bool argOverwriteExistingFile,
            [MarshalAs(UnmanagedType.I1)] bool argRemoveBadCharactersFromName
        );
        new void ClearAllCompGuidesNGrids();
        [return:MarshalAs(UnmanagedType.Interface)]
        new ILibComponentImplementation AddComponent
        (
            [In,MarshalAs(UnmanagedType.BStr)] string argName
        );
        [return:MarshalAs(UnmanagedType.Interface)]
        new ILibComponentImplementation SetState_CreateNewComponent();
        new void SetState_RemoveComponent
        (
            [In,MarshalAs(UnmanagedType.Interface)] ILibComponentImplementation argComponent
        );
        [return:MarshalAs(UnmanagedType.Interface)]
        new ILibComponentImplementation GetState_ComponentByName
        (
            [In,MarshalAs(UnmanagedType.BStr)] string argCompName
        );
        [return:MarshalAs(UnmanagedType.I1)]
        new bool SetState_BoardToComponent
        (
            [In,MarshalAs(UnmanagedType.Interface)] ILibComponentImplementation argLibComponent
        );
        [return:MarshalAs(UnmanagedType.I1)]
        new bool SetState_BoardToComponentByName
        (
            [In,MarshalAs(UnmanagedType.BStr)] string argCompName
        );
        new void Import_FromParameters
        (
            [In,MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters
        );
        new void Export_ToParameters
        (
            [In,MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters
        );
        new void Import_FromParameters_Version3
        (
            [In,MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters
        );
        [return:MarshalAs(UnmanagedType.I1)]
        new bool Export_ToParameters_Version3
        (
            [In,MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters
        );
        new void ImportVaultInformation_FromParameters
        (
            [In,MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters
        );
        new void ExportVaultInformation_ToParameters
        (
            [In,MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters
        );
        new void UpdateOwnerBoard();
        new void UpdateVaultNameFromVaultGUID();
        /// <summary>
        /// The by-ref error message keeps its in-and-out BSTR marshaling here, so callers through
        /// either interface see the same behavior.
        /// </summary>
        [return:MarshalAs(UnmanagedType.I1)]
        new bool LinkDocumentToReleaseVault
        (
            [In,MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters,
            [MarshalAs(UnmanagedType.BStr)] ref string argErrorMsg
        );
        [return:MarshalAs(UnmanagedType.I1)]
        new bool ReleaseDocument
        (
            [In,MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters,
            [MarshalAs(UnmanagedType.BStr)] ref string argErrorMsg
        );
        new void Clear();
        /// <summary>
        /// HasServerDocument keeps its slot and bool return here. The interface type alone does not
        /// fix its answer, so callers still read it at run time.
        /// </summary>
        [return:MarshalAs(UnmanagedType.I1)]
        new bool HasServerDocument();
        new void Validate
        (
            Rt_ComponentValidation.TFileLessViolationKinds argViolationKinds,
            [In, MarshalAs(UnmanagedType.Interface)] object argResult
        );
        new void SaveStateLayersAndPairs();
        new void RestoreStateLayersAndPairs();
        new void SynchronizeLayerKinds();

        /// <summary>
        /// The two save methods come last among the repeated members, closing the base layout right
        /// before this interface's own slot.
        /// </summary>
        [return:MarshalAs(UnmanagedType.I1)]
        new bool SaveComponentWithLibrary([In, MarshalAs(UnmanagedType.BStr)] string argComponentName, [In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        [return:MarshalAs(UnmanagedType.I1)]
        new bool SaveEmptyLibrary([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        # endregion


        # region Object Private Members Access
        /// <summary>
        /// The only member new to this interface. It sits after every repeated one, so it takes the
        /// first slot past the base layout. It takes just a file name, with no board argument,
        /// unlike InitAfterCreation. Any member added later must go after it to keep this slot
        /// stable.
        /// </summary>
        void InitAfterCreation_IPCBComponentLibraryNoServerDocumentImplementation
        (
            [In,MarshalAs(UnmanagedType.BStr)] string argFileName
        );

        # endregion
    }
}
