/*
 * Wraps one optional rectangle and exports it beneath a node captioned "PageSize" unless another
 * caption is given.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifPageSize : EDIFObject
    {
        public AutoEdifRectangle FRectangle { get; set; }

        /// <summary>
        /// The rectangle is not created here and stays null until assigned.
        /// </summary>
        public AutoEdifPageSize(EDIFAutoParser parser) : base(parser)
        {
            // nothing - here!
        }


        // *****************************************************************************

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)) { forcedCaption = "PageSize"; }

            ITreeNode internalTreeNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // A missing rectangle leaves the page-size node without children.
            if (FRectangle != null) { FRectangle.Export_ToTreeView(treeView, internalTreeNode, "Rectangle"); }

            return internalTreeNode;
        }

    }
}
