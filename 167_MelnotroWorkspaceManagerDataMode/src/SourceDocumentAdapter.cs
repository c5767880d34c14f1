/*
 * Exposes one SourceDocument from the data model through several workspace interfaces: document,
 * DM object, DXP document, read-only support, vault fileless and IWSM_Document. Almost every
 * member re-reads AdaptedObject and forwards the call or property to it. Indexed accessors cast a
 * list element to a concrete model type and pass it through BasicUtils.ObjectSupports to get the
 * interface being returned. Schematic documents that belong to a Project hand compile and
 * spatial-analysis calls to the document at the same path in the board project, and harness
 * documents hand spatial analysis to the harness project. The only state the adapter keeps is a
 * revision id made at construction and a path copied in ReleaseObject, which CheckObject uses.
 */
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel;

internal partial class SourceDocumentAdapter : ConnectiveAdapter, RT_Workspace.IDocument, RT_Workspace.IDMObject, RT_ClientServerInterface.IDXPDocument, RT_ClientServerInterface.IReadonlySupportDocument, EDMS_UtilitiesInterfaces.IVaultFileless, IWSM_Document
{
    /// <summary>
    /// Made once in the constructor and only read afterwards, by DM_ObjectRevisionId. Each adapter
    /// instance therefore reports its own value, which is separate from any identifier held by the
    /// adapted SourceDocument.
    /// </summary>
    private string fObjectRevisionId;

    /// <summary>
    /// Copy of the adapted document's FullPath, taken in ReleaseObject just before the base
    /// release. It lets CheckObject name the document after the adapter has let go of it. Until
    /// ReleaseObject runs it is null. A later SetFullPath does not update it.
    /// </summary>
    private string fFullPath;

    /// <summary>
    /// Evaluated again on every access through GetAdaptedObject, so a method that uses it several
    /// times, such as DM_SpatialAnalysis, looks it up each time. It can be null, as the check in
    /// ReleaseObject shows. Members other than ReleaseObject dereference it without a check.
    /// </summary>
    private SourceDocument AdaptedObject => GetAdaptedObject<SourceDocument>();

    public SourceDocumentAdapter(AbstractObject aAdaptedObject)
        : base(aAdaptedObject)
    {
        // The revision id is assigned here and never reassigned anywhere in the class.
        fObjectRevisionId = DXP.RtUtils.GenerateNewGuidDelphiLikeString();
    }

    /// <summary>
    /// Uses a type pattern on the adapted object. The result is the object itself when it
    /// implements IReadonlySupportDocument, and null otherwise. GetReadOnly and SetReadOnly depend
    /// on that null to decide what to do.
    /// </summary>
    protected RT_ClientServerInterface.IReadonlySupportDocument GetReadonlySupportDocument()
    {
        if (AdaptedObject is RT_ClientServerInterface.IReadonlySupportDocument iReadonlySupportDocument)
        {
            return iReadonlySupportDocument;
        }
        return null;
    }

    /// <summary>
    /// The path has to be copied before base.ReleaseObject runs, because after the release
    /// AdaptedObject may no longer give back the document. If the object is already gone, fFullPath
    /// keeps its earlier value.
    /// </summary>
    public override void ReleaseObject()
    {
        if (AdaptedObject != null)
        {
            fFullPath = AdaptedObject.FullPath;
        }
        base.ReleaseObject();
    }

    /// <summary>
    /// Appends the stored path to the diagnostic text given to the base check. For example, "index
    /// error" with fFullPath "Main.SchDoc" is sent on as "index error", CR LF, "Main.SchDoc". With
    /// an empty argument only the path is sent, which is null if the adapter has not been released
    /// yet.
    /// </summary>
    protected override void CheckObject(string aAdditionalInformation = "")
    {
        if (!string.IsNullOrEmpty(aAdditionalInformation))
        {
            base.CheckObject(aAdditionalInformation + "\r\n" + fFullPath);
        }
        else
        {
            base.CheckObject(fFullPath);
        }
    }

    public RT_Annotation.IDocumentAnnotationOptions DM_AnnotationOptions()
    {
        // ObjectSupports writes the requested interface into iface, and the method returns
        // whatever it wrote there. The other single-object getters below, such as the clearances
        // matrix, project, signal manager and logical document, follow the same pattern.
        BasicUtils.ObjectSupports(AdaptedObject.AnnotationOptions, out RT_Annotation.IDocumentAnnotationOptions iface);
        return iface;
    }

    public int DM_BlanketCount()
    {
        // The Count members are paired with indexed accessors over the same list. Valid indexes
        // for a caller run from 0 to Count minus 1.
        return AdaptedObject.Blankets.Count;
    }

    public RT_Workspace.IBlanket DM_Blankets(int argIndex)
    {
        // The explicit cast to SpatialBlanket happens before ObjectSupports runs. An element of an
        // incompatible type therefore fails with an InvalidCastException. The same applies to the
        // other typed casts in the indexed accessors.
        BasicUtils.ObjectSupports((SpatialBlanket)AdaptedObject.Blankets[argIndex], out RT_Workspace.IBlanket iface);
        return iface;
    }

    public int DM_BusCount()
    {
        return AdaptedObject.Buses.Count;
    }

    public RT_Workspace.IBus DM_Buses(int argIndex)
    {
        BasicUtils.ObjectSupports((Bus)AdaptedObject.Buses[argIndex], out RT_Workspace.IBus iface);
        return iface;
    }

    public int DM_ChannelClassCount()
    {
        return AdaptedObject.ChannelClasses.Count;
    }

    public RT_Workspace.IChannelClass DM_ChannelClasses(int argIndex)
    {
        BasicUtils.ObjectSupports((ChannelClass)AdaptedObject.ChannelClasses[argIndex], out RT_Workspace.IChannelClass iface);
        return iface;
    }

