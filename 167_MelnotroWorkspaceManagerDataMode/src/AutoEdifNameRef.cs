/*
 * Refers to a name through an identifier string and an optional Name element, both shown beneath
 * this object's node on export.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifNameRef : EDIFObject
{
	public string FIdentifier { get; set; }

	public AutoEdifName FName { get; set; }

	public AutoEdifNameRef(EDIFAutoParser parser)
		: base(parser)
	{
	}

	public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
	{
		if (string.IsNullOrEmpty(forcedCaption))
		{
			forcedCaption = "NameRef";
		}
		ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
		// The identifier leaf is unconditional; a missing identifier still produces "Identifier-"
		// with image index 0.
		AddTreeNode(treeView, childNode, "Identifier-" + FIdentifier, 0, this);
		FName?.Export_ToTreeView(treeView, childNode, "Name");
		return childNode;
	}
}
