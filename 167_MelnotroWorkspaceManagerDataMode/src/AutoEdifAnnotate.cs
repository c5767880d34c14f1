/*
 * Models an Annotate entry that wraps an optional complex string, and exports it to a tree view as
 * one node with a ComplexString child branch added only when the string object is present.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifAnnotate : EDIFObject
{
    public AutoEdifComplexString FComplexString { get; set; }


    public AutoEdifAnnotate(EDIFAutoParser parser)
        : base(parser)
    {
    }

    public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
        {
            forcedCaption = "Annotate";
        }

        var treeNodeAnnotate = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
        FComplexString?.Export_ToTreeView(treeView, treeNodeAnnotate, "ComplexString");
        return treeNodeAnnotate;
    }

}