    public int DM_ChannelIndex()
    {
        return AdaptedObject.ChannelIndex;
    }

    public string DM_ChannelPrefix()
    {
        return AdaptedObject.ChannelPrefix;
    }

    public RT_Workspace.TChannelRoomNamingStyle DM_ChannelRoomNamingStyle()
    {
        return AdaptedObject.ChannelRoomNamingStyle();
    }

    public int DM_ChildDocumentCount()
    {
        return AdaptedObject.ChildDocuments.Count;
    }

    public int DM_ChildDocumentCountIgnoreScope()
    {
        // Reads the same ChildDocuments list as DM_ChildDocumentCount, so both counts are always
        // equal.
        return AdaptedObject.ChildDocuments.Count;
    }

    public RT_Workspace.IDocument DM_ChildDocuments(int argIndex)
    {
        BasicUtils.ObjectSupports((Connective)AdaptedObject.ChildDocuments[argIndex], out RT_Workspace.IDocument iface);
        return iface;
    }

    public RT_Workspace.IDocument DM_ChildDocumentsIgnoreScope(int argIndex)
    {
        // Reads the same list, with the same cast, as DM_ChildDocuments. Both calls return the
        // same element for a given index.
        BasicUtils.ObjectSupports((Connective)AdaptedObject.ChildDocuments[argIndex], out RT_Workspace.IDocument iface);
        return iface;
    }

    public int DM_ClassClusterCount()
    {
        return AdaptedObject.ClassClusters.Count;
    }

    public RT_Workspace.IObjectClassCluster DM_ClassClusters(int argIndex)
    {
        BasicUtils.ObjectSupports((ClassCluster)AdaptedObject.ClassClusters[argIndex], out RT_Workspace.IObjectClassCluster iface);
        return iface;
    }

    public RT_Workspace.IClearancesMatrix DM_ClearancesMatrix()
    {
        BasicUtils.ObjectSupports(AdaptedObject.ClearancesMatrix, out RT_Workspace.IClearancesMatrix iface);
        return iface;
    }

    public bool DM_Compile()
    {
        // Forwards to DoCompile and returns its boolean result. The void Compile member further
        // down forwards to a different method, Compile.
        return AdaptedObject.DoCompile();
    }

    public int DM_ComponentClassCount()
    {
        return AdaptedObject.ComponentClasses.Count;
    }

    public RT_Workspace.IComponentClass DM_ComponentClasses(int argIndex)
    {
        BasicUtils.ObjectSupports((ComponentClass)AdaptedObject.ComponentClasses[argIndex], out RT_Workspace.IComponentClass iface);
        return iface;
    }

    public int DM_ComponentCount()
    {
        return AdaptedObject.Components.Count;
    }

    public RT_Workspace.IComponent DM_Components(int argIndex)
    {
        BasicUtils.ObjectSupports((FullComponent)AdaptedObject.Components[argIndex], out RT_Workspace.IComponent iface);
        return iface;
    }

    public int DM_ConstraintGroupCount()
    {
        return AdaptedObject.ConstraintGroups.Count;
    }

    public RT_Workspace.IConstraintGroup DM_ConstraintGroups(int argIndex)
    {
        BasicUtils.ObjectSupports((ConstraintGroup)AdaptedObject.ConstraintGroups[argIndex], out RT_Workspace.IConstraintGroup iface);
        return iface;
    }

    public RT_Workspace.IConstraintManagerData DM_ConstraintManagerData(int argIndex)
    {
        // Returns the element without calling ObjectSupports. The element type must already be
        // assignable to IConstraintManagerData for this line to compile.
        return AdaptedObject.ConstraintManagerDatas[argIndex];
    }

    public int DM_ConstraintManagerDatasCount()
    {
        return AdaptedObject.ConstraintManagerDatas.Count;
    }

    public RT_Workspace.IViolation DM_CreateViolation(RT_Workspace.TErrorKind argErrorKind, string argErrorString)
    {
        // Every call builds a new Violation_GenericViolation tied to the adapted document. Two
        // calls with the same kind and text therefore return two separate violation objects.
        BasicUtils.ObjectSupports(new Violation_GenericViolation(AdaptedObject, argErrorKind, argErrorString), out RT_Workspace.IViolation iface);
        return iface;
    }

    public int DM_CrossSheetConnectorCount()
    {
        return AdaptedObject.CrossSheetConnectors.Count;
    }

    public RT_Workspace.ICrossSheet DM_CrossSheetConnectors(int argIndex)
    {
        BasicUtils.ObjectSupports((CrossSheet)AdaptedObject.CrossSheetConnectors[argIndex], out RT_Workspace.ICrossSheet iface);
        return iface;
    }

    public int DM_CurrentInstanceNumber()
    {
        return AdaptedObject.CurrentInstanceNumber;
    }

    public int DM_DifferentialPairClassCount()
    {
        return AdaptedObject.DifferentialPairClasses.Count;
    }

    public RT_Workspace.IDifferentialPairClass DM_DifferentialPairClasses(int argIndex)
    {
        BasicUtils.ObjectSupports((DifferentialPairClass)AdaptedObject.DifferentialPairClasses[argIndex], out RT_Workspace.IDifferentialPairClass iface);
        return iface;
    }

    public int DM_DifferentialPairCount()
    {
        return AdaptedObject.DifferentialPairs.Count;
    }

    public RT_Workspace.IDifferentialPair DM_DifferentialPairs(int argIndex)
    {
        BasicUtils.ObjectSupports((DifferentialPair)AdaptedObject.DifferentialPairs[argIndex], out RT_Workspace.IDifferentialPair iface);
        return iface;
    }

