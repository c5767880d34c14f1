/*
 * Reuse block adapter for informal blocks. It takes vault, item and revision GUIDs, selected PCB
 * GUIDs and the dissolved flag from a ReuseBlockInfo. It reports empty strings for revision HRID,
 * designators, name and description. It keeps the base class's defaults of no reuse nets and no
 * parameters overrides, and its long descriptor is only the object kind string.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.SignalCreator.Model;

namespace Melnotro.Sch.Compilation.Adapters;

/// <summary>
/// Adapter to handle informal Reuse Blocks.
/// </summary>
public class ReuseBlockInformalAdapter : ReuseBlockAdapter
{
	private readonly ReuseBlockInfo blockInfo;

    public ReuseBlockInformalAdapter(Layer3Id id, string blockId, ReuseBlockInfo blockInfo, IReadOnlyList<ReuseComponentAdapter> reuseComponents,
        IReadOnlyDictionary<string, ReuseComponentAdapter> reuseComponentsMap, DocumentFlattenedAdapter ownerDocument)
        : base(id, blockId, reuseComponents, reuseComponentsMap, ownerDocument)
    {
        this.blockInfo = blockInfo;
    }

    #region DM methods to be implemented from BaseAdapter

    public override string DM_LongDescriptorString() => DM_ObjectKindString();

    #endregion

    #region DM methods to be implemented from ReuseBlockAdapter

    public override string DM_BlockVaultGUID() => blockInfo.VaultGuid;
	public override string DM_BlockItemGUID() => blockInfo.ItemGuid;
	public override string DM_BlockItemRevisionGUID() => blockInfo.ItemRevisionGuid;
	/// <summary>
	/// ReuseBlockInfo is not consulted here; informal blocks always report an empty revision HRID.
	/// </summary>
	public override string DM_BlockItemRevisionHRID() => string.Empty;
	public override string DM_SelectedPCBVaultGUID() => blockInfo.SelectedPCBVaultGuid;
	public override string DM_SelectedPCBItemGUID() => blockInfo.SelectedPCBItemGuid;
	public override string DM_SelectedPCBItemRevisionGUID() => blockInfo.SelectedPCBItemRevisionGuid;
	public override bool DM_IsFormal() => false;
	public override bool DM_IsDissolved() => blockInfo.IsDissolved;
	/// <summary>
	/// Designator, logical designator, name and description are always empty for informal blocks,
	/// unlike the formal adapter.
	/// </summary>
	public override string DM_Designator() => string.Empty;
	public override string DM_LogicalDesignator() => string.Empty;
	public override string DM_BlockName() => string.Empty;
	public override string DM_Description() => string.Empty;

	#endregion DM methods to be implemented from ReuseBlockAdapter
}
