/*
 * Stores one orientation kind and exports it as a node with one text leaf naming that kind.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifOrientation : EDIFObject
    {
        public EdifTypes.TAutoEdifOrientationKind FKind { get; set; }

        public AutoEdifOrientation(EDIFAutoParser parser) : base(parser)
        {
            // nothing - here!
        }


        // *****************************************************************************

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)) { forcedCaption = "Orientation"; }

            ITreeNode internalTreeNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // The enum's integer value indexes the string array, which must hold an entry for each
            // kind or the lookup throws. The leaf uses image index 0, not ImageIndex().
            AddTreeNode(treeView, internalTreeNode, "Kind-" + EdifTypes.COrientationKindStrings[(int)FKind], 0, this);

            return internalTreeNode;
        }
    }
}
