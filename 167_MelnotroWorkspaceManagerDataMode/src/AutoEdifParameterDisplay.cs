/*
 * Pairs an optional name reference with member with a list of display entries, and exports them as
 * a tree-view branch.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifParameterDisplay : EDIFObject
    {
        public AutoEdifNameRefWithMember FNameRefWithMember { get; set; }
        public List<AutoEdifDisplay> List_Displays { get; set; }

        public AutoEdifParameterDisplay(EDIFAutoParser parser) : base(parser)
        {
            // The display list starts empty. The name reference stays null until assigned.
            List_Displays = new List<AutoEdifDisplay>();
        }


        // *****************************************************************************

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)) { forcedCaption = "ParameterDisplay"; }

            ITreeNode internalTreeNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // The name reference is exported only when set, and always before the displays group,
            // whose export call runs whether or not the list has items.
            if (FNameRefWithMember != null) { FNameRefWithMember.Export_ToTreeView(treeView, internalTreeNode, "NameRefWithMember"); }
            Export_ListToTreeView<AutoEdifDisplay>(List_Displays, treeView, internalTreeNode, ImageIndex(), "Displays");

            return internalTreeNode;
        }

    }
}
