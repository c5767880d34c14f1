/*
 * Wraps an optional rectangle in a BoundingBox entry, and exports it to a tree view as one node
 * with a Rectangle child branch added only when the rectangle has been assigned.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifBoundingBox : EDIFObject
{
    public AutoEdifRectangle FRectangle { get; set; }                         // FRectangle


    public AutoEdifBoundingBox(EDIFAutoParser parser)
        : base(parser)
    {
    }

    public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
        {
            forcedCaption = "BoundingBox";
        }

        var treeNodeBoundingBox = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
        FRectangle?.Export_ToTreeView(treeView, treeNodeBoundingBox, "Rectangle");
        return treeNodeBoundingBox;
    }

}
