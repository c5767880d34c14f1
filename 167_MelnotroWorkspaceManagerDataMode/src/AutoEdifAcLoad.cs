/*
 * Models an AcLoad entry with an optional max value and max display, and exports it to a tree view
 * as one node whose children are whichever of the two parts are set.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifAcLoad : EDIFObject
{
    public AutoEdifMiNoMaxValue FMaxValue { get; set; }                       // FMaxValue

    public AutoEdifMiNoMaxDisplay FMaxDisplay { get; set; }                   // FMaxDisplay


    public AutoEdifAcLoad(EDIFAutoParser parser)
        : base(parser)
    {
    }                                 

    public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
        {
            forcedCaption = "AcLoad";
        }

        var treeNodeAcLoad = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
        // Null parts are skipped, so an AcLoad with neither part stays a bare node.
        FMaxValue?.Export_ToTreeView(treeView, treeNodeAcLoad, "MaxValue");
        FMaxDisplay?.Export_ToTreeView(treeView, treeNodeAcLoad, "MaxDisplay");
        return treeNodeAcLoad;
    }

}
