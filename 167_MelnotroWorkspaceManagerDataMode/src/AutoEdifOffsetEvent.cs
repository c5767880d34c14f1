/*
 * Combines an optional event with an optional scaled integer and exports whichever of the two is
 * set beneath one tree-view node.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifOffsetEvent : EDIFObject
    {
        public AutoEdifEvent FEvent { get; set; }
        public AutoEdifScaledInteger FScaledInteger { get; set; }

        /// <summary>
        /// Nothing is initialised here, so both properties start null and must be assigned after
        /// construction to appear in the tree.
        /// </summary>
        public AutoEdifOffsetEvent(EDIFAutoParser parser) : base(parser)
        {
            // nothing - here!
        }


        // *****************************************************************************

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)) { forcedCaption = "OffsetEvent"; }

            ITreeNode internalTreeNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // The event is exported before the scaled integer, each under a fixed caption.
            if (FEvent != null) { FEvent.Export_ToTreeView(treeView, internalTreeNode, "Event"); }
            if (FScaledInteger != null) { FScaledInteger.Export_ToTreeView(treeView, internalTreeNode, "ScaledInteger"); }

            return internalTreeNode;
        }

    }
}