    public string DM_DocumentID()
    {
        return AdaptedObject.DocumentID;
    }

    public bool DM_DocumentIsLoaded()
    {
        return AdaptedObject.DocumentIsLoaded();
    }

    public bool DM_DocumentIsTextual()
    {
        // Decides whether the document is textual from its FullPath and the class name
        // "TextDocument", not from DocumentKind.
        return BasicUtils.IsDocumentOfClass(AdaptedObject.FullPath, "TextDocument");
    }

    public string DM_DocumentKind()
    {
        return AdaptedObject.DocumentKind();
    }

    public void DM_DocumentLoaded()
    {
        AdaptedObject.DocumentLoaded();
    }

    public string DM_FileName()
    {
        return AdaptedObject.FileName;
    }

    public RT_Workspace.INetItem DM_FSMClockPort()
    {
        // The FSM members return fixed values: null ports, a state count of 0 and a transition
        // count of 0. A caller that loops up to the count never calls the indexed FSM getters.
        return null;
    }

    public RT_Workspace.INetItem DM_FSMResetPort()
    {
        return null;
    }

    public RT_Workspace.IDM_FSMState DM_FSMState(int argIndex)
    {
        return null;
    }

    public int DM_FSMStateCount()
    {
        return 0;
    }

    public RT_Workspace.IDM_FSMTransition DM_FSMTransition(int argIndex)
    {
        return null;
    }

    public int DM_FSMTransitionCount()
    {
        return 0;
    }

    public string DM_FullPath()
    {
        return AdaptedObject.FullPath;
    }

    public RT_PropertiesDataModel.IDirectiveProperties DM_GetDirectiveProperties(string argObjectHandle)
    {
        // This group of handle-based queries returns null for any handle, so callers must handle a
        // null result.
        return null;
    }

    public RT_Workspace.IDocument DM_GetDocumentForECO()
    {
        // Returns this adapter, so ECO operations act on this document itself.
        return this;
    }

    public string DM_GetItemRevisionGUID()
    {
        return AdaptedObject.ItemRevisionGUID;
    }

    public RT_Workspace.INet DM_GetNet(string argObjectHandle)
    {
        return null;
    }

    public RT_CommonInterfaces.IStrings DM_GetNetNamesForObject(string argObjectHandle)
    {
        return null;
    }

    public RT_PropertiesDataModel.INetProperties DM_GetNetProperties(string argObjectHandle)
    {
        return null;
    }

    public string DM_GetOriginalDocumentHash()
    {
        return AdaptedObject.OriginalDocumentHash;
    }

    public RT_CommonInterfaces.IStrings DM_GetPartDesignatorsForObject(string argObjectHandle)
    {
        return null;
    }

    public bool DM_GetRequiredCapabilities(RT_Workspace.ICapabilityList argCapabilities)
    {
        return AdaptedObject.GetRequiredCapabilities(argCapabilities);
    }

    public RT_SchConstraintsManager.ISchConstraintsManager DM_GetSchConstraintsManager()
    {
        return null;
    }

    public string DM_GetState_DocDisplayName(bool argUseServerDoc2)
    {
        return AdaptedObject.GetState_DocDisplayName(argUseServerDoc2);
    }

    public int DM_HarnessConnectorCount()
    {
        return AdaptedObject.HarnessConnectors.Count;
    }

    public RT_Workspace.ISheetSymbol DM_HarnessConnectors(int argIndex)
    {
        BasicUtils.ObjectSupports((Connective)AdaptedObject.HarnessConnectors[argIndex], out RT_Workspace.ISheetSymbol iface);
        return iface;
    }

    public int DM_HarnessNetCount()
    {
        return AdaptedObject.HarnessNets.Count;
    }

    public RT_Workspace.INet DM_HarnessNets(int argIndex)
    {
        BasicUtils.ObjectSupports((Net)AdaptedObject.HarnessNets[argIndex], out RT_Workspace.INet iface);
        return iface;
    }

    public int DM_IndentLevel()
    {
        return AdaptedObject.IndentLevel;
    }

    public bool DM_IsDeviceSheet()
    {
        // Reports whether this document's file name matches any device sheet of the project. The
        // name test is done with SameText.
        string fileName = DM_FileName();
        // This is a hard cast. If DM_Project gives back a null or an object that does not
        // implement IProjectProperties, the call fails with an exception instead of returning
        // false.
        RT_Workspace.IProjectProperties projectProperties = (RT_Workspace.IProjectProperties)DM_Project();
        int deviceSheetCount = projectProperties.DM_DeviceSheetCount();
        int deviceSheetIndex = 0;
        // With 0 device sheets, lastIndex is -1, so the loop is skipped and the method returns
        // false. With 3 sheets it checks indexes 0, 1 and 2, returns true on the first match, and
        // breaks after index 2.
        int lastIndex = deviceSheetCount - 1;
        if (deviceSheetIndex <= lastIndex)
        {
            while (true)
            {
                if (DXP.StringUtils.SameText(projectProperties.DM_DeviceSheets(deviceSheetIndex).DM_FileName(), fileName))
                {
                    return true;
                }
                if (deviceSheetIndex == lastIndex)
                {
                    break;
                }
                deviceSheetIndex++;
            }
        }
        return false;
    }

    public bool DM_IsDocumentFileLessEditing()
    {
        // Returns the same value as GetIsEditing; both read VaultFileless.GetIsEditing.
        return AdaptedObject.VaultFileless.GetIsEditing();
    }

    public bool DM_IsPhysicalDocument()
    {
        return AdaptedObject.IsPhysicalDocument;
    }

    public bool DM_IsPrimaryImplementationDocument()
    {
        return AdaptedObject.IsPrimaryImplementationDocument();
    }

