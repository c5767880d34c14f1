/*
 * Holds a string value with a list of displays and exports it as a node with a value leaf followed
 * by a Displays group.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifStringDisplay : EDIFObject
    {
        public string FValue { get; set; }

        public List<AutoEdifDisplay> List_Displays { get; set; }

        public AutoEdifStringDisplay(EDIFAutoParser parser) : base(parser)
        {
            List_Displays = new List<AutoEdifDisplay>();
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)){
                forcedCaption = "StringDisplay";
            }

            ITreeNode node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            
            // The value leaf comes before the group. For an FValue of "A1" the caption is
            // "Value-A1", and for null it is "Value-".
            AddTreeNode(treeView, node, "Value-" + FValue, 0, this);

            Export_ListToTreeView(List_Displays, treeView, node, ImageIndex(), "Displays");

            return node;
        }
    }
}
