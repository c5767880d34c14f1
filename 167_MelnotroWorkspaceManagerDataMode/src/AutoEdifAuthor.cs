/*
 * Holds an author name string and exports it to a tree view as an Author node with one leaf child
 * showing the name.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifAuthor : EDIFObject
{
    public string FAuthorName { get; set; }                                   // FAuthorName


    public AutoEdifAuthor(EDIFAutoParser parser)
        : base(parser)
    {
    }

    public override ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
        {
            forcedCaption = "Author";
        }

        var treeNodeAuthor = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
        // The leaf caption is the prefix joined to the name, so a name of ABC gives
        // AuthorName-ABC. A null name gives just AuthorName-, because concatenation treats null as
        // empty.
        AddTreeNode(treeView, treeNodeAuthor, "AuthorName-" + FAuthorName, 0, this);
        return treeNodeAuthor;
    }


}
