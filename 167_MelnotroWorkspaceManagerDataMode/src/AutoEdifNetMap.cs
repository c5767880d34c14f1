/*
 * Maps among nets using net references, net groups, comments and user data. The constructor
 * creates all four lists empty, and export hangs each one under this node in declaration order.
 */
using System.Collections.Generic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifNetMap : EDIFObject
{
	public List<AutoEdifNetRef> List_NetRefs { get; set; }

	public List<AutoEdifNetGroup> List_NetGroups { get; set; }

	public List<AutoEdifComment> List_Comments { get; set; }

	public List<AutoEdifUserData> List_UserDataItems { get; set; }

	public AutoEdifNetMap(EDIFAutoParser parser)
		: base(parser)
	{
		List_NetRefs = new List<AutoEdifNetRef>();
		List_NetGroups = new List<AutoEdifNetGroup>();
		List_Comments = new List<AutoEdifComment>();
		List_UserDataItems = new List<AutoEdifUserData>();
	}

	public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
	{
		if (string.IsNullOrEmpty(forcedCaption))
		{
			forcedCaption = "NetMap";
		}
		// The map's node is created first so that every group call below receives it as parent;
		// passing treeNode instead would flatten the groups into the caller's level.
		ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
		Export_ListToTreeView(List_NetRefs, treeView, childNode, ImageIndex(), "NetRefs");
		Export_ListToTreeView(List_NetGroups, treeView, childNode, ImageIndex(), "NetGroups");
		Export_ListToTreeView(List_Comments, treeView, childNode, ImageIndex(), "Comments");
		Export_ListToTreeView(List_UserDataItems, treeView, childNode, ImageIndex(), "UserDataItems");
		return childNode;
	}
}
