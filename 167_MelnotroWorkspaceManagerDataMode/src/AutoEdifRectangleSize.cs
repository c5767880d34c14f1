/*
 * Holds one RectangleSize element: a rule name, a figure-group object, a range vector, a multiple
 * value set, plus comments and user data. Export_ToTreeView shows the non-null single members
 * first and then the two lists, all under one node.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.DataModel
{
    class AutoEdifRectangleSize : EDIFObject
    {
        public AutoEdifNameDef FRuleName { get; set; }
        /// <summary>
        /// The constructor never sets the four single-valued members, so they stay null until
        /// assigned, and each null one is skipped at export.
        /// </summary>
        public AutoEdifFigureGroupObject FFigureGroupObject { get; set; }
        /// <summary>
        /// Nothing here stops both FRangeVector and FMultipleValueSet from being set, and export
        /// then shows both.
        /// </summary>
        public AutoEdifRangeVector FRangeVector { get; set; }
        public AutoEdifMultipleValueSet FMultipleValueSet { get; set; }

        public List <AutoEdifComment> List_Comments { get; set; }
        public List <AutoEdifUserData> List_UserDataItems { get; set; }


        // Constructors ----------------------------------------
        public AutoEdifRectangleSize(EDIFAutoParser parser) : base(parser)
        {
            // Only the two lists are created up front.
            List_Comments = new List <AutoEdifComment>();
            List_UserDataItems = new List <AutoEdifUserData>();
        }


        // Methods ------------------------------------------
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))  forcedCaption = "RectangleSize";

            ITreeNode thisNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            if (FRuleName != null)
                FRuleName.Export_ToTreeView(treeView, thisNode, "RuleName");
            if (FFigureGroupObject != null)
                FFigureGroupObject.Export_ToTreeView(treeView, thisNode, "FigureGroupObject");
            if (FRangeVector != null)
                FRangeVector.Export_ToTreeView(treeView, thisNode, "RangeVector");
            if (FMultipleValueSet != null)
                FMultipleValueSet.Export_ToTreeView(treeView, thisNode, "MultipleValueSet");

            // Lists come after all single children.
            Export_ListToTreeView <AutoEdifComment>(List_Comments, treeView, thisNode, ImageIndex(), "Comments");
            Export_ListToTreeView <AutoEdifUserData>(List_UserDataItems, treeView, thisNode, ImageIndex(), "UserDataItems");

            return thisNode;
        }

    }
}