    public bool DM_IsRequired()
    {
        return AdaptedObject.IsRequired;
    }

    public bool DM_IsVirtualDocument()
    {
        return AdaptedObject.IsVirtualDocument();
    }

    public bool DM_LoadDocument()
    {
        return AdaptedObject.LoadDocument();
    }

    public RT_Workspace.IDocument DM_LogicalDocument()
    {
        BasicUtils.ObjectSupports(AdaptedObject.LogicalDocument, out RT_Workspace.IDocument iface);
        return iface;
    }

    public string DM_ModelKind()
    {
        return AdaptedObject.ModelKind();
    }

    public bool DM_NeedsScrapCompile()
    {
        // The branch is taken only when the kind is "SCH" and the owner is a Project. Otherwise,
        // including a schematic whose Project is not a Project, the local NeedsScrapCompile
        // answers.
        if (DXP.StringUtils.SameText(AdaptedObject.DocumentKind(), "SCH") && AdaptedObject.Project is Project project)
        {
            bool result = false;
            RT_Workspace.IDDMBoardProject iDDMBoardProject = null;
            // In the schematic branch the answer comes only from the board project's document with
            // the same FullPath. If there is no board project or no such document, the result is
            // false, and the method does not fall back to the local check.
            if (AdapterUtils.TryGetDDMBoardProject(project, ref iDDMBoardProject))
            {
                RT_Workspace.IDocument documentByPath = iDDMBoardProject.GetDocumentByPath(AdaptedObject.FullPath);
                if (documentByPath != null)
                {
                    result = documentByPath.DM_NeedsScrapCompile();
                }
            }
            return result;
        }
        return AdaptedObject.NeedsScrapCompile();
    }

    public int DM_NetClassCount()
    {
        return AdaptedObject.NetClasses.Count;
    }

    public RT_Workspace.INetClass DM_NetClasses(int argIndex)
    {
        BasicUtils.ObjectSupports((NetClass)AdaptedObject.NetClasses[argIndex], out RT_Workspace.INetClass iface);
        return iface;
    }

    public int DM_NetCount()
    {
        return AdaptedObject.Nets.Count;
    }

    public RT_Workspace.INet DM_Nets(int argIndex)
    {
        BasicUtils.ObjectSupports((Net)AdaptedObject.Nets[argIndex], out RT_Workspace.INet iface);
        return iface;
    }

    public int DM_NoteCount()
    {
        // Notes are not exposed: the count is always 0 and DM_Notes always returns null.
        return 0;
    }

    public RT_Workspace.INote DM_Notes(int argIndex)
    {
        return null;
    }

    public string DM_ObjectRevisionId()
    {
        // Returns the value made in the constructor, which stays the same for the adapter's
        // lifetime.
        return fObjectRevisionId;
    }

    public bool DM_OpenAndFocusDocument()
    {
        return AdaptedObject.OpenAndFocusDocument();
    }

    public int DM_ParentDocumentCount()
    {
        return AdaptedObject.ParentDocuments.Count;
    }

    public RT_Workspace.IDocument DM_ParentDocuments(int argIndex)
    {
        BasicUtils.ObjectSupports((Connective)AdaptedObject.ParentDocuments[argIndex], out RT_Workspace.IDocument iface);
        return iface;
    }

    public int DM_ParentSheetSymbolCount()
    {
        return AdaptedObject.ParentSheetSymbols.Count;
    }

    public RT_Workspace.ISheetSymbol DM_ParentSheetSymbols(int argIndex)
    {
        BasicUtils.ObjectSupports((Connective)AdaptedObject.ParentSheetSymbols[argIndex], out RT_Workspace.ISheetSymbol iface);
        return iface;
    }

    public int DM_PartAnnotateCount()
    {
        return AdaptedObject.Parts_Annotate.Count;
    }

    public int DM_PartCount()
    {
        return AdaptedObject.Parts.Count;
    }

    public RT_Workspace.IPart DM_Parts(int argIndex)
    {
        BasicUtils.ObjectSupports((Part)AdaptedObject.Parts[argIndex], out RT_Workspace.IPart iface);
        return iface;
    }

    public RT_Workspace.IPart DM_PartsAnnotate(int argIndex)
    {
        BasicUtils.ObjectSupports((Part)AdaptedObject.Parts_Annotate[argIndex], out RT_Workspace.IPart iface);
        return iface;
    }

    public RT_Workspace.IDocument DM_PhysicalDocument(int argIndex)
    {
        BasicUtils.ObjectSupports((Connective)AdaptedObject.PhysicalDocuments[argIndex], out RT_Workspace.IDocument iface);
        return iface;
    }

    public int DM_PhysicalDocumentCount()
    {
        // Reads PhysicalDocumentCount directly, not the Count of the PhysicalDocuments list used
        // by DM_PhysicalDocument.
        return AdaptedObject.PhysicalDocumentCount;
    }

    public RT_Workspace.IDocument DM_PhysicalDocumentParent()
    {
        BasicUtils.ObjectSupports(AdaptedObject.PhysicalDocumentParent, out RT_Workspace.IDocument iface);
        return iface;
    }

    public string DM_PhysicalInstanceName()
    {
        return AdaptedObject.PhysicalInstanceName;
    }

    public string DM_PhysicalInstancePath()
    {
        return AdaptedObject.PhysicalInstancePath;
    }

    public string DM_PhysicalRoomName()
    {
        // Falls back to the instance name when the room name is null or empty. For example, a room
        // name "" with instance name "U3" returns "U3". GetPhysicalRoomName, in contrast, returns
        // the raw room name without this fallback.
        string roomName = AdaptedObject.PhysicalRoomName;
        if (string.IsNullOrEmpty(roomName))
        {
            roomName = AdaptedObject.PhysicalInstanceName;
        }
        return roomName;
    }

