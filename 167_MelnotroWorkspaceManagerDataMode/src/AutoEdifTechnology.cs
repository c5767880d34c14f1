/*
 * Holds a parsed technology block: an optional number definition plus lists of figure groups,
 * fabricates, simulation infos, physical design rules, comments and user data. Export_ToTreeView
 * adds one node, then the number definition when set, then one group per list in that order, and
 * returns the node.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifTechnology : EDIFObject
    {
        /// <summary>
        /// The constructor does not create this, so it stays null until assigned and is skipped on
        /// export while null.
        /// </summary>
        public AutoEdifNumberDefinition FNumberDefinition { get; set; }
        public List<AutoEdifFigureGroup> List_FigureGroups { get; set; }
        public List<AutoEdifFabricate> List_Fabricates { get; set; }
        /// <summary>
        /// Each entry is an AutoEdifSimulationInfo, which itself carries lists of logic values,
        /// comments and user data.
        /// </summary>
        public List<AutoEdifSimulationInfo> List_SimulationInfos { get; set; }
        public List<AutoEdifPhysicalDesignRule> List_PhysicalDesignRules { get; set; }
        public List<AutoEdifComment> List_Comments { get; set; }
        public List<AutoEdifUserData> List_UserDataItems { get; set; }

        public AutoEdifTechnology(EDIFAutoParser parser) : base(parser)
        {
            // Six lists are created here, one for each list property, so none of them is null when
            // exported.
            List_FigureGroups = new List<AutoEdifFigureGroup>();
            List_Fabricates = new List<AutoEdifFabricate>();
            List_SimulationInfos = new List<AutoEdifSimulationInfo>();
            List_PhysicalDesignRules = new List<AutoEdifPhysicalDesignRule>();
            List_Comments = new List<AutoEdifComment>();
            List_UserDataItems = new List<AutoEdifUserData>();
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)){
                forcedCaption = "Technology";
            }

            ITreeNode node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            
            // The number definition comes before every group, so it is the first child when
            // present.
            FNumberDefinition?.Export_ToTreeView(treeView, node, "NumberDefinition");

            Export_ListToTreeView(List_FigureGroups, treeView, node, ImageIndex(), "FigureGroups");
            Export_ListToTreeView(List_Fabricates, treeView, node, ImageIndex(), "Fabricates");
            Export_ListToTreeView(List_SimulationInfos, treeView, node, ImageIndex(), "SimulationInfos");
            Export_ListToTreeView(List_PhysicalDesignRules, treeView, node, ImageIndex(), "PhysicalDesignRules");
            Export_ListToTreeView(List_Comments, treeView, node, ImageIndex(), "Comments");
            Export_ListToTreeView(List_UserDataItems, treeView, node, ImageIndex(), "UserDataItems");

            return node;
        }
    }
}
