/*
 * Represents the minimal slot of the three-part element, with the same three optional fields as
 * the nominal and maximal slots; export nests whichever are set under this object's node.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifMnm_Minimal : EDIFObject
{
	public AutoEdifScaledInteger FScaledInteger { get; set; }

	public AutoEdifUndefined FUndefined { get; set; }

	public AutoEdifUnconstrained FUnconstrained { get; set; }

	public AutoEdifMnm_Minimal(EDIFAutoParser parser)
		: base(parser)
	{
	}

	public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
	{
		if (string.IsNullOrEmpty(forcedCaption))
		{
			forcedCaption = "Mnm_Minimal";
		}
		ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
		// These child captions are fixed strings, so the tree shows "ScaledInteger" here
		// regardless of the caption forced onto this node.
		FScaledInteger?.Export_ToTreeView(treeView, childNode, "ScaledInteger");
		FUndefined?.Export_ToTreeView(treeView, childNode, "Undefined");
		FUnconstrained?.Export_ToTreeView(treeView, childNode, "Unconstrained");
		return childNode;
	}
}
