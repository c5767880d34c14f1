/*
 * Stores one source string and exports it as a node with one leaf captioned "Source-" plus that
 * string.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifOwner : EDIFObject
    {
        public string FSource { get; set; }

        public AutoEdifOwner(EDIFAutoParser parser) : base(parser)
        {
            // nothing - here!
        }


        // *****************************************************************************

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)) { forcedCaption = "Owner"; }

            ITreeNode internalTreeNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // A null source concatenates as empty, giving the leaf "Source-" rather than an
            // exception. A source of "abc" gives "Source-abc".
            AddTreeNode(treeView, internalTreeNode, "Source-" + FSource, 0, this);

            return internalTreeNode;
        }

    }
}
