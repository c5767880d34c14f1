/*
 * Stores a parsed value that may hold a Mnm triple, a scaled integer, both or neither, and exports
 * whichever are present under its own node.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifMiNoMaxValue : EDIFObject
{
	public AutoEdifMnm FMnm { get; set; }

	public AutoEdifScaledInteger FScaledInteger { get; set; }

	public AutoEdifMiNoMaxValue(EDIFAutoParser parser)
		: base(parser)
	{
	}

	public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
	{
		if (string.IsNullOrEmpty(forcedCaption))
		{
			forcedCaption = "MiNoMaxValue";
		}
		ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
		// Children are attached to childNode rather than treeNode, so they nest under this value
		// instead of beside it.
		FMnm?.Export_ToTreeView(treeView, childNode, "Mnm");
		FScaledInteger?.Export_ToTreeView(treeView, childNode, "ScaledInteger");
		return childNode;
	}
}
