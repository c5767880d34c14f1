/*
 * Annotates an existing net, referenced through FNetRef, with an optional criticality and lists of
 * net delays, properties and comments. Export nests the reference, then the criticality, then each
 * list under this object's node.
 */
using System.Collections.Generic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifNetBackAnnotate : EDIFObject
{
	public AutoEdifNetRef FNetRef { get; set; }

	public List<AutoEdifNetDelay> List_NetDelays { get; set; }

	public AutoEdifCriticality FCriticality { get; set; }

	public List<AutoEdifProperty> List_Properties { get; set; }

	public List<AutoEdifComment> List_Comments { get; set; }

	public AutoEdifNetBackAnnotate(EDIFAutoParser parser)
		: base(parser)
	{
		List_NetDelays = new List<AutoEdifNetDelay>();
		List_Properties = new List<AutoEdifProperty>();
		List_Comments = new List<AutoEdifComment>();
		// Criticality starts null and is skipped on export until it is set, while the three lists
		// start empty.
		FCriticality = null;
	}

	public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
	{
		if (string.IsNullOrEmpty(forcedCaption))
		{
			forcedCaption = "NetBackAnnotate";
		}
		ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
		FNetRef?.Export_ToTreeView(treeView, childNode, "NetRef");
		// As in the net type, criticality is exported before the delay list, whatever the
		// declaration order.
		FCriticality?.Export_ToTreeView(treeView, childNode, "Criticality");
		Export_ListToTreeView(List_NetDelays, treeView, childNode, ImageIndex(), "NetDelays");
		Export_ListToTreeView(List_Properties, treeView, childNode, ImageIndex(), "Properties");
		Export_ListToTreeView(List_Comments, treeView, childNode, ImageIndex(), "Comments");
		return childNode;
	}
}
