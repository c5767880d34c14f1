/*
 * Wraps a NetAdapter as a reuse-block net. Descriptors and ordering delegate to the wrapped net,
 * and the long descriptor gets a "Reuse " prefix.
 */
using Melnotro.Sch.SignalCreator.Model;
using RT_PCB;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters;

public class ReuseNetAdapter : BaseAdapter, IReuseNet
{
	private readonly NetAdapter net;
	private readonly DocumentFlattenedAdapter ownerDocument;

    internal override IDMObjectType ObjectType() => IDMObjectType.eReuseNet;

	public ReuseNetAdapter(Layer3Id id, NetAdapter net, DocumentFlattenedAdapter ownerDocument) : base(id)
	{
        this.net = net;
        this.ownerDocument = ownerDocument;
    }

    /// <summary>
    /// Ordering is exactly NetAdapter.Compare on the wrapped nets.
    /// </summary>
    public static int Compare(ReuseNetAdapter reuseNet1, ReuseNetAdapter reuseNet2) => NetAdapter.Compare(reuseNet1.net, reuseNet2.net);

    #region IReuseNet implementation

    public override string DM_LongDescriptorString() => "Reuse " + net.DM_LongDescriptorString();
    public override string DM_ShortDescriptorString() => net.DM_ShortDescriptorString();

    public override IDocument DM_OwnerDocument() => ownerDocument;
	public override TWorkspaceObjectId DM_ObjectKind() => TWorkspaceObjectId.eIdReuseNet;
	/// <summary>
	/// Returns the wrapped NetAdapter itself, so callers see the same net object the block maps by
	/// full net name.
	/// </summary>
	public INet DM_Net() => net;

    #endregion IReuseNet implementation
}
