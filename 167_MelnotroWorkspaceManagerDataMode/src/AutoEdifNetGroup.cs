/*
 * Groups nets named either through name references with members or through net references. Each
 * kind sits in its own list and is exported as a captioned group under this node.
 */
using System.Collections.Generic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifNetGroup : EDIFObject
{
	public List<AutoEdifNameRefWithMember> List_NameRefWithMembers { get; set; }

	public List<AutoEdifNetRef> List_NetRefs { get; set; }

	public AutoEdifNetGroup(EDIFAutoParser parser)
		: base(parser)
	{
		// Both lists start empty, so a group holding only one kind of entry still has a non-null
		// list for the other.
		List_NameRefWithMembers = new List<AutoEdifNameRefWithMember>();
		List_NetRefs = new List<AutoEdifNetRef>();
	}

	public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
	{
		if (string.IsNullOrEmpty(forcedCaption))
		{
			forcedCaption = "NetGroup";
		}
		ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
		Export_ListToTreeView(List_NameRefWithMembers, treeView, childNode, ImageIndex(), "NameRefWithMembers");
		Export_ListToTreeView(List_NetRefs, treeView, childNode, ImageIndex(), "NetRefs");
		return childNode;
	}
}
