/*
 * Acts as a leaf marker with no fields; export adds a single tree node labelled "NoChange" unless
 * a caption is forced, and returns it.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifNoChange : EDIFObject
{
	public AutoEdifNoChange(EDIFAutoParser parser)
		: base(parser)
	{
	}

	public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
	{
		if (string.IsNullOrEmpty(forcedCaption))
		{
			forcedCaption = "NoChange";
		}
		return AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
	}
}
