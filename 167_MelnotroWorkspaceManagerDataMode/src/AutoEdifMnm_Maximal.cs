/*
 * Represents the maximal slot of the three-part element, which can hold a scaled integer, an
 * undefined marker or an unconstrained marker; export adds this node and then each of those that
 * is set.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifMnm_Maximal : EDIFObject
{
	public AutoEdifScaledInteger FScaledInteger { get; set; }

	public AutoEdifUndefined FUndefined { get; set; }

	public AutoEdifUnconstrained FUnconstrained { get; set; }

	public AutoEdifMnm_Maximal(EDIFAutoParser parser)
		: base(parser)
	{
	}

	public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
	{
		if (string.IsNullOrEmpty(forcedCaption))
		{
			forcedCaption = "Mnm_Maximal";
		}
		// The method returns this object's own new node, not the parent that was passed in.
		ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
		FScaledInteger?.Export_ToTreeView(treeView, childNode, "ScaledInteger");
		FUndefined?.Export_ToTreeView(treeView, childNode, "Undefined");
		FUnconstrained?.Export_ToTreeView(treeView, childNode, "Unconstrained");
		return childNode;
	}
}
