/*
 * Collects the graphic content attached to a comment, plus an optional bounding box, and exports
 * it as a CommentGraphics subtree. The content covers annotations, figures, instances, properties,
 * comments and user data. The constructor creates every list empty and sets the bounding box to
 * null, so Export_ToTreeView can run on a freshly built object: it skips the box while it is null
 * and passes each list on as a named group.
 */
using System.Collections.Generic;
using static Melnotro.WorkspaceManager.DataModel.EdifTypes;

namespace Melnotro.WorkspaceManager.DataModel
{
class AutoEdifCommentGraphics : EDIFObject
{
    public List<AutoEdifAnnotate> List_Annotates { get; set; }
    public List<AutoEdifFigure> List_Figures { get; set; }
    public List<AutoEdifInstance> List_Instances { get; set; }
    public List<AutoEdifProperty> List_Properties { get; set; }
    public List<AutoEdifComment> List_Comments { get; set; }
    public List<AutoEdifUserData> List_UserDataItems { get; set; }
    public AutoEdifBoundingBox FBoundingBox { get; set; }

    public AutoEdifCommentGraphics(EDIFAutoParser parser)
        : base(parser)
    {
        List_Annotates = new List<AutoEdifAnnotate>();
        List_Figures = new List<AutoEdifFigure>();
        List_Instances = new List<AutoEdifInstance>();
        List_Properties = new List<AutoEdifProperty>();
        List_Comments = new List<AutoEdifComment>();
        List_UserDataItems = new List<AutoEdifUserData>();
        // Null marks that no bounding box was read, and the export tests for it with the
        // null-conditional call.
        FBoundingBox = null;
    }

    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
            forcedCaption = "CommentGraphics";

        Rt_TreeListAdapter.ITreeNode newNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        // The bounding box goes first, ahead of the list groups. The calls run in this sequence,
        // so moving one changes the order in which children are handed to the tree.
        FBoundingBox?.Export_ToTreeView(treeView, newNode, "BoundingBox");
        Export_ListToTreeView<AutoEdifAnnotate>(List_Annotates, treeView, newNode, ImageIndex(), "Annotates");
        Export_ListToTreeView<AutoEdifFigure>(List_Figures, treeView, newNode, ImageIndex(), "Figures");
        Export_ListToTreeView<AutoEdifInstance>(List_Instances, treeView, newNode, ImageIndex(), "Instances");
        Export_ListToTreeView<AutoEdifProperty>(List_Properties, treeView, newNode, ImageIndex(), "Properties");
        Export_ListToTreeView<AutoEdifComment>(List_Comments, treeView, newNode, ImageIndex(), "Comments");
        Export_ListToTreeView<AutoEdifUserData>(List_UserDataItems, treeView, newNode, ImageIndex(), "UserDataItems");
        return newNode;
    }
}// class AutoEdifCommentGraphics
}
