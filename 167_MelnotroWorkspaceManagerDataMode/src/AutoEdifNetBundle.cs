/*
 * Holds a named bundle of nets: a name definition that may carry an array, a list-of-nets element,
 * and lists of figures, comment graphics, properties, comments and user data. The constructor
 * creates the five lists empty, while the two single fields stay null until parsed. Export adds
 * the bundle's node, then the two single fields if they are set, then each list as a captioned
 * group in a fixed order.
 */
using System.Collections.Generic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifNetBundle : EDIFObject
{
	public AutoEdifNameDefWithArray FNameDefWithArray { get; set; }

	public AutoEdifListOfNets FListOfNets { get; set; }

	public List<AutoEdifFigure> List_Figures { get; set; }

	public List<AutoEdifCommentGraphics> List_CommentGraphics { get; set; }

	public List<AutoEdifProperty> List_Properties { get; set; }

	public List<AutoEdifComment> List_Comments { get; set; }

	public List<AutoEdifUserData> List_UserDataItems { get; set; }

	public AutoEdifNetBundle(EDIFAutoParser parser)
		: base(parser)
	{
		List_Figures = new List<AutoEdifFigure>();
		List_CommentGraphics = new List<AutoEdifCommentGraphics>();
		List_Properties = new List<AutoEdifProperty>();
		List_Comments = new List<AutoEdifComment>();
		List_UserDataItems = new List<AutoEdifUserData>();
	}

	public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
	{
		if (string.IsNullOrEmpty(forcedCaption))
		{
			forcedCaption = "NetBundle";
		}
		ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
		// Null single fields are skipped, so a bundle parsed without a nets list shows no
		// "ListOfNets" node.
		FNameDefWithArray?.Export_ToTreeView(treeView, childNode, "NameDefWithArray");
		FListOfNets?.Export_ToTreeView(treeView, childNode, "ListOfNets");
		Export_ListToTreeView(List_Figures, treeView, childNode, ImageIndex(), "Figures");
		Export_ListToTreeView(List_CommentGraphics, treeView, childNode, ImageIndex(), "CommentGraphics");
		Export_ListToTreeView(List_Properties, treeView, childNode, ImageIndex(), "Properties");
		Export_ListToTreeView(List_Comments, treeView, childNode, ImageIndex(), "Comments");
		Export_ListToTreeView(List_UserDataItems, treeView, childNode, ImageIndex(), "UserDataItems");
		return childNode;
	}
}
