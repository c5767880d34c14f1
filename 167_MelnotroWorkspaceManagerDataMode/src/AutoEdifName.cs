/*
 * Represents a parsed name, an identifier string plus any display entries. Both are exported
 * beneath this node, as an identifier leaf and a displays group.
 */
using System.Collections.Generic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifName : EDIFObject
{
	public string FIdentifier { get; set; }

	public List<AutoEdifDisplay> List_Displays { get; set; }

	public AutoEdifName(EDIFAutoParser parser)
		: base(parser)
	{
		List_Displays = new List<AutoEdifDisplay>();
	}

	public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
	{
		if (string.IsNullOrEmpty(forcedCaption))
		{
			forcedCaption = "Name";
		}
		ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
		// The identifier leaf is added even when FIdentifier is null. C# concatenation treats null
		// as empty, so the leaf reads just "Identifier-". This leaf uses image index 0 rather than
		// ImageIndex().
		AddTreeNode(treeView, childNode, "Identifier-" + FIdentifier, 0, this);
		Export_ListToTreeView(List_Displays, treeView, childNode, ImageIndex(), "Displays");
		return childNode;
	}
}
