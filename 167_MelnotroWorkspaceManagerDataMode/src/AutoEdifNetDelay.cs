/*
 * Describes a delay on a net with an optional derivation and delay value, plus lists of
 * transitions and becomes entries. Export places this node under the given parent and nests the
 * two single fields and then the two lists beneath it.
 */
using System.Collections.Generic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifNetDelay : EDIFObject
{
	public AutoEdifDerivation FDerivation { get; set; }

	public AutoEdifDelay FDelay { get; set; }

	public List<AutoEdifTransition> List_Transitions { get; set; }

	public List<AutoEdifBecomes> List_Becomes { get; set; }

	public AutoEdifNetDelay(EDIFAutoParser parser)
		: base(parser)
	{
		List_Transitions = new List<AutoEdifTransition>();
		List_Becomes = new List<AutoEdifBecomes>();
	}

	public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
	{
		if (string.IsNullOrEmpty(forcedCaption))
		{
			forcedCaption = "NetDelay";
		}
		ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
		// Derivation is exported before Delay, matching the order in which the fields are
		// declared.
		FDerivation?.Export_ToTreeView(treeView, childNode, "Derivation");
		FDelay?.Export_ToTreeView(treeView, childNode, "Delay");
		Export_ListToTreeView(List_Transitions, treeView, childNode, ImageIndex(), "Transitions");
		Export_ListToTreeView(List_Becomes, treeView, childNode, ImageIndex(), "Becomes");
		return childNode;
	}
}
