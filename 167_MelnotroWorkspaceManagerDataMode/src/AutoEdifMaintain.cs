/*
 * Holds a maintain element: a target given either as a name reference with member or as a port
 * reference, plus an optional delay and load delay, and exports whichever parts are set beneath
 * one tree node.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifMaintain : EDIFObject
    {
        #region Properties

        public AutoEdifNameRefWithMember? FNameRefWithMember { get; set; } = null;

        public AutoEdifPortRef? FPortRef { get; set; } = null;

        public AutoEdifDelay? FDelay { get; set; } = null;

        public AutoEdifLoadDelay? FLoadDelay { get; set; } = null;

        #endregion

        public AutoEdifMaintain(EDIFAutoParser parser) : base(parser) { }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode? treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))
            {
                forcedCaption = "Maintain";
            }

            ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            FNameRefWithMember?.Export_ToTreeView(treeView, childNode, "NameRefWithMember");
            FPortRef?.Export_ToTreeView(treeView, childNode, "PortRef");
            // The delay parts come after the target. When neither is set, only the target nodes
            // appear, and with nothing set at all the node is left without children.
            FDelay?.Export_ToTreeView(treeView, childNode, "Delay");
            FLoadDelay?.Export_ToTreeView(treeView, childNode, "LoadDelay");

            return childNode;
        }
    } // class AutoEdifMaintain
} // namespace Melnotro.WorkspaceManager.DataModel
