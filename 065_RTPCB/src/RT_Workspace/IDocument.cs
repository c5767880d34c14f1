/*
 * Declares the COM contract through which callers reach one compiled design document and walk what
 * it contains. The interface derives from IUnknown only, so each member is a vtable slot in
 * declaration order. The re-declared IDMObject block comes first and the document's own members
 * follow it. Inserting, removing or reordering any member moves every later slot and sends calls
 * to a different native method. No member sets PreserveSig, so each call goes through an
 * HRESULT-returning slot; a failing HRESULT is raised as a managed exception, and the declared
 * return type is the slot's final out value. Several members return IDocument again, so parents,
 * children, logical and physical instances are reached by chaining calls on this same interface.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;
using DMObjectInteraction.Interfaces;
using RT_Annotation;
namespace RT_Workspace
{
    /// <summary>
    /// A design document of a project as the compiled workspace model sees it: its design objects,
    /// nets, components and place in the sheet hierarchy. The IDMObject members are declared again at
    /// the head (new), in the same order, because an IUnknown-based interop vtable holds only the
    /// members its own interface declares.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDocument : IDMObject
    {
        /// <summary>
        /// Returns a raw pointer-sized value that the runtime neither marshals nor tracks. Holding
        /// it adds no reference, so it does not keep anything alive.
        /// </summary>
        new IntPtr DM_ObjectAdress();
        /// <summary>
        /// Interface marshalling passes a COM interface pointer rather than a structure. A null
        /// pointer from the callee arrives as a null reference, so callers must check before use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IParameter DM_Parameters(int argIndex);
        new int DM_ParameterCount();
        /// <summary>
        /// I1 makes the bool cross as a single byte, where zero reads as false and any other value
        /// as true. Without it the COM default, a two-byte VARIANT_BOOL, would make the two sides
        /// disagree on the value's size.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsInferredObject();
        new int DM_LocationX();
        new int DM_LocationY();
        new int DM_GeneralField();
        /// <summary>
        /// The marshaller copies a returned BSTR into a managed string and frees the native one, so
        /// the caller owns only the managed copy. A null BSTR arrives as null.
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
        new IntPtr DM_PCBObjectHandle();
        new IntPtr DM_SCHObjectHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_PcbHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_SchHandle();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IVHDLEntity DM_VHDLEntity();
        /// <summary>
        /// Declared as plain object, so the interface pointer crosses untyped and a caller must
        /// cast or query for the interface it expects.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new object DM_GetVCSProject();
        /// <summary>
        /// [In] keeps marshalling to the inbound direction, so nothing is copied back into the
        /// caller's argument after the call.
        /// </summary>
        new void DM_SetVCSProject([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] string argFormula);
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] IParameter argParameter);
        new TWorkspaceObjectId DM_ObjectKind();
        new void DM_ParameterChangesClear();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string DM_GetStringParameterValue([In, MarshalAs(UnmanagedType.BStr)] string argParameterName);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IParameter DM_GetParameterByName([In, MarshalAs(UnmanagedType.BStr)] string argParameterName);
        new void DM_AddParameterBase([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);
        new void DM_DoCrossProbeBase();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsDDMObject();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsDDMHarnessObject();
        /// <summary>
        /// TRect comes back by value as the slot's out value, so each call yields its own struct
        /// and changing its fields changes nothing on the other side.
        /// </summary>
        new TRect DM_BoundingRectangle();
        new TRect DM_BoundingRectangle_Full();
        new TRect DM_BoundingRectangle_Designator();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsObjectDestroyed();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsPartOfReuseBlock();

        /// <summary>
        /// First member after the re-declared block. Here and on the other interface returns
        /// without MarshalAs, the value still crosses as a COM interface pointer, because that is
        /// the default for an interface-typed return.
        /// </summary>
        IDocumentAnnotationOptions DM_AnnotationOptions();
        int DM_BlanketCount();
        int DM_BusCount();
        /// <summary>
        /// argIndex crosses as a plain 32-bit int, and nothing in the declaration bounds it. A
        /// count read earlier and an accessor called later are separate calls, so they are not tied
        /// to one moment.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IBus DM_Buses(int argIndex);
        int DM_ChannelClassCount();
        int DM_ChannelIndex();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ChannelPrefix();
        TChannelRoomNamingStyle DM_ChannelRoomNamingStyle();
        int DM_ChildDocumentCount();
        int DM_ChildDocumentCountIgnoreScope();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_ChildDocuments(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_ChildDocumentsIgnoreScope(int argIndex);
        int DM_ClassClusterCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IObjectClassCluster DM_ClassClusters(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        IClearancesMatrix DM_ClearancesMatrix();
        /// <summary>
        /// The one-byte bool and the HRESULT are two separate channels, and the second surfaces as
        /// an exception. A caller therefore cannot treat false as the only sign of failure.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_Compile();
        int DM_ComponentClassCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentClass DM_ComponentClasses(int argIndex);
        int DM_ComponentCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponent DM_Components(int argIndex);
        int DM_ConstraintGroupCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IConstraintGroup DM_ConstraintGroups(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        IConstraintManagerData DM_ConstraintManagerData(int argIndex);
        int DM_ConstraintManagerDatasCount();
        /// <summary>
        /// The enum crosses by value, and the string is built into a BSTR for the call that the
        /// marshaller frees on return. A callee that keeps the text has to copy it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IViolation DM_CreateViolation(TErrorKind argErrorKind, [MarshalAs(UnmanagedType.BStr)] string argErrorString);
        int DM_CrossSheetConnectorCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ICrossSheet DM_CrossSheetConnectors(int argIndex);
        int DM_CurrentInstanceNumber();
        int DM_DifferentialPairClassCount();
        int DM_DifferentialPairCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_DocumentID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_DocumentIsLoaded();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_DocumentIsTextual();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_DocumentKind();
        void DM_DocumentLoaded();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_FileName();
        [return: MarshalAs(UnmanagedType.Interface)]
        INetItem DM_FSMClockPort();
        [return: MarshalAs(UnmanagedType.Interface)]
        INetItem DM_FSMResetPort();
        int DM_FSMStateCount();
        int DM_FSMTransitionCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_FullPath();
        /// <summary>
        /// Types from other namespaces are written in full here. This slot carries only their
        /// interface pointers; their own slot layout comes from where they are declared.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PropertiesDataModel.IDirectiveProperties DM_GetDirectiveProperties([MarshalAs(UnmanagedType.BStr)] string argObjectHandle);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_GetDocumentForECO();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetItemRevisionGUID();
        [return: MarshalAs(UnmanagedType.Interface)]
        INet DM_GetNet([MarshalAs(UnmanagedType.BStr)] string argObjectHandle);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_CommonInterfaces.IStrings DM_GetNetNamesForObject([MarshalAs(UnmanagedType.BStr)] string argObjectHandle);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PropertiesDataModel.INetProperties DM_GetNetProperties([MarshalAs(UnmanagedType.BStr)] string argObjectHandle);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetOriginalDocumentHash();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_CommonInterfaces.IStrings DM_GetPartDesignatorsForObject([MarshalAs(UnmanagedType.BStr)] string argObjectHandle);
        /// <summary>
        /// Only the pointer to the caller's ICapabilityList crosses, so the callee works on that
        /// same object, and the bool comes back as a separate one-byte result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_GetRequiredCapabilities([MarshalAs(UnmanagedType.Interface)] ICapabilityList argCapabilities);
        /// <summary>
        /// I1 applies to bool parameters as well as returns: argUseServerDoc2 crosses as one byte
        /// for the same size reason.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetState_DocDisplayName([MarshalAs(UnmanagedType.I1)] bool argUseServerDoc2);
        int DM_HarnessConnectorCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISheetSymbol DM_HarnessConnectors(int argIndex);
        int DM_HarnessNetCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        INet DM_HarnessNets(int argIndex);
        int DM_IndentLevel();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDeviceSheet();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDocumentFileLessEditing();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsPhysicalDocument();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsPrimaryImplementationDocument();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsRequired();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsVirtualDocument();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_LoadDocument();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_LogicalDocument();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ModelKind();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_NeedsScrapCompile();
        int DM_NetClassCount();
        int DM_NetCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        INet DM_Nets(int argIndex);
        int DM_NoteCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        INote DM_Notes(int argIndex);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ObjectRevisionId();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_OpenAndFocusDocument();
        int DM_ParentDocumentCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_ParentDocuments(int argIndex);
        int DM_ParentSheetSymbolCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISheetSymbol DM_ParentSheetSymbols(int argIndex);
        int DM_PartAnnotateCount();
        int DM_PartCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPart DM_Parts(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPart DM_PartsAnnotate(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_PhysicalDocument(int argIndex);
        int DM_PhysicalDocumentCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_PhysicalDocumentParent();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PhysicalInstanceName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PhysicalInstancePath();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PhysicalRoomName();
        int DM_PinPairsCount();
        int DM_PortCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        INetItem DM_Ports(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        IProject DM_Project();
        [return: MarshalAs(UnmanagedType.Interface)]
        IReuseBlocks DM_ReuseBlocks();
        int DM_RoomCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IRoom DM_Rooms(int argIndex);
        int DM_RuleCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IRule DM_Rules(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        IClearancesMatrix DM_SameClearancesMatrix();
        /// <summary>
        /// argForceCompile crosses as one byte, like the return. DM_ScrapCompileWithOptions has its
        /// own slot with an extra BSTR, so the two must keep their separate positions.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_ScrapCompile([MarshalAs(UnmanagedType.I1)] bool argForceCompile);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_ScrapCompileWithOptions([MarshalAs(UnmanagedType.I1)] bool argForceCompile, [MarshalAs(UnmanagedType.BStr)] string argOptions);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_ClientServerInterface.IServerDocument DM_ServerDocument();
        /// <summary>
        /// Both setters take a BSTR built for the call and freed once it returns. They return
        /// nothing, so a failure can only arrive as an exception.
        /// </summary>
        void DM_SetItemRevisionGUID([MarshalAs(UnmanagedType.BStr)] string argS);
        void DM_SetOriginalDocumentHash([MarshalAs(UnmanagedType.BStr)] string argValue);
        int DM_SheetSizeX();
        int DM_SheetSizey();
        int DM_SheetSymbolCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISheetSymbol DM_SheetSymbols(int argIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_SmartLoad();
        /// <summary>
        /// Three independent one-byte flags of the same type. Swapping two arguments still compiles
        /// but hands each value to a different native parameter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_SpatialAnalysis([MarshalAs(UnmanagedType.I1)] bool argForce, [MarshalAs(UnmanagedType.I1)] bool argAllowAbort, [MarshalAs(UnmanagedType.I1)] bool argAbortOnMouseMove);
        int DM_SpatialAnalysisForTest();
        int DM_TextFrameCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ITextFrame DM_TextFrames(int argIndex);
        int DM_UniqueComponentCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponent DM_UniqueComponents(int argIndex);
        int DM_UniquePartCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPart DM_UniqueParts(int argIndex);
        void DM_UpdateDateModified();
        [return: MarshalAs(UnmanagedType.Interface)]
        IVHDLEntity DM_VHDLEntities(int argIndex);
        int DM_VHDLEntityCount();
        IxNet DM_xNet(int argIndex);
        IxNetClass DM_xNetClass(int argIndex);
        int DM_xNetClassesCount();
        int DM_xNetsCount();
        IxSignalClass DM_xSignalClass(int argIndex);
        int DM_xSignalClassesCount();
        int DM_SystemFunctionsCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISystemFunction DM_SystemFunction(int argIndex);
        /// <summary>
        /// Both strings become BSTRs that live only for the duration of the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PropertiesDataModel.INetProperties DM_GetNetPropertiesForSpecificRoom([MarshalAs(UnmanagedType.BStr)] string argObjectHandle, [MarshalAs(UnmanagedType.BStr)] string argPhysicalRoomName);
        int DM_PhysicalDocumentIndex();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_NeedsCompile();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_SchConstraintsManager.ISchConstraintsManager DM_GetSchConstraintsManager();
        // The document's class lists by index (their counts stand above) and its pin pairs, as the
        // workspace manager's comparators (165) read them.
        [return: MarshalAs(UnmanagedType.Interface)]
        IObjectClass DM_NetClasses(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        IObjectClass DM_ChannelClasses(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        IObjectClass DM_DifferentialPairClasses(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDifferentialPair DM_DifferentialPairs(int argIndex);
        /// <summary>
        /// The last slot of the interface. A member appended after it extends the vtable without
        /// moving any existing slot, but both sides must still declare it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPinPair DM_PinPair(int argIndex);
    }
}
