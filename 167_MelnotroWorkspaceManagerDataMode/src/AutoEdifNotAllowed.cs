/*
 * Holds an optional rule name, an optional figure group and lists of comments and user data, and
 * exports them as a tree-view branch whose child captions name each part.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifNotAllowed : EDIFObject
    {
        public AutoEdifNameDef FRuleName { get; set; }
        public AutoEdifFigureGroupObject FFigureGroupObject { get; set; }
        public List<AutoEdifComment> List_Comments { get; set; }
        public List<AutoEdifUserData> List_UserDataItems { get; set; }

        public AutoEdifNotAllowed(EDIFAutoParser parser) : base(parser)
        {
            // Only the two lists are created here. The rule name and figure group stay null until
            // assigned, and export treats null as absent.
            List_Comments = new List<AutoEdifComment>();
            List_UserDataItems = new List<AutoEdifUserData>();
        }


        // *****************************************************************************

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)) { forcedCaption = "NotAllowed"; }

            ITreeNode internalTreeNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // Each optional child is exported under the new node with a fixed caption and skipped
            // when null, so a partly filled object still exports.
            if (FRuleName != null) { FRuleName.Export_ToTreeView(treeView, internalTreeNode, "RuleName"); }
            if (FFigureGroupObject != null) { FFigureGroupObject.Export_ToTreeView(treeView, internalTreeNode, "FigureGroupObject"); }
            Export_ListToTreeView<AutoEdifComment>(List_Comments, treeView, internalTreeNode, ImageIndex(), "Comments");
            Export_ListToTreeView<AutoEdifUserData>(List_UserDataItems, treeView, internalTreeNode, ImageIndex(), "UserDataItems");

            return internalTreeNode;
        }

    }
}
