/*
 * Models an Actual entry that holds a formal name reference, and exports it to a tree view as one
 * node with a FormalName child branch added only when the reference is set.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifActual : EDIFObject
{
    public AutoEdifNameRef FFormalName { get; set; }                          // FFormalName


    public AutoEdifActual(EDIFAutoParser parser)
        : base(parser)
    {
    }

    public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
        {
            forcedCaption = "Actual";
        }

        var treeNodeActual = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
        FFormalName?.Export_ToTreeView(treeView, treeNodeActual, "FormalName");
        return treeNodeActual;
    }

}
