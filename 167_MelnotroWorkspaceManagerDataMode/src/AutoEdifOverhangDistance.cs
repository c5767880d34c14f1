/*
 * Holds an optional rule name, two figure group objects, a range and a single value set, plus
 * comments and user data, and exports every part that is present as one tree-view branch.
 */
using Rt_TreeListAdapter;
using System;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifOverhangDistance : EDIFObject
    {
        public AutoEdifNameDef FRuleName { get; set; }
        public AutoEdifFigureGroupObject FFigure1 { get; set; }
        public AutoEdifFigureGroupObject FFigure2 { get; set; }
        public AutoEdifRange FRange { get; set; }
        public AutoEdifSingleValueSet FSingleValueSet { get; set; }
        public List<AutoEdifComment> List_Comments { get; set; }
        public List<AutoEdifUserData> List_UserDataItems { get; set; }

        public AutoEdifOverhangDistance(EDIFAutoParser parser) : base(parser)
        {
            // Only the lists are created here. The five single-object properties start null.
            List_Comments = new List<AutoEdifComment>();
            List_UserDataItems = new List<AutoEdifUserData>();
        }


        // *****************************************************************************

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)) { forcedCaption = "OverhangDistance"; }

            ITreeNode internalTreeNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            if (FRuleName != null) { FRuleName.Export_ToTreeView(treeView, internalTreeNode, "RuleName"); }
            // The two figure groups share a type and are told apart only by the captions "Figure1"
            // and "Figure2", so swapping the properties swaps their labels in the tree.
            if (FFigure1 != null) { FFigure1.Export_ToTreeView(treeView, internalTreeNode, "Figure1"); }
            if (FFigure2 != null) { FFigure2.Export_ToTreeView(treeView, internalTreeNode, "Figure2"); }
            // The range and the single value set are exported independently, so both, one or
            // neither may appear. The two lists follow last.
            if (FRange != null) { FRange.Export_ToTreeView(treeView, internalTreeNode, "Range"); }
            if (FSingleValueSet != null) { FSingleValueSet.Export_ToTreeView(treeView, internalTreeNode, "SingleValueSet"); }
            Export_ListToTreeView<AutoEdifComment>(List_Comments, treeView, internalTreeNode, ImageIndex(), "Comments");
            Export_ListToTreeView<AutoEdifUserData>(List_UserDataItems, treeView, internalTreeNode, ImageIndex(), "UserDataItems");

            return internalTreeNode;
        }
    }
}