    public RT_Workspace.IPinPair DM_PinPair(int argIndex)
    {
        BasicUtils.ObjectSupports((PinPair)AdaptedObject.PinPairs[argIndex], out RT_Workspace.IPinPair iface);
        return iface;
    }

    public int DM_PinPairsCount()
    {
        return AdaptedObject.PinPairs.Count;
    }

    public int DM_PortCount()
    {
        return AdaptedObject.Ports.Count;
    }

    public RT_Workspace.INetItem DM_Ports(int argIndex)
    {
        BasicUtils.ObjectSupports((NetItem)AdaptedObject.Ports[argIndex], out RT_Workspace.INetItem iface);
        return iface;
    }

    public RT_Workspace.IProject DM_Project()
    {
        // This is the RT_Workspace project view. The explicit IDXPDocument.DM_Project further down
        // gives the DXP view, and it casts AdaptedObject.Project to Project before calling
        // ObjectSupports.
        BasicUtils.ObjectSupports(AdaptedObject.Project, out RT_Workspace.IProject iface);
        return iface;
    }

    public RT_Workspace.IReuseBlocks DM_ReuseBlocks()
    {
        BasicUtils.ObjectSupports(AdaptedObject.ReuseBlocks, out RT_Workspace.IReuseBlocks iface);
        return iface;
    }

    public int DM_RoomCount()
    {
        return AdaptedObject.Rooms.Count;
    }

    public RT_Workspace.IRoom DM_Rooms(int argIndex)
    {
        BasicUtils.ObjectSupports((Room)AdaptedObject.Rooms[argIndex], out RT_Workspace.IRoom iface);
        return iface;
    }

    public int DM_RuleCount()
    {
        return AdaptedObject.Rules.Count;
    }

    public RT_Workspace.IRule DM_Rules(int argIndex)
    {
        BasicUtils.ObjectSupports((LogicalRule)AdaptedObject.Rules[argIndex], out RT_Workspace.IRule iface);
        return iface;
    }

    public RT_Workspace.IClearancesMatrix DM_SameClearancesMatrix()
    {
        BasicUtils.ObjectSupports(AdaptedObject.SameClearancesMatrix, out RT_Workspace.IClearancesMatrix iface);
        return iface;
    }

    public bool DM_ScrapCompile(bool argForceCompile)
    {
        bool result;
        // This method has the same routing as DM_NeedsScrapCompile. A schematic in a Project
        // compiles through the board project's document at the same path, and returns false if
        // there is no board project or no such document. Everything else compiles locally.
        if (DXP.StringUtils.SameText(AdaptedObject.DocumentKind(), "SCH") && AdaptedObject.Project is Project project)
        {
            result = false;
            RT_Workspace.IDDMBoardProject iDDMBoardProject = null;
            if (!AdapterUtils.TryGetDDMBoardProject(project, ref iDDMBoardProject))
            {
                return result;
            }
            RT_Workspace.IDocument documentByPath = iDDMBoardProject.GetDocumentByPath(AdaptedObject.FullPath);
            if (documentByPath == null)
            {
                return result;
            }
            result = documentByPath.DM_ScrapCompile(argForceCompile);
        }
        else
        {
            SourceDocument adaptedObject = AdaptedObject;
            // The second argument is always the opposite of the first. DM_ScrapCompile(true) calls
            // ScrapCompile(true, false), and DM_ScrapCompile(false) calls ScrapCompile(false,
            // true).
            result = adaptedObject.ScrapCompile(argForceCompile, !argForceCompile);
        }
        return result;
    }

    public bool DM_ScrapCompileWithOptions(bool argForceCompile, string argOptions)
    {
        bool result;
        // Routes the same way as DM_ScrapCompile, and the option string reaches the delegated
        // document or the local call unchanged.
        if (DXP.StringUtils.SameText(AdaptedObject.DocumentKind(), "SCH") && AdaptedObject.Project is Project project)
        {
            result = false;
            RT_Workspace.IDDMBoardProject iDDMBoardProject = null;
            if (!AdapterUtils.TryGetDDMBoardProject(project, ref iDDMBoardProject))
            {
                return result;
            }
            RT_Workspace.IDocument documentByPath = iDDMBoardProject.GetDocumentByPath(AdaptedObject.FullPath);
            if (documentByPath == null)
            {
                return result;
            }
            result = documentByPath.DM_ScrapCompileWithOptions(argForceCompile, argOptions);
        }
        else
        {
            SourceDocument adaptedObject = AdaptedObject;
            // As in DM_ScrapCompile, the second argument is the opposite of argForceCompile. For
            // example, (false, options) becomes ScrapCompileWithOptions(false, true, options).
            result = adaptedObject.ScrapCompileWithOptions(argForceCompile, !argForceCompile, argOptions);
        }
        return result;
    }

    public RT_ClientServerInterface.IServerDocument DM_ServerDocument()
    {
        return AdaptedObject.ServerDocument();
    }

    public void DM_SetItemRevisionGUID(string argS)
    {
        // The incoming value goes through Unnull before it is stored. The other string setters in
        // this class do the same.
        AdaptedObject.ItemRevisionGUID = DXP.StringUtils.Unnull(argS);
    }

    public void DM_SetOriginalDocumentHash(string argValue)
    {
        AdaptedObject.OriginalDocumentHash = DXP.StringUtils.Unnull(argValue);
    }

    public int DM_SheetSizeX()
    {
        return AdaptedObject.SheetSizeX;
    }

    public int DM_SheetSizey()
    {
        // Reads the same SheetSizeY property as GetSheetSizeY.
        return AdaptedObject.SheetSizeY;
    }

