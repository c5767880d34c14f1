/*
 * Pairs a name reference with an optional member element. Export adds this node, then the
 * reference and the member, skipping either one if it is null.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifNameRefWithMember : EDIFObject
{
	public AutoEdifNameRef FNameRef { get; set; }

	public AutoEdifMember FMember { get; set; }

	public AutoEdifNameRefWithMember(EDIFAutoParser parser)
		: base(parser)
	{
	}

	public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
	{
		if (string.IsNullOrEmpty(forcedCaption))
		{
			forcedCaption = "NameRefWithMember";
		}
		ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
		// The child captions are fixed strings, independent of whatever caption was chosen for
		// this node.
		FNameRef?.Export_ToTreeView(treeView, childNode, "NameRef");
		FMember?.Export_ToTreeView(treeView, childNode, "Member");
		return childNode;
	}
}
