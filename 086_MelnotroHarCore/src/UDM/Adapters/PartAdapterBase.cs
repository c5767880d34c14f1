/*
 * Abstract base adapter that presents a harness part through the design-model part interface and
 * the reference-object (annotation) interface. Subclasses supply designators, library identity,
 * pins and the implementation list. The base builds the descriptor string, the unique id and the
 * current-implementation lookup from those. All annotation state (new and old designator, new and
 * old part id, designator lock) lives in one PartAnnotationOptions instance, created on first use.
 * Both the DM_ accessors and the Get/Set reference-object methods use that instance, so a value
 * set through one is read back through the other. Placement and configuration members such as
 * location, layer, rotation and configurator return fixed values.
 */
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Har.Core.UDM.AdaptersUtils;
using Melnotro.Sch.Base.UDM.Adapters;
using Melnotro.Sch.Base.UDM.ExtraObjects;
using Melnotro.Sch.Base.Interfaces;
using Melnotro.Sch.Base.UDM;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Design;
using RT_Schematic;
using RT_Workspace;

namespace Melnotro.Har.Core.UDM.Adapters;

public abstract partial class PartAdapterBase : DMObjectAdapter, IDDMPart, IReferenceObjectInfo
{
    /// <summary>
    /// Set once in the constructor and may be null; DM_OwnerDocument and DM_LogicalOwnerDocument
    /// both return this same value.
    /// </summary>
    public IDocument? OwnerDocument { get; }

    #region Rendering

    public abstract string DisplayText { get; }

    public abstract string CrossProbe { get; }

    /// <summary>
    /// Not cached: each read calls DM_SchHandle again, and GetSchHandle returns the same call's
    /// result.
    /// </summary>
    public string? SchHandle => DM_SchHandle();

    #endregion

    #region Implementations

    /// <summary>
    /// Shared by DM_Implementations, DM_CurrentImplementation and DM_ImplementationCount, so all
    /// three see one list. With the default Lazy&lt;T&gt; mode, concurrent first reads still run
    /// the collector only once.
    /// </summary>
    protected Lazy<IReadOnlyList<ImplementationAdapter>> ImplementationAdaptersLazy { get; }

    #endregion

    #region Miscellaneous

    /// <summary>
    /// Runs at most once per adapter, through ImplementationAdaptersLazy. Its result is cached for
    /// the adapter's lifetime and is not collected again if the underlying part changes.
    /// </summary>
    protected abstract IReadOnlyList<ImplementationAdapter> CollectImplementationAdapters();

    #endregion

    #region Label displayers

    /// <summary>
    /// Create an instance of <see cref="ModelChangesAdapter"/> if needed.
    /// </summary>
    public ModelChangesAdapter ModelChangesAdapter => modelChangesAdapter ??= new ModelChangesAdapter();

    /// <summary>
    /// Create an instance of <see cref="LibraryUpdatePartOptionsAdapter"/> if needed.
    /// </summary>
    public LibraryUpdatePartOptionsAdapter LibraryUpdatePartOptionsAdapter =>
        libraryUpdatePartOptionsAdapter ??= new LibraryUpdatePartOptionsAdapter();

    #endregion

    #region IDDMPart / IPart

    /// <summary>
    /// Stores the owner document and wires the implementation list to CollectImplementationAdapters
    /// without calling it yet. The virtual collector therefore does not run during base
    /// construction, before derived-class state is set; it first runs on the first implementation
    /// lookup.
    /// </summary>
    protected PartAdapterBase(
        Guid id
        , Layer2Id layer2Id
        , IDocument? ownerDocument) : base(id, layer2Id)
    {
        OwnerDocument = ownerDocument;
        // DM_Implementations indexes this list directly, so an index outside 0 to
        // DM_ImplementationCount()-1 throws from the list indexer. DM_CurrentImplementation
        // returns the first adapter that is current and whose model type matches ignoring case, or
        // null if none does.
        ImplementationAdaptersLazy = new Lazy<IReadOnlyList<ImplementationAdapter>>(CollectImplementationAdapters);
    }

    /// <inheritdoc />
    public override TWorkspaceObjectId DM_ObjectKind() => TWorkspaceObjectId.eIdPart;

    /// <inheritdoc />
    public override string DM_LongDescriptorString() =>
        ObjectsDescriptorsUtils.GetPartDescriptor(DM_FullPhysicalDesignator(), DM_LogicalDesignator());

    /// <inheritdoc />
    public override IDocument DM_OwnerDocument() => OwnerDocument;

    /// <inheritdoc />
    public IComponentImplementation DM_Implementations(int index) => ImplementationAdaptersLazy.Value[index];

