/*
 * Models an arc given by three points (start, middle and end), and exports it to a tree view as
 * one node with a child branch for each point that is set.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifArc : EDIFObject
{
    public AutoEdifPt FStartPoint { get; set; }                               // FStartPoint

    public AutoEdifPt FMidPoint { get; set; }                                 // FMidPoint

    public AutoEdifPt FEndPoint { get; set; }                                 // FEndPoint



    public AutoEdifArc(EDIFAutoParser parser)
        : base(parser)
    {
    }

    public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
        {
            forcedCaption = "Arc";
        }

        var treeNodeArc = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
        // Each point gets its own caption, so three children of the same point type stay
        // distinguishable; a missing point is simply left out.
        FStartPoint?.Export_ToTreeView(treeView, treeNodeArc, "StartPoint");
        FMidPoint?.Export_ToTreeView(treeView, treeNodeArc, "MidPoint");
        FEndPoint?.Export_ToTreeView(treeView, treeNodeArc, "EndPoint");
        return treeNodeArc;
    }

}
