/*
 * Holds scale definitions, comments and an optional grid map, and exports them as one tree-view
 * branch, with the grid map shown before the two lists.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifNumberDefinition : EDIFObject
    {
        public List<AutoEdifScale> List_ScaleDefinitions { get; set; }
        public List<AutoEdifComment> List_Comments { get; set; }
        public AutoEdifGridMap FGridMap { get; set; }

        public AutoEdifNumberDefinition(EDIFAutoParser parser) : base(parser)
        {
            List_ScaleDefinitions = new List<AutoEdifScale>();
            List_Comments = new List<AutoEdifComment>();
            // Setting the grid map to null matches the default of a reference property. It marks
            // the grid map as absent until one is assigned.
            FGridMap = null;
        }


        // *****************************************************************************

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)) { forcedCaption = "NumberDefinition"; }

            ITreeNode internalTreeNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // The grid map is exported before the lists, even though it is declared last, and it
            // is skipped entirely when null.
            if (FGridMap != null) { FGridMap.Export_ToTreeView(treeView, internalTreeNode, "GridMap"); }
            Export_ListToTreeView<AutoEdifScale>(List_ScaleDefinitions, treeView, internalTreeNode, ImageIndex(), "ScaleDefinitions");
            Export_ListToTreeView<AutoEdifComment>(List_Comments, treeView, internalTreeNode, ImageIndex(), "Comments");

            return internalTreeNode;
        }

    }
}
