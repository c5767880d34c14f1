/*
 * Gathers fourteen lists of child objects under one parsed node and shows them in a tree view. The
 * constructor creates all fourteen lists empty, so code that fills them and Export_ToTreeView can
 * add to them or walk them without null checks. Export adds this object's node under the given
 * parent. It then hands each list to Export_ListToTreeView in declaration order, with this node as
 * the parent and a fixed caption.
 */
using System.Collections.Generic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifPhysicalDesignRule : EDIFObject
    {
        public List<AutoEdifFigureWidth> List_FigureWidths { set; get; }
        public List<AutoEdifFigureArea> List_FigureAreas { set; get; }
        public List<AutoEdifRectangleSize> List_RectangleSizes { set; get; }
        public List<AutoEdifFigurePerimeter> List_FigurePerimeters { set; get; }
        public List<AutoEdifOverlapDistance> List_OverlapDistances { set; get; }
        public List<AutoEdifOverhangDistance> List_OverhangDistances { set; get; }
        public List<AutoEdifEnclosureDistance> List_EnclosureDistances { set; get; }
        public List<AutoEdifInterFigureGroupSpacing> List_InterFigureGroupSpacings { set; get; }
        public List<AutoEdifIntraFigureGroupSpacing> List_IntraFigureGroupSpacings { set; get; }
        public List<AutoEdifNotchSpacing> List_NotchSpacings { set; get; }
        public List<AutoEdifNotAllowed> List_NotAlloweds { set; get; }
        public List<AutoEdifFigureGroup> List_FigureGroups { set; get; }
        public List<AutoEdifComment> List_Comments { set; get; }
        public List<AutoEdifUserData> List_UserDataItems { set; get; }
        /// <summary>
        /// Every list property gets a fresh empty list here, and the class has no single-valued
        /// children, so nothing starts out null.
        /// </summary>
        public AutoEdifPhysicalDesignRule(EDIFAutoParser parser) : base(parser)
        {
            List_FigureWidths = new List<AutoEdifFigureWidth>();
            List_FigureAreas = new List<AutoEdifFigureArea>();
            List_RectangleSizes = new List<AutoEdifRectangleSize>();
            List_FigurePerimeters = new List<AutoEdifFigurePerimeter>();
            List_OverlapDistances = new List<AutoEdifOverlapDistance>();
            List_OverhangDistances = new List<AutoEdifOverhangDistance>();
            List_EnclosureDistances = new List<AutoEdifEnclosureDistance>();
            List_InterFigureGroupSpacings = new List<AutoEdifInterFigureGroupSpacing>();
            List_IntraFigureGroupSpacings = new List<AutoEdifIntraFigureGroupSpacing>();
            List_NotchSpacings = new List<AutoEdifNotchSpacing>();
            List_NotAlloweds = new List<AutoEdifNotAllowed>();
            List_FigureGroups = new List<AutoEdifFigureGroup>();
            List_Comments = new List<AutoEdifComment>();
            List_UserDataItems = new List<AutoEdifUserData>();
        }

        /// <summary>
        /// Returns the node it created, so a caller can attach further children beneath it.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            // A null or empty caption falls back to the type's default label. A parent that
            // exports this object as a named child passes its own caption instead.
            if (string.IsNullOrEmpty(forcedCaption)) forcedCaption = "PhysicalDesignRule";

            // The node must exist before the lists are exported, because each list call takes it
            // as the parent.
            ITreeNode thisNode = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
            // Each list call passes this object's own ImageIndex(), not that of the list's items,
            // together with a caption naming the list. An empty list is still handed over, and
            // what happens then is up to Export_ListToTreeView.
            Export_ListToTreeView(List_FigureWidths, treeView, thisNode, ImageIndex(), "FigureWidths");
            Export_ListToTreeView(List_FigureAreas, treeView, thisNode, ImageIndex(), "FigureAreas");
            Export_ListToTreeView(List_RectangleSizes, treeView, thisNode, ImageIndex(), "RectangleSizes");
            Export_ListToTreeView(List_FigurePerimeters, treeView, thisNode, ImageIndex(), "FigurePerimeters");
            Export_ListToTreeView(List_OverlapDistances, treeView, thisNode, ImageIndex(), "OverlapDistances");
            Export_ListToTreeView(List_OverhangDistances, treeView, thisNode, ImageIndex(), "OverhangDistances");
            Export_ListToTreeView(List_EnclosureDistances, treeView, thisNode, ImageIndex(), "EnclosureDistances");
            Export_ListToTreeView(List_InterFigureGroupSpacings, treeView, thisNode, ImageIndex(), "InterFigureGroupSpacings");
            Export_ListToTreeView(List_IntraFigureGroupSpacings, treeView, thisNode, ImageIndex(), "IntraFigureGroupSpacings");
            Export_ListToTreeView(List_NotchSpacings, treeView, thisNode, ImageIndex(), "NotchSpacings");
            Export_ListToTreeView(List_NotAlloweds, treeView, thisNode, ImageIndex(), "NotAlloweds");
            Export_ListToTreeView(List_FigureGroups, treeView, thisNode, ImageIndex(), "FigureGroups");
            // Comments and user data are exported last, after all the rule and figure-group lists.
            Export_ListToTreeView(List_Comments, treeView, thisNode, ImageIndex(), "Comments");
            Export_ListToTreeView(List_UserDataItems, treeView, thisNode, ImageIndex(), "UserDataItems");

            return thisNode;
        }
    }
}
