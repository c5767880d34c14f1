/*
 * Holds the target side of a logic assignment, either a name reference with member or a port
 * reference, and adds one tree node for it with the set target beneath.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifLogicAssign_Target : EDIFObject
    {
        #region Properties

        public AutoEdifNameRefWithMember? FNameRefWithMember { get; set; } = null;

        public AutoEdifPortRef? FPortRef { get; set; } = null;

        #endregion

        public AutoEdifLogicAssign_Target(EDIFAutoParser parser) : base(parser) { }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode? treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))
            {
                forcedCaption = "LogicAssign_Target";
            }

            // The returned child node is what the nested exports attach to, and a null treeNode is
            // passed on to AddTreeNode unchanged.
            ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            FNameRefWithMember?.Export_ToTreeView(treeView, childNode, "NameRefWithMember");
            FPortRef?.Export_ToTreeView(treeView, childNode, "PortRef");

            return childNode;
        }
    } // class AutoEdifLogicAssign_Target
} // namespace Melnotro.WorkspaceManager.DataModel