    public int DM_SheetSymbolCount()
    {
        return AdaptedObject.SheetSymbols.Count;
    }

    public RT_Workspace.ISheetSymbol DM_SheetSymbols(int argIndex)
    {
        BasicUtils.ObjectSupports((Connective)AdaptedObject.SheetSymbols[argIndex], out RT_Workspace.ISheetSymbol iface);
        return iface;
    }

    public RT_Workspace.ISignalManager DM_SignalManager()
    {
        BasicUtils.ObjectSupports(AdaptedObject.SignalManager, out RT_Workspace.ISignalManager iface);
        return iface;
    }

    public bool DM_SmartLoad()
    {
        return AdaptedObject.SmartLoad();
    }

    public bool DM_SpatialAnalysis(bool argForce, bool argAllowAbort, bool argAbortOnMouseMove)
    {
        // Unlike the compile members, this test checks only the kind. A schematic whose Project is
        // not a Project therefore returns false here and never reaches the local SpatialAnalysis.
        if (DXP.StringUtils.SameText(AdaptedObject.DocumentKind(), "SCH"))
        {
            bool result = false;
            if (AdaptedObject.Project is not Project project)
            {
                return result;
            }
            RT_Workspace.IDDMBoardProject iDDMBoardProject = null;
            if (AdapterUtils.TryGetDDMBoardProject(project, ref iDDMBoardProject))
            {
                RT_Workspace.IDocument documentByPath = iDDMBoardProject.GetDocumentByPath(AdaptedObject.FullPath);
                if (documentByPath != null)
                {
                    result = documentByPath.DM_SpatialAnalysis(argForce, argAllowAbort, argAbortOnMouseMove);
                }
            }
            return result;
        }
        // Harness wiring diagrams and harness layout drawings are sent to the harness project's
        // document with the same FullPath. They return false when there is no Project, no harness
        // project or no such document.
        if (DXP.StringUtils.SameText(AdaptedObject.DocumentKind(), "HarnessWiringDiagram") || DXP.StringUtils.SameText(AdaptedObject.DocumentKind(), "HarnessLayoutDrawing"))
        {
            bool result = false;
            if (AdaptedObject.Project is not Project project)
            {
                return result;
            }
            RT_Workspace.IDDMHarnessProject iDDMHarnessProject = null;
            if (AdapterUtils.TryGetDDMHarnessProject(project, ref iDDMHarnessProject))
            {
                RT_Workspace.IDocument documentByPath = iDDMHarnessProject.GetDocumentByPath(AdaptedObject.FullPath);
                if (documentByPath != null)
                {
                    result = documentByPath.DM_SpatialAnalysis(argForce, argAllowAbort, argAbortOnMouseMove);
                }
            }
            return result;
        }
        // Every other document kind runs spatial analysis on the adapted document with the three
        // flags unchanged.
        return AdaptedObject.SpatialAnalysis(argForce, argAllowAbort, argAbortOnMouseMove);
    }

    public int DM_SpatialAnalysisForTest()
    {
        return AdaptedObject.SpatialAnalysisForTest();
    }

    public int DM_TextFrameCount()
    {
        return AdaptedObject.TextFrames.Count;
    }

    public RT_Workspace.ITextFrame DM_TextFrames(int argIndex)
    {
        BasicUtils.ObjectSupports((TextFrame)AdaptedObject.TextFrames[argIndex], out RT_Workspace.ITextFrame iface);
        return iface;
    }

    public int DM_UniqueComponentCount()
    {
        return AdaptedObject.UniqueComponents.Count;
    }

    public RT_Workspace.IComponent DM_UniqueComponents(int argIndex)
    {
        BasicUtils.ObjectSupports((FullComponent)AdaptedObject.UniqueComponents[argIndex], out RT_Workspace.IComponent iface);
        return iface;
    }

    public int DM_UniquePartCount()
    {
        return AdaptedObject.UniqueParts.Count;
    }

    public RT_Workspace.IPart DM_UniqueParts(int argIndex)
    {
        BasicUtils.ObjectSupports((Part)AdaptedObject.UniqueParts[argIndex], out RT_Workspace.IPart iface);
        return iface;
    }

    public void DM_UpdateDateModified()
    {
        AdaptedObject.UpdateDateModified();
    }

    public RT_Workspace.IVHDLEntity DM_VHDLEntities(int argIndex)
    {
        BasicUtils.ObjectSupports((VHDLEntity)AdaptedObject.VHDLEntities[argIndex], out RT_Workspace.IVHDLEntity iface);
        return iface;
    }

    public int DM_VHDLEntityCount()
    {
        return AdaptedObject.VHDLEntities.Count;
    }

    public RT_Workspace.IxNet DM_xNet(int argIndex)
    {
        BasicUtils.ObjectSupports((xNet)AdaptedObject.XNets[argIndex], out RT_Workspace.IxNet iface);
        return iface;
    }

    public RT_Workspace.IxNetClass DM_xNetClass(int argIndex)
    {
        BasicUtils.ObjectSupports((xNetClass)AdaptedObject.XNetClasses[argIndex], out RT_Workspace.IxNetClass iface);
        return iface;
    }

    public int DM_xNetClassesCount()
    {
        return AdaptedObject.XNetClasses.Count;
    }

    public int DM_xNetsCount()
    {
        return AdaptedObject.XNets.Count;
    }

    public RT_Workspace.IxSignalClass DM_xSignalClass(int argIndex)
    {
        BasicUtils.ObjectSupports((xSignalClass)AdaptedObject.XSignalClasses[argIndex], out RT_Workspace.IxSignalClass iface);
        return iface;
    }

    public int DM_xSignalClassesCount()
    {
        return AdaptedObject.XSignalClasses.Count;
    }

