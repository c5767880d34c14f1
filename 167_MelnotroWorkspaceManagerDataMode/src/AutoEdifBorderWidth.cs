/*
 * Holds an integer border width and exports it to a tree view as a BorderWidth node with one leaf,
 * such as Width-3 for a width of 3, or Width-0 if it was never set.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifBorderWidth : EDIFObject
{
    public int FWidth { get; set; }                                   // FWidth


    public AutoEdifBorderWidth(EDIFAutoParser parser)
        : base(parser)
    {
    }

    public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
        {
            forcedCaption = "BorderWidth";
        }

        var treeNodeBorderWidth = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
        AddTreeNode(treeView, treeNodeBorderWidth, "Width-" + FWidth.ToString(), 0, this);
        return treeNodeBorderWidth;
    }

}
