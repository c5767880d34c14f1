/*
 * Holds a parsed strong element with one optional name reference, FLogicNames. It exports the
 * element as a tree node with that reference as a LogicNames child when set.
 */
using Rt_TreeListAdapter;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifStrong : EDIFObject
    {
        public AutoEdifNameRef FLogicNames { get; set; }

        public AutoEdifStrong(EDIFAutoParser parser) : base(parser)
        {
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)){
                forcedCaption = "Strong";
            }

            ITreeNode node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            
            // Skipped while FLogicNames is null, which it is right after construction.
            FLogicNames?.Export_ToTreeView(treeView, node, "LogicNames");

            return node;
        }
    }
}
