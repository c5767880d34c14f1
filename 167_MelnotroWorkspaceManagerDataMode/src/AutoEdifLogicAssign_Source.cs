/*
 * Holds the source side of a logic assignment, which may be a port reference, a logic reference or
 * a table, and renders it as one tree node with a subtree for each source that is set.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifLogicAssign_Source : EDIFObject
    {
        #region Properties

        public AutoEdifPortRef? FPortRef { get; set; } = null;

        public AutoEdifLogicRef? FLogicRef { get; set; } = null;

        public AutoEdifTable? FTable { get; set; } = null;

        #endregion

        public AutoEdifLogicAssign_Source(EDIFAutoParser parser) : base(parser) { }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode? treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))
            {
                forcedCaption = "LogicAssign_Source";
            }

            ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            // All three are tried in turn and none excludes another, so if more than one is set,
            // each appears as a sibling child of the same node.
            FPortRef?.Export_ToTreeView(treeView, childNode, "PortRef");
            FLogicRef?.Export_ToTreeView(treeView, childNode, "LogicRef");
            FTable?.Export_ToTreeView(treeView, childNode, "Table");

            return childNode;
        }
    } // class AutoEdifLogicAssign_Source
} // namespace Melnotro.WorkspaceManager.DataModel