    public int DM_SystemFunctionsCount()
    {
        // System functions are not exposed: the count is always 0 and the indexed getter always
        // returns null.
        return 0;
    }

    public RT_Workspace.ISystemFunction DM_SystemFunction(int argIndex)
    {
        return null;
    }

    public RT_PropertiesDataModel.INetProperties DM_GetNetPropertiesForSpecificRoom(string argObjectHandle, string argPhysicalRoomName)
    {
        return null;
    }

    RT_ClientServerInterface.IDXPProject RT_ClientServerInterface.IDXPDocument.DM_Project()
    {
        // The explicit cast fails with an exception if Project is set to something other than a
        // Project. The RT_Workspace DM_Project passes the value on without a cast.
        BasicUtils.ObjectSupports((Project)AdaptedObject.Project, out RT_ClientServerInterface.IDXPProject iface);
        return iface;
    }

    public bool GetReadOnly()
    {
        // If the adapted object does not support read-only state, the document is reported as
        // writable.
        RT_ClientServerInterface.IReadonlySupportDocument readonlySupportDocument = GetReadonlySupportDocument();
        if (readonlySupportDocument != null)
        {
            return readonlySupportDocument.GetReadOnly();
        }
        return false;
    }

    public void SetReadOnly(bool argValue)
    {
        // The null-conditional operator makes this do nothing when read-only support is missing. A
        // following GetReadOnly then still returns false.
        GetReadonlySupportDocument()?.SetReadOnly(argValue);
    }

    public bool GetIsClone()
    {
        // Each vault-fileless member fetches AdaptedObject.VaultFileless again on every call and
        // forwards to it. No vault state is cached in the adapter.
        return VaultFileless().GetIsClone();
    }

    public void SetIsClone(bool argValue)
    {
        VaultFileless().SetIsClone(argValue);
    }

    public bool GetIsEditing()
    {
        return VaultFileless().GetIsEditing();
    }

    public bool GetIsLocked()
    {
        return VaultFileless().GetIsLocked();
    }

    public bool GetIsModified()
    {
        return VaultFileless().GetIsModified();
    }

    public void SetIsModified(bool argValue)
    {
        VaultFileless().SetIsModified(argValue);
    }

    public bool GetIsLocalEditsOnly()
    {
        return VaultFileless().GetIsLocalEditsOnly();
    }

    public string GetItemGUID()
    {
        return VaultFileless().GetItemGUID();
    }

    public string GetLockGroupGUID()
    {
        return VaultFileless().GetLockGroupGUID();
    }

    public string GetRevisionGUID()
    {
        return VaultFileless().GetRevisionGUID();
    }

    public string GetRevisionHRID()
    {
        return VaultFileless().GetRevisionHRID();
    }

    public string GetVaultGUID()
    {
        return VaultFileless().GetVaultGUID();
    }

    public string GetVaultHRID()
    {
        return VaultFileless().GetVaultHRID();
    }

    public string GetContentTypeGUID()
    {
        return VaultFileless().GetContentTypeGUID();
    }

    string EDMS_UtilitiesInterfaces.IVaultFileless.GetDisplayName()
    {
        // Implemented explicitly because the class also has a public GetDisplayName. Callers using
        // IVaultFileless get the vault's display name, and all other callers get
        // AdaptedObject.DisplayName.
        return VaultFileless().GetDisplayName();
    }

    public void Refresh(string argFullPathname)
    {
        VaultFileless().Refresh(argFullPathname);
    }

    void EDMS_UtilitiesInterfaces.IVaultFileless.Reset()
    {
        // Implemented explicitly so that calls through IVaultFileless reset the vault object. The
        // public Reset further down resets the adapted document instead.
        VaultFileless().Reset();
    }

    public void LinkToItemAndRevision(string argItemGUID, string argRevisionGUID)
    {
        VaultFileless().LinkToItemAndRevision(argItemGUID, argRevisionGUID);
    }

    /// <summary>
    /// This is the shared entry point for all the vault-fileless forwarders above. It returns the
    /// adapted document's object directly, not a wrapper.
    /// </summary>
    public EDMS_UtilitiesInterfaces.IVaultFileless VaultFileless()
    {
        return AdaptedObject.VaultFileless;
    }

    public int GetOldSheetNumber()
    {
        return AdaptedObject.OldSheetNumber;
    }

    public void SetOldSheetNumber(int argValue)
    {
        AdaptedObject.OldSheetNumber = argValue;
    }

    public int GetOldSheetCount()
    {
        return AdaptedObject.OldSheetCount;
    }

    public void SetOldSheetCount(int argValue)
    {
        AdaptedObject.OldSheetCount = argValue;
    }

    public int GetSheetSizeX()
    {
        return AdaptedObject.SheetSizeX;
    }

    public void SetSheetSizeX(int argValue)
    {
        AdaptedObject.SheetSizeX = argValue;
    }

    public int GetSheetSizeY()
    {
        return AdaptedObject.SheetSizeY;
    }

    public void SetSheetSizeY(int argValue)
    {
        AdaptedObject.SheetSizeY = argValue;
    }

    public int GetSheetZonesX()
    {
        return AdaptedObject.SheetZonesX;
    }

    public void SetSheetZonesX(int argValue)
    {
        AdaptedObject.SheetZonesX = argValue;
    }

    public int GetSheetZonesY()
    {
        return AdaptedObject.SheetZonesY;
    }

    public void SetSheetZonesY(int argValue)
    {
        AdaptedObject.SheetZonesY = argValue;
    }

    public int GetPhysicalDocumentIndex()
    {
        return AdaptedObject.PhysicalDocumentIndex;
    }

    public bool GetDoDatabaseUpdate()
    {
        return AdaptedObject.DoDatabaseUpdate;
    }

