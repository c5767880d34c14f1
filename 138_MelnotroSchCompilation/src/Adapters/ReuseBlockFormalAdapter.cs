/*
 * Reuse block adapter for formal blocks. It adds a designator, a block implementation record, an
 * optional source schematic object, reuse nets, and block parameters. Most identity and metadata
 * values are forwarded to the implementation record. The constructor turns each parameter info
 * into a ParameterAdapter owned by this block and sorts them, so DM_Parameters uses a stable
 * order. Reuse nets are looked up by the net's full net name.
 */
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Data.ExtendedWorkspaceProvider;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.SignalCreator.Model;
using RT_PCB;
using RT_SchDataModel;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters;

/// <summary>
/// Adapter to handle formal Reuse Blocks.
/// </summary>
public class ReuseBlockFormalAdapter : ReuseBlockAdapter
{
	private readonly string blockDesignator;
	private readonly IReuseBlockImplementation blockImplementation;
	private readonly ISchDataObject? sourceObject;
	private readonly IReadOnlyList<ReuseNetAdapter> reuseNets;
	/// <summary>
	/// Keyed by full net name, matching the key DM_FindReuseNet builds from INet.DM_FullNetName.
	/// </summary>
	private readonly IReadOnlyDictionary<string, ReuseNetAdapter> reuseNetsMap;
	private readonly IReadOnlyList<ParameterAdapter> blockParameters;

	public ReuseBlockFormalAdapter(Layer3Id id, string blockId, string blockDesignator, IReuseBlockImplementation blockImplementation,
		ISchDataObject? sourceObject, IReadOnlyList<ReuseComponentAdapter> reuseComponents, IReadOnlyDictionary<string, ReuseComponentAdapter> reuseComponentsMap,
		IReadOnlyList<ReuseNetAdapter> reuseNets, IReadOnlyDictionary<string, ReuseNetAdapter> reuseNetsMap, IReadOnlyList<ParameterInfo> blockParameterInfos,
		DocumentFlattenedAdapter ownerDocument) : base(id, blockId, reuseComponents, reuseComponentsMap, ownerDocument)
	{
		this.blockDesignator = blockDesignator;
		this.blockImplementation = blockImplementation;
		this.sourceObject = sourceObject;

		this.reuseNets = reuseNets;
		this.reuseNetsMap = reuseNetsMap;

		// With no parameter infos, the shared empty array is used and no adapters are created.
		if (blockParameterInfos.IsEmpty())
		{
			blockParameters = Array.Empty<ParameterAdapter>();
		}
		else
		{
			// Each parameter gets a freshly created Layer3Id and this block as its owner. This
			// happens while the constructor is still running, before blockParameters is assigned.
			List<ParameterAdapter> blockParamAdapters = blockParameterInfos.Select(blockParamInfo =>
				new ParameterAdapter(Layer3Id.Create(), blockParamInfo, this)).ToList();

			// Sorting with ParameterAdapter.Compare fixes the index order seen by DM_Parameters,
			// regardless of the order of the incoming infos.
			blockParamAdapters.Sort(ParameterAdapter.Compare);
			blockParameters = blockParamAdapters;
		}
	}
	#region IReuseBlock implementation

	#region DM methods to be implemented from BaseAdapter

	/// <summary>
	/// Index must be below DM_ParameterCount(), otherwise the list indexer throws.
	/// </summary>
	public override IParameter DM_Parameters(int index) => blockParameters[index];

	public override int DM_ParameterCount() => blockParameters.Count;

    /// <summary>
    /// Appends the designator to the object kind string, separated by a single space.
    /// </summary>
    public override string DM_LongDescriptorString() => $"{DM_ObjectKindString()} {blockDesignator}";
    public override string DM_ShortDescriptorString() => blockDesignator;

    public override ISchDataObject? GetSourceObject() => sourceObject;

    #endregion

    #region DM methods to be implemented from ReuseBlockAdapter

    public override string DM_BlockVaultGUID() => blockImplementation.BlockVaultGuid;
	public override string DM_BlockItemGUID() => blockImplementation.BlockItemGuid;
	public override string DM_BlockItemRevisionGUID() => blockImplementation.BlockItemRevisionGuid;
	public override string DM_BlockItemRevisionHRID() => blockImplementation.BlockItemRevisionHrid;
	public override string DM_SelectedPCBVaultGUID() => blockImplementation.SelectedPcbVaultGuid;
	public override string DM_SelectedPCBItemGUID() => blockImplementation.SelectedPcbItemGuid;
	public override string DM_SelectedPCBItemRevisionGUID() => blockImplementation.SelectedPcbItemRevisionGuid;

	#endregion

	public override int DM_GetReuseNetCount() => reuseNets.Count;

	public override IReuseNet? DM_GetReuseNetByIndex(int index) => reuseNets[index];

	/// <summary>
	/// A null net falls back to an empty-string key instead of passing null to the dictionary.
	/// </summary>
	public override IReuseNet? DM_FindReuseNet(INet net) => reuseNetsMap.GetValueOrDefault(net?.DM_FullNetName() ?? string.Empty);

	public override bool DM_IsFormal() => true;

	public override bool DM_IsDissolved() => blockImplementation.IsDissolved;

	/// <summary>
	/// Returns the designator given to the constructor. DM_LogicalDesignator instead returns the
	/// implementation record's Designator, so the two can differ.
	/// </summary>
	public override string DM_Designator() => blockDesignator;

	public override string DM_LogicalDesignator() => blockImplementation.Designator;

	public override string DM_BlockName() => blockImplementation.BlockName;

	public override string DM_Description() => blockImplementation.Description;

	#endregion IReuseBlock implementation
}
