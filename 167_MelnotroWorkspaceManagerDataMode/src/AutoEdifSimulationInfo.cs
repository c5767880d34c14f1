/*
 * Holds parsed simulation info as three lists: logic values, comments and user data. It exports
 * them beneath one tree node, with one group per list in that order.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifSimulationInfo : EDIFObject
    {
        public List<AutoEdifLogicValue> List_LogicValues { get; set; }
        public List<AutoEdifComment> List_Comments { get; set; }
        public List<AutoEdifUserData> List_UserDataItems { get; set; }

        /// <summary>
        /// Each list starts empty, so an info block with no entries still hands three non-null
        /// lists to Export_ListToTreeView.
        /// </summary>
        public AutoEdifSimulationInfo(EDIFAutoParser parser) : base(parser)
        {
            List_LogicValues = new List<AutoEdifLogicValue>();
            List_Comments = new List<AutoEdifComment>();
            List_UserDataItems = new List<AutoEdifUserData>();
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)){
                forcedCaption = "SimulationInfo";
            }

            // The new node is the parent of all three groups. It is returned so a caller can
            // attach further children to it.
            ITreeNode node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            
            Export_ListToTreeView(List_LogicValues, treeView, node, ImageIndex(), "LogicValues");
            Export_ListToTreeView(List_Comments, treeView, node, ImageIndex(), "Comments");
            Export_ListToTreeView(List_UserDataItems, treeView, node, ImageIndex(), "UserDataItems");

            return node;
        }
    }
}
