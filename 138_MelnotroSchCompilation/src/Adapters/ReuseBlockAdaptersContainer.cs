/*
 * Collection adapter over the reuse blocks of a flattened document. It offers index access and two
 * lookups: by a component's unique id and by block id. Both lookup dictionaries are built lazily
 * from the block list the first time they are used. After that they stay fixed, so later changes
 * to the list are not reflected. When keys are duplicated, the block that appears earlier in the
 * list wins.
 */
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.SignalCreator.Model;
using RT_PCB;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters;

public class ReuseBlockAdaptersContainer : BaseAdapter, IReuseBlocks
{
	private readonly IReadOnlyList<ReuseBlockAdapter> reuseBlocks;
	/// <summary>
	/// Built on first call to DM_FindReuseBlockByComponent; maps each reuse component unique id to
	/// the block that contains it.
	/// </summary>
	private readonly Lazy<IReadOnlyDictionary<string, ReuseBlockAdapter>> reuseBlocksByComponentsUniqueIdsMap;
	private readonly Lazy<IReadOnlyDictionary<string, ReuseBlockAdapter>> reuseBlocksByIdsMap;
	private readonly DocumentFlattenedAdapter ownerDocument;

    public ReuseBlockAdaptersContainer(Layer3Id id, IReadOnlyList<ReuseBlockAdapter> reuseBlocks, DocumentFlattenedAdapter ownerDocument) : base(id)
    {
        this.reuseBlocks = reuseBlocks;
        this.reuseBlocksByComponentsUniqueIdsMap = new Lazy<IReadOnlyDictionary<string, ReuseBlockAdapter>>(CollectReuseBlocksByComponentsUniqueIdsMap);
        this.reuseBlocksByIdsMap = new Lazy<IReadOnlyDictionary<string, ReuseBlockAdapter>>(CollectReuseBlocksByIdsMap);
        this.ownerDocument = ownerDocument;
    }

	internal override IDMObjectType ObjectType() => IDMObjectType.eReuseBlocks;

	/// <summary>
	/// Walks blocks in list order and records each component unique id only once. For example, if
	/// blocks A then B both contain id X, X maps to A and B's entry is skipped instead of throwing.
	/// </summary>
	private IReadOnlyDictionary<string, ReuseBlockAdapter> CollectReuseBlocksByComponentsUniqueIdsMap()
	{
		var reuseBlocksByComponentsUniqueIdsMap = new Dictionary<string, ReuseBlockAdapter>();
		foreach (var reuseBlock in reuseBlocks)
		{
			IEnumerable<string> reuseComponentUniqueIds = reuseBlock.GetReuseComponentsUniqueIds();
			foreach (string reuseComponentUniqueId in reuseComponentUniqueIds)
			{
				if (!reuseBlocksByComponentsUniqueIdsMap.ContainsKey(reuseComponentUniqueId))
				{
					reuseBlocksByComponentsUniqueIdsMap.Add(reuseComponentUniqueId, reuseBlock);
				}
			}
		}

		return reuseBlocksByComponentsUniqueIdsMap;
	}

	/// <summary>
	/// The first block with a given DM_BlockID is kept and later blocks with the same id are
	/// skipped, so lookups by id return the earliest one.
	/// </summary>
	private IReadOnlyDictionary<string, ReuseBlockAdapter> CollectReuseBlocksByIdsMap()
	{
		var reuseBlocksByIdsMap = new Dictionary<string, ReuseBlockAdapter>();
		foreach (var reuseBlock in reuseBlocks)
		{
			var blockId = reuseBlock.DM_BlockID();
			if (!reuseBlocksByIdsMap.ContainsKey(blockId))
			{
				reuseBlocksByIdsMap.Add(blockId, reuseBlock);
			}
		}

		return reuseBlocksByIdsMap;
	}

    public override string DM_LongDescriptorString() => DM_ObjectKindString();

	public override IDocument DM_OwnerDocument() => ownerDocument;

	public override TWorkspaceObjectId DM_ObjectKind() => TWorkspaceObjectId.eIdReuseBlocks;

	public int DM_GetReuseBlockCount() => reuseBlocks.Count;

	public IReuseBlock DM_GetReuseBlockByIndex(int index) => reuseBlocks[index];

	/// <summary>
	/// A null component becomes an empty-string key, which avoids passing null into the dictionary
	/// lookup.
	/// </summary>
	public IReuseBlock? DM_FindReuseBlockByComponent(IComponent component) => reuseBlocksByComponentsUniqueIdsMap.Value.GetValueOrDefault(component?.DM_UniqueId() ?? string.Empty);

	/// <summary>
	/// Null blockId is replaced with an empty string because Dictionary lookups throw on a null
	/// key.
	/// </summary>
	public IReuseBlock? DM_FindReuseBlockByID(string blockId) => reuseBlocksByIdsMap.Value.GetValueOrDefault(blockId ?? string.Empty);
}