    public void SetDoDatabaseUpdate(bool argValue)
    {
        AdaptedObject.DoDatabaseUpdate = argValue;
    }

    public bool GetDoLibraryUpdate()
    {
        return AdaptedObject.DoLibraryUpdate;
    }

    public void SetDoLibraryUpdate(bool argValue)
    {
        AdaptedObject.DoLibraryUpdate = argValue;
    }

    public bool GetSkipSaving()
    {
        return AdaptedObject.SkipSaving;
    }

    public void SetSkipSaving(bool argValue)
    {
        AdaptedObject.SkipSaving = argValue;
    }

    public WS_BasicDeclarations.TDocumentMode GetDocumentMode()
    {
        return AdaptedObject.DocumentMode;
    }

    public string GetDisplayName()
    {
        return AdaptedObject.DisplayName;
    }

    public void SetDisplayName(string argValue)
    {
        // Goes through Unnull like the other string setters before it is stored.
        AdaptedObject.DisplayName = DXP.StringUtils.Unnull(argValue);
    }

    public string GetPhysicalRoomName()
    {
        return AdaptedObject.PhysicalRoomName;
    }

    public void SetPhysicalRoomName(string argValue)
    {
        AdaptedObject.PhysicalRoomName = DXP.StringUtils.Unnull(argValue);
    }

    public void SetFullPath(string argValue)
    {
        // Changes the path on the adapted document only. fFullPath keeps the snapshot taken in
        // ReleaseObject, so CheckObject may report an older path.
        AdaptedObject.FullPath = DXP.StringUtils.Unnull(argValue);
    }

    public RT_Workspace.IUnifiedDataModel DataModel()
    {
        // Returns the adapted document's data model directly, without calling ObjectSupports.
        return AdaptedObject.DataModel;
    }

    public string GetDesignatorPath_AsNames()
    {
        return AdaptedObject.GetDesignatorPath_AsNames();
    }

    public string PhysicalDocumentNumber()
    {
        return AdaptedObject.PhysicalDocumentNumber;
    }

    public string PhysicalSheetNumber()
    {
        return AdaptedObject.PhysicalSheetNumber;
    }

    public string PhysicalInstanceUniqueIdPath()
    {
        return AdaptedObject.PhysicalInstanceUniqueIdPath;
    }

    public bool IsODBTEXTDocument()
    {
        return AdaptedObject.IsODBTEXTDocument();
    }

    public bool IsMissing()
    {
        return AdaptedObject.IsMissing;
    }

    public bool IsMissingInStorage()
    {
        return AdaptedObject.IsMissingInStorage;
    }

    public bool IsModel()
    {
        return AdaptedObject.IsModel();
    }

    public bool DocumentIsOpen()
    {
        return AdaptedObject.DocumentIsOpen();
    }

    public bool DocumentIsLoadedInClient()
    {
        return AdaptedObject.DocumentIsLoadedInClient();
    }

    public bool DocumentIsControlPanel()
    {
        return AdaptedObject.DocumentIsControlPanel();
    }

    public string GetTargetName()
    {
        return AdaptedObject.GetTargetName();
    }

    public string ServerName()
    {
        return AdaptedObject.ServerName();
    }

    public bool CanSaveToServer()
    {
        return AdaptedObject.CanSaveToServer;
    }

    public void Reset()
    {
        // This Reset is the document-level one. A caller holding an IVaultFileless reference
        // reaches the explicit implementation above.
        AdaptedObject.Reset();
    }

    public void Compile()
    {
        AdaptedObject.Compile();
    }

    public void Elaborate()
    {
        // Elaboration always runs in document compile mode; the caller cannot choose a different
        // TCompileMode.
        AdaptedObject.Elaborate(RT_Workspace.TCompileMode.eCompile_Document);
    }

    public bool DoCompileComponentsOnly()
    {
        return AdaptedObject.DoCompileComponentsOnly();
    }

    public bool RequiresCompile()
    {
        return AdaptedObject.RequiresCompile;
    }

    public void MatchingVariantComponentList_Create()
    {
        AdaptedObject.MatchingVariantComponentList_Create();
    }

    public void MatchingVariantComponentList_Clear()
    {
        AdaptedObject.MatchingVariantComponentList_Clear();
    }

    public int SystemObjectCount()
    {
        return AdaptedObject.SystemObjects.Count;
    }

    public IWSM_DMObject SystemObjects(int argIndex)
    {
        // Each system object is cast to AbstractObject and then queried for IWSM_DMObject, the
        // same way the typed workspace accessors work.
        BasicUtils.ObjectSupports((AbstractObject)AdaptedObject.SystemObjects[argIndex], out IWSM_DMObject iface);
        return iface;
    }

    public void ECO_Begin()
    {
        // The adapter keeps no ECO state of its own. Begin, AddObject and End all forward to the
        // adapted document, which manages any bracketing between them.
        AdaptedObject.ECO_Begin();
    }

    public void ECO_End()
    {
        AdaptedObject.ECO_End();
    }

    public bool ECO_AddObject(RT_Workspace.TECO_Mode argMode, RT_Workspace.IDMObject argReferenceObject)
    {
        // The mode and the reference object are passed on unchanged, and the result comes from the
        // adapted document.
        return AdaptedObject.ECO_AddObject(argMode, argReferenceObject);
    }

    public bool Import_FromUser_Options()
    {
        return AdaptedObject.Import_FromUser_Options();
    }

    public void ResetDuplicateIDs()
    {
        AdaptedObject.ResetDuplicateIDs();
    }

    public void EnsureIdle()
    {
        // Forwards to the adapted document. The adapter does nothing before or after this call.
        AdaptedObject.EnsureIdle();
    }
}
