/*
 * Wraps a name definition together with an optional array element, and exports each one that is
 * present as a child of this object's tree node.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifNameDefWithArray : EDIFObject
{
	public AutoEdifNameDef FNameDef { get; set; }

	public AutoEdifArray FArray { get; set; }

	public AutoEdifNameDefWithArray(EDIFAutoParser parser)
		: base(parser)
	{
	}

	public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
	{
		if (string.IsNullOrEmpty(forcedCaption))
		{
			forcedCaption = "NameDefWithArray";
		}
		ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
		// The name definition is exported before the array, and each call is skipped when its
		// field is null.
		FNameDef?.Export_ToTreeView(treeView, childNode, "NameDef");
		FArray?.Export_ToTreeView(treeView, childNode, "Array");
		return childNode;
	}
}
