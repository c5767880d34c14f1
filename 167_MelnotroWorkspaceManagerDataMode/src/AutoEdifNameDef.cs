/*
 * Defines a name by an identifier and, optionally, a Name and a Rename element, exported in that
 * order under this object's node.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifNameDef : EDIFObject
{
	public string FIdentifier { get; set; }

	public AutoEdifName FName { get; set; }

	public AutoEdifRename FRename { get; set; }

	public AutoEdifNameDef(EDIFAutoParser parser)
		: base(parser)
	{
	}

	public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
	{
		if (string.IsNullOrEmpty(forcedCaption))
		{
			forcedCaption = "NameDef";
		}
		ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
		// The identifier leaf is always emitted, with the literal image index 0; an identifier of
		// "net1" shows as "Identifier-net1".
		AddTreeNode(treeView, childNode, "Identifier-" + FIdentifier, 0, this);
		FName?.Export_ToTreeView(treeView, childNode, "Name");
		FRename?.Export_ToTreeView(treeView, childNode, "Rename");
		return childNode;
	}
}
