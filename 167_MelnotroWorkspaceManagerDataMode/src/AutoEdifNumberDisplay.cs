/*
 * Pairs an optional scaled integer with a list of display entries and exports both as a small
 * tree-view branch.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifNumberDisplay : EDIFObject
    {
        public AutoEdifScaledInteger FScaledInteger { get; set; }
        public List<AutoEdifDisplay> List_Displays { get; set; }

        public AutoEdifNumberDisplay(EDIFAutoParser parser) : base(parser)
        {
            // Only the display list is created here. The scaled integer stays null until assigned.
            List_Displays = new List<AutoEdifDisplay>();
        }


        // *****************************************************************************

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            // An empty caption falls back to the default just as null does.
            if (string.IsNullOrEmpty(forcedCaption)) { forcedCaption = "NumberDisplay"; }

            ITreeNode internalTreeNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // A missing scaled integer adds no child, while the displays list is exported either
            // way.
            if (FScaledInteger != null) { FScaledInteger.Export_ToTreeView(treeView, internalTreeNode, "ScaledInteger"); }
            Export_ListToTreeView<AutoEdifDisplay>(List_Displays, treeView, internalTreeNode, ImageIndex(), "Displays");

            return internalTreeNode;
        }

    }
}
