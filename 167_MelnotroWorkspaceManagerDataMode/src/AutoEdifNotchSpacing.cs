/*
 * Holds a spacing rule made of an optional name, figure group, range and single value set, plus
 * comments and user data, and exports every part that is present as one tree-view branch.
 */
using Rt_TreeListAdapter;
using System;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifNotchSpacing : EDIFObject
    {
        public AutoEdifNameDef FRuleName { get; set; }
        public AutoEdifFigureGroupObject FFigureGroupObject { get; set; }
        public AutoEdifRange FRange { get; set; }
        public AutoEdifSingleValueSet FSingleValueSet { get; set; }
        public List<AutoEdifComment> List_Comments { get; set; }
        public List<AutoEdifUserData> List_UserDataItems { get; set; }

        public AutoEdifNotchSpacing(EDIFAutoParser parser) : base(parser)
        {
            // The list properties start empty. The four single-object properties keep their null
            // default until set.
            List_Comments = new List<AutoEdifComment>();
            List_UserDataItems = new List<AutoEdifUserData>();
        }


        // *****************************************************************************

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            // Passing null or an empty string gives the default caption. Any other caption
            // replaces it, as the other classes here do with captions such as "Range".
            if (string.IsNullOrEmpty(forcedCaption)) { forcedCaption = "NotchSpacing"; }

            ITreeNode internalTreeNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // Children are exported in a fixed order: the four optional objects first, then the
            // two lists. A null object adds no node at all.
            if (FRuleName != null) { FRuleName.Export_ToTreeView(treeView, internalTreeNode, "RuleName"); }
            if (FFigureGroupObject != null) { FFigureGroupObject.Export_ToTreeView(treeView, internalTreeNode, "FigureGroupObject"); }
            if (FRange != null) { FRange.Export_ToTreeView(treeView, internalTreeNode, "Range"); }
            if (FSingleValueSet != null) { FSingleValueSet.Export_ToTreeView(treeView, internalTreeNode, "SingleValueSet"); }
            Export_ListToTreeView<AutoEdifComment>(List_Comments, treeView, internalTreeNode, ImageIndex(), "Comments");
            Export_ListToTreeView<AutoEdifUserData>(List_UserDataItems, treeView, internalTreeNode, ImageIndex(), "UserDataItems");

            return internalTreeNode;
        }
    }
}
