/*
 * Models a border pattern as pixel counts in x and y plus an optional Boolean pattern, and exports
 * it to a tree view as a node with two numeric leaves and the pattern branch.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifBorderPattern : EDIFObject
{
    public int FPixelsX { get; set; }                                 // FPixelsX

    public int FPixelsY { get; set; }                                 // FPixelsY

    public AutoEdifBoolean FPattern { get; set; }                             // FPattern


    public AutoEdifBorderPattern(EDIFAutoParser parser)
        : base(parser)
    {
    }

    public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
        {
            forcedCaption = "BorderPattern";
        }

        var treeNodeBorderPattern = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
        // The ints default to zero, so an unset count shows as PixelsX-0, while a count of 8 gives
        // PixelsX-8.
        AddTreeNode(treeView, treeNodeBorderPattern, "PixelsX-" + FPixelsX.ToString(), 0, this);
        AddTreeNode(treeView, treeNodeBorderPattern, "PixelsY-" + FPixelsY.ToString(), 0, this);
        FPattern?.Export_ToTreeView(treeView, treeNodeBorderPattern, "Pattern");
        return treeNodeBorderPattern;
    }

}
