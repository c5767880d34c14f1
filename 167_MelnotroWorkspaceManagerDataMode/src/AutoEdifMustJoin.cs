/*
 * Represents a parsed joining constraint built from four lists: port references, port lists,
 * weakly joined groups and joined groups. Export adds this node and then one captioned group per
 * list, in declaration order.
 */
using System.Collections.Generic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifMustJoin : EDIFObject
{
	public List<AutoEdifPortRef> List_PortRefs { get; set; }

	public List<AutoEdifPortList> List_PortLists { get; set; }

	public List<AutoEdifWeakJoined> List_WeakJoineds { get; set; }

	public List<AutoEdifJoined> List_Joineds { get; set; }

	public AutoEdifMustJoin(EDIFAutoParser parser)
		: base(parser)
	{
		// Creating every list up front keeps each collection non-null until something assigns
		// another value through the public setters. The parser can therefore add entries of any
		// kind without first checking for null.
		List_PortRefs = new List<AutoEdifPortRef>();
		List_PortLists = new List<AutoEdifPortList>();
		List_WeakJoineds = new List<AutoEdifWeakJoined>();
		List_Joineds = new List<AutoEdifJoined>();
	}

	public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
	{
		if (string.IsNullOrEmpty(forcedCaption))
		{
			forcedCaption = "MustJoin";
		}
		ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
		Export_ListToTreeView(List_PortRefs, treeView, childNode, ImageIndex(), "PortRefs");
		Export_ListToTreeView(List_PortLists, treeView, childNode, ImageIndex(), "PortLists");
		Export_ListToTreeView(List_WeakJoineds, treeView, childNode, ImageIndex(), "WeakJoineds");
		Export_ListToTreeView(List_Joineds, treeView, childNode, ImageIndex(), "Joineds");
		return childNode;
	}
}
