/*
 * Holds a parsed element with three lists, one of which contains elements of this same type, and
 * mirrors it into a tree view. Export adds a node for this object and hangs each list beneath it
 * under a fixed group caption.
 */
using System.Collections.Generic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifMiNoMax : EDIFObject
{
	public List<AutoEdifMiNoMaxValue> List_MiNoMaxValues { get; set; }

	public List<AutoEdifMiNoMaxDisplay> List_MiNoMaxDisplays { get; set; }

	public List<AutoEdifMiNoMax> List_MiNoMaxs { get; set; }

	public AutoEdifMiNoMax(EDIFAutoParser parser)
		: base(parser)
	{
		List_MiNoMaxValues = new List<AutoEdifMiNoMaxValue>();
		List_MiNoMaxDisplays = new List<AutoEdifMiNoMaxDisplay>();
		List_MiNoMaxs = new List<AutoEdifMiNoMax>();
	}

	public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
	{
		// A null or empty caption falls back to the type's default. A parent passing "" gets
		// "MiNoMax", while any caption the parent supplies is kept.
		if (string.IsNullOrEmpty(forcedCaption))
		{
			forcedCaption = "MiNoMax";
		}
		ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
		Export_ListToTreeView(List_MiNoMaxValues, treeView, childNode, ImageIndex(), "MiNoMaxValues");
		Export_ListToTreeView(List_MiNoMaxDisplays, treeView, childNode, ImageIndex(), "MiNoMaxDisplays");
		Export_ListToTreeView(List_MiNoMaxs, treeView, childNode, ImageIndex(), "MiNoMaxs");
		return childNode;
	}
}
