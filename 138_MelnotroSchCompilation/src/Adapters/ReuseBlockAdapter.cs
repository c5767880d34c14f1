/*
 * Abstract base for reuse-block adapters. It holds a block id, an ordered list of reuse
 * components, a map from component unique id to reuse component, and the owning flattened
 * document. Subclasses supply the block's identity and metadata through the abstract DM_ members.
 * The base class answers component lookups by index or by component, and by default reports no
 * reuse nets. Compare orders blocks first by BaseAdapter.Compare and then by block id, using an
 * alphanumeric string comparison.
 */
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.SignalCreator.Model;
using RT_PCB;
using RT_SchDataModel;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters;

public abstract class ReuseBlockAdapter : BaseAdapter, IReuseBlock
{
	private readonly string blockId;
	private readonly IReadOnlyList<ReuseComponentAdapter> reuseComponents;
	/// <summary>
	/// Keyed by reuse component unique id. DM_FindReuseComponent searches it with a component's
	/// DM_UniqueId, and GetReuseComponentsUniqueIds exposes its keys.
	/// </summary>
	private readonly IReadOnlyDictionary<string, ReuseComponentAdapter> reuseComponentsMap;
	private readonly DocumentFlattenedAdapter ownerDocument;

	internal override IDMObjectType ObjectType() => IDMObjectType.eReuseBlock;

    /// <summary>
    /// Only falls back to the block id when BaseAdapter.Compare reports a tie, so the block id acts
    /// as a tie-breaker.
    /// </summary>
    public static int Compare(ReuseBlockAdapter reuseBlockAdapter1, ReuseBlockAdapter reuseBlockAdapter2)
    {
        int result = BaseAdapter.Compare(reuseBlockAdapter1, reuseBlockAdapter2);
        if (result != 0)
        {
            return result;
        }
        return AlphaNumericComparatorFast.CompareStr(reuseBlockAdapter1.DM_BlockID(), reuseBlockAdapter2.DM_BlockID());
    }

    protected ReuseBlockAdapter(Layer3Id id, string blockId, IReadOnlyList<ReuseComponentAdapter> reuseComponents, IReadOnlyDictionary<string, ReuseComponentAdapter> reuseComponentsMap, DocumentFlattenedAdapter ownerDocument) : base(id)
    {
        this.blockId = blockId;
        this.reuseComponents = reuseComponents;
        this.reuseComponentsMap = reuseComponentsMap;
        this.ownerDocument = ownerDocument;
    }

    /// <summary>
    /// Returns the live key collection of the map, not a copy. ReuseBlockAdaptersContainer reads it
    /// to index blocks by component unique id.
    /// </summary>
    public IEnumerable<string> GetReuseComponentsUniqueIds() => reuseComponentsMap.Keys;


    #region IReuseBlock implementation

    public override TWorkspaceObjectId DM_ObjectKind() => TWorkspaceObjectId.eIdReuseBlock;

    #region DM methods to be implemented in subclasses

    public abstract string DM_BlockVaultGUID();
    public abstract string DM_BlockItemGUID();
    public abstract string DM_BlockItemRevisionGUID();
    public abstract string DM_BlockItemRevisionHRID();
    public abstract string DM_SelectedPCBVaultGUID();
    public abstract string DM_SelectedPCBItemGUID();
    public abstract string DM_SelectedPCBItemRevisionGUID();
    public abstract bool DM_IsFormal();
    public abstract bool DM_IsDissolved();
    public abstract string DM_Designator();
    public abstract string DM_LogicalDesignator();
    public abstract string DM_BlockName();
    public abstract string DM_Description();

    #endregion

    public string DM_BlockID() => blockId;

    public int DM_GetReuseComponentCount() => reuseComponents.Count;

    /// <summary>
    /// Index must be in the range 0 to DM_GetReuseComponentCount() - 1, otherwise the list indexer
    /// throws.
    /// </summary>
    public IReuseComponent DM_GetReuseComponentByIndex(int index) => reuseComponents[index];

    /// <summary>
    /// A null component is looked up under an empty-string key. The result is null unless such a
    /// key exists.
    /// </summary>
    public IReuseComponent DM_FindReuseComponent(IComponent component) => reuseComponentsMap.GetValueOrDefault(component?.DM_UniqueId() ?? string.Empty);

    /// <summary>
    /// Default reuse-net accessors report zero nets and return null; ReuseBlockFormalAdapter
    /// overrides them.
    /// </summary>
    public virtual int DM_GetReuseNetCount() => 0;

    public virtual IReuseNet? DM_GetReuseNetByIndex(int index) => null;

    public virtual IReuseNet? DM_FindReuseNet(INet net) => null;

    public override IDocument DM_OwnerDocument() => ownerDocument;

    #endregion IReuseBlock implementation
}
