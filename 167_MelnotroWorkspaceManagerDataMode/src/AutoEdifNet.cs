/*
 * Stores a parsed net: its name, an optional joined element and criticality, and lists of delays,
 * figures, nested sub-nets, tie instances, comment graphics, properties, comments and user data.
 * The constructor creates every list empty, so the parser only fills in what the source contains.
 * Export adds one node for the net, then the three single fields, then each list as a captioned
 * group. Because sub-nets are themselves nets, the tree nests as deep as the data does.
 */
using System.Collections.Generic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifNet : EDIFObject
{
	public AutoEdifNameDefWithArray FNetName { get; set; }

	public AutoEdifJoined FJoined { get; set; }

	public List<AutoEdifNetDelay> List_NetDelays { get; set; }

	public AutoEdifCriticality FCriticality { get; set; }

	public List<AutoEdifFigure> List_Figures { get; set; }

	public List<AutoEdifNet> List_SubNets { get; set; }

	public List<AutoEdifInstance> List_Ties { get; set; }

	public List<AutoEdifCommentGraphics> List_CommentGraphics { get; set; }

	public List<AutoEdifProperty> List_Properties { get; set; }

	public List<AutoEdifComment> List_Comments { get; set; }

	public List<AutoEdifUserData> List_UserDataItems { get; set; }

	public AutoEdifNet(EDIFAutoParser parser)
		: base(parser)
	{
		List_NetDelays = new List<AutoEdifNetDelay>();
		List_Figures = new List<AutoEdifFigure>();
		List_SubNets = new List<AutoEdifNet>();
		List_Ties = new List<AutoEdifInstance>();
		List_CommentGraphics = new List<AutoEdifCommentGraphics>();
		List_Properties = new List<AutoEdifProperty>();
		List_Comments = new List<AutoEdifComment>();
		List_UserDataItems = new List<AutoEdifUserData>();
		// Criticality starts unset, so export shows it only after the parser assigns one.
		FCriticality = null;
	}

	public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
	{
		if (string.IsNullOrEmpty(forcedCaption))
		{
			forcedCaption = "Net";
		}
		ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
		FNetName?.Export_ToTreeView(treeView, childNode, "NetName");
		FJoined?.Export_ToTreeView(treeView, childNode, "Joined");
		// Single children are exported before any list, so Criticality is exported ahead of
		// NetDelays even though NetDelays is declared first.
		FCriticality?.Export_ToTreeView(treeView, childNode, "Criticality");
		Export_ListToTreeView(List_NetDelays, treeView, childNode, ImageIndex(), "NetDelays");
		Export_ListToTreeView(List_Figures, treeView, childNode, ImageIndex(), "Figures");
		Export_ListToTreeView(List_SubNets, treeView, childNode, ImageIndex(), "SubNets");
		Export_ListToTreeView(List_Ties, treeView, childNode, ImageIndex(), "Ties");
		Export_ListToTreeView(List_CommentGraphics, treeView, childNode, ImageIndex(), "CommentGraphics");
		Export_ListToTreeView(List_Properties, treeView, childNode, ImageIndex(), "Properties");
		Export_ListToTreeView(List_Comments, treeView, childNode, ImageIndex(), "Comments");
		Export_ListToTreeView(List_UserDataItems, treeView, childNode, ImageIndex(), "UserDataItems");
		return childNode;
	}
}