    /// <inheritdoc />
    public IComponentImplementation? DM_CurrentImplementation(string type) => ImplementationAdaptersLazy.Value.FirstOrDefault(
        implAdapter =>
            implAdapter.DM_IsCurrent() &&
            string.Equals(type, implAdapter.DM_ModelType(), StringComparison.OrdinalIgnoreCase));

    /// <inheritdoc />
    public int DM_ImplementationCount() => ImplementationAdaptersLazy.Value.Count;

    /// <inheritdoc />
    public virtual int DM_ReferenceLocationX() => 0;

    /// <inheritdoc />
    public virtual int DM_ReferenceLocationY() => 0;

    /// <inheritdoc />
    public virtual string DM_Layer() => "None";

    /// <inheritdoc />
    public double DM_Rotation() => 0.0;

    /// <inheritdoc />
    public string? DM_CalculatedDesignator() => null;

    /// <inheritdoc />
    public string DM_UniqueId() => $"{DM_UniqueIdPath()}\\{DM_UniqueIdName()}";

    /// <inheritdoc />
    public string DM_UniqueIdPath() => "$$$";

    /// <inheritdoc />
    public string DM_PartType() => DM_Comment();

    /// <inheritdoc />
    public string? DM_ConfiguratorName() => null;

    /// <inheritdoc />
    public string? DM_ConfigurationParameters() => null;

    /// <inheritdoc />
    public string? DM_SourceUniqueId() => null;

    /// <inheritdoc />
    public string? DM_SourceDesignator() => null;

    /// <inheritdoc />
    public IDocument? DM_LogicalOwnerDocument() => OwnerDocument;

    /// <inheritdoc />
    public int DM_ChannelOffset() => 0;

    #endregion

    #region IReferenceObjectInfo (part annotation options)

    /// <summary>
    /// Create an instance of <see cref="PartAnnotationOptions"/> if needed.
    /// </summary>
    public PartAnnotationOptions PartAnnotationOptions => partAnnotationOptions ??= CreatePartAnnotationOptions();

    /// <inheritdoc />
    public bool DM_DesignatorLocked() => PartAnnotationOptions.DesignatorLocked;

    /// <inheritdoc />
    public string DM_NewDesignator() => PartAnnotationOptions.NewDesignator;

    /// <inheritdoc />
    public int DM_OldPartId() => PartAnnotationOptions.OldPartId ?? default;

    /// <inheritdoc />
    public void DM_SetOldPartId(int value) => PartAnnotationOptions.OldPartId = value;

    /// <inheritdoc />
    public virtual int DM_NewPartId() => PartAnnotationOptions.NewPartId ?? DM_PartID();

    /// <inheritdoc />
    public void DM_SetNewPartId(int value) => PartAnnotationOptions.NewPartId = value;

    /// <inheritdoc />
    public int DM_Height() => 0;

    #endregion

    #region IDDMPart

    /// <inheritdoc />
    public bool DM_IsWireTermination() => false;

    /// <inheritdoc />
    public abstract string DM_FullPhysicalDesignatorForDisplay();

    /// <inheritdoc />
    public abstract string DM_FullLogicalDesignatorForDisplay();

    /// <inheritdoc />
    public abstract string DM_PhysicalDesignator();

    /// <inheritdoc />
    public string? DM_FootprintRevisionGUID() => null;

    #endregion

    #region IDDMPart.IIDDMPart

    /// <summary>
    /// Together with DM_LogicalDesignator, passed to ObjectsDescriptorsUtils.GetPartDescriptor to
    /// build DM_LongDescriptorString.
    /// </summary>
    public abstract string DM_FullPhysicalDesignator();

    public abstract string DM_FullLogicalDesignator();

    /// <summary>
    /// Also returned by GetLogicalDesignator for replacement requests.
    /// </summary>
    public abstract string DM_LogicalDesignator();

    /// <summary>
    /// DM_UniqueId joins the fixed path "$$$" and this name with a backslash; a name ABC gives
    /// "$$$\ABC".
    /// </summary>
    public abstract string DM_UniqueIdName();

    #endregion

    #region IDDMPart.IDDMPart

    public abstract string DM_SourceLibraryName();

    public abstract string DM_Description();

    /// <summary>
    /// Fallback for DM_NewPartId and GetNewPartId while no new part id is stored; for example, part
    /// id 2 with nothing set gives new part id 2. DM_NewPartId is virtual but GetNewPartId is not,
    /// so a subclass override of DM_NewPartId leaves GetNewPartId on the base rule.
    /// </summary>
    public abstract int DM_PartID();

