/*
 * Collects a parsed set of range vectors and exports them as one "RangeVectors" group under this
 * object's node.
 */
using System.Collections.Generic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifMultipleValueSet : EDIFObject
{
	public List<AutoEdifRangeVector> List_RangeVectors { get; set; }

	public AutoEdifMultipleValueSet(EDIFAutoParser parser)
		: base(parser)
	{
		// The list starts empty rather than null, so the parser can append straight away, and
		// export has a list to hand over even when nothing was parsed.
		List_RangeVectors = new List<AutoEdifRangeVector>();
	}

	public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
	{
		if (string.IsNullOrEmpty(forcedCaption))
		{
			forcedCaption = "MultipleValueSet";
		}
		ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
		Export_ListToTreeView(List_RangeVectors, treeView, childNode, ImageIndex(), "RangeVectors");
		return childNode;
	}
}
