/*
 * Pairs an optional value with a list of display entries, and exports both beneath its own tree
 * node.
 */
using System.Collections.Generic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifMiNoMaxDisplay : EDIFObject
{
	public AutoEdifMiNoMaxValue FMiNoMaxValue { get; set; }

	public List<AutoEdifDisplay> List_Displays { get; set; }

	public AutoEdifMiNoMaxDisplay(EDIFAutoParser parser)
		: base(parser)
	{
		List_Displays = new List<AutoEdifDisplay>();
	}

	public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
	{
		if (string.IsNullOrEmpty(forcedCaption))
		{
			forcedCaption = "MiNoMaxDisplay";
		}
		ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
		// The null-conditional call skips the value entirely when the parser left it unset, so no
		// empty "MiNoMaxValue" node appears.
		FMiNoMaxValue?.Export_ToTreeView(treeView, childNode, "MiNoMaxValue");
		Export_ListToTreeView(List_Displays, treeView, childNode, ImageIndex(), "Displays");
		return childNode;
	}
}