    /// <summary>
    /// Returned unchanged by GetMaxPartCount.
    /// </summary>
    public abstract int DM_MaxPartCount();

    /// <summary>
    /// Returned unchanged by IsPartIdLocked; it is separate from the designator lock held in
    /// PartAnnotationOptions.
    /// </summary>
    public abstract bool DM_PartIdLocked();

    public abstract string DM_Footprint();

    public abstract TComponentKind DM_ComponentKind();

    public abstract int DM_AllPinCount();

    public abstract RT_Library.TLibIdentifierKind DM_LibIdentifierKind();

    public abstract string DM_LibraryIdentifier();

    public abstract string DM_DesignItemID();

    public abstract string DM_SymbolReference();

    public abstract bool DM_UseLibraryName();

    public abstract bool DM_UseDBTableName();

    public abstract string DM_VaultGUID();

    public abstract string DM_ItemGUID();

    public abstract string DM_RevisionGUID();

    public abstract bool DM_IsGenericComponent();

    public abstract int DM_DesignatorLocationX();

    public abstract int DM_DesignatorLocationY();

    /// <summary>
    /// Also returned as DM_PartType.
    /// </summary>
    public abstract string DM_Comment();

    #region INetItem - No user members to implement IDDMPart, adding skeletons to compile

    /// <inheritdoc />
    public abstract INetItem DM_Pins(int index);

    /// <inheritdoc />
    public abstract int DM_PinCount();

    #endregion

    #region IDDMNetLabelObject

    /// <inheritdoc />
    public abstract void SetPartIdLocked(bool value);

    #endregion

    #endregion

    #region For replacement requests

    /// <inheritdoc />
    public string GetSchHandle() => DM_SchHandle();

    /// <inheritdoc />
    public string GetLogicalDesignator() => DM_LogicalDesignator();

    #endregion

    // IReferenceObjectInfo
    /// <inheritdoc />
    public bool IsDesignatorLocked() => DM_DesignatorLocked();

    /// <inheritdoc />
    public void SetDesignatorLocked(bool value) => PartAnnotationOptions.DesignatorLocked = value;

    /// <inheritdoc />
    public string GetNewDesignator() => PartAnnotationOptions.NewDesignator;

    /// <inheritdoc />
    public void SetNewDesignator(string designator) => PartAnnotationOptions.NewDesignator = designator;

    /// <inheritdoc />
    public string GetOldDesignator() => PartAnnotationOptions.OldDesignator;

    /// <summary>
    /// Every annotation setter goes through the PartAnnotationOptions property, which creates the
    /// shared instance on first access. Until an old part id is set, GetOldPartId and DM_OldPartId
    /// return 0 through the ?? default fallback.
    /// </summary>
    public void SetOldDesignator(string designator) => PartAnnotationOptions.OldDesignator = designator;

    /// <inheritdoc />
    public int GetMaxPartCount() => DM_MaxPartCount();

    /// <inheritdoc />
    public int GetPartId() => DM_PartID();

    /// <inheritdoc />
    public bool IsPartIdLocked() => DM_PartIdLocked();

    /// <inheritdoc />
    public int GetNewPartId() => PartAnnotationOptions.NewPartId ?? DM_PartID();

    /// <inheritdoc />
    public void SetNewPartId(int argPartId) => PartAnnotationOptions.NewPartId = argPartId;

    /// <inheritdoc />
    public int GetOldPartId() => PartAnnotationOptions.OldPartId ?? default;

    /// <inheritdoc />
    public void SetOldPartId(int argPartId) => PartAnnotationOptions.OldPartId = argPartId;

    #region Private members
    /// <summary>
    /// Starts with no designator record and the designator unlocked. Designators and part ids keep
    /// the type's defaults until set through the Set methods.
    /// </summary>
    private PartAnnotationOptions CreatePartAnnotationOptions()
    {
        return new PartAnnotationOptions
        {
            HasDesignatorRecord = false,
            DesignatorLocked = false
        };
    }
    
    /// <summary>
    /// Null until ModelChangesAdapter is first read; the ??= assignment then stores one instance
    /// that is reused afterwards.
    /// </summary>
    private ModelChangesAdapter? modelChangesAdapter;

    /// <summary>
    /// Null until LibraryUpdatePartOptionsAdapter is first read, then holds the single instance
    /// created by ??=.
    /// </summary>
    private LibraryUpdatePartOptionsAdapter? libraryUpdatePartOptionsAdapter;

    /// <summary>
    /// Null until the PartAnnotationOptions property first runs; read it through that property
    /// rather than directly.
    /// </summary>
    private PartAnnotationOptions partAnnotationOptions;
    #endregion
}
