/*
 * Models a Between entry with up to four bound entries (at least, greater than, at most and less
 * than), and exports it to a tree view as one node with a branch for each bound that is set.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifBetween : EDIFObject
{
    public AutoEdifAtLeast FAtLeast { get; set; }                             // FAtLeast

    public AutoEdifGreaterThan FGreaterThan { get; set; }                     // FGreaterThan

    public AutoEdifAtMost FAtMost { get; set; }                               // FAtMost

    public AutoEdifLessThan FLessThan { get; set; }                           // FLessThan



    public AutoEdifBetween(EDIFAutoParser parser)
        : base(parser)
    {
    }

    public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
        {
            forcedCaption = "Between";
        }

        var treeNodeBetween = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
        // Each bound is exported when set, with the at-least and greater-than branches added
        // before the at-most and less-than ones.
        FAtLeast?.Export_ToTreeView(treeView, treeNodeBetween, "AtLeast");
        FGreaterThan?.Export_ToTreeView(treeView, treeNodeBetween, "GreaterThan");
        FAtMost?.Export_ToTreeView(treeView, treeNodeBetween, "AtMost");
        FLessThan?.Export_ToTreeView(treeView, treeNodeBetween, "LessThan");
        return treeNodeBetween;
    }
}
