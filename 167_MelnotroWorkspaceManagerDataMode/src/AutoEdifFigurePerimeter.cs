/*
 * Holds a FigurePerimeter construct: an optional rule name, a FigureGroupObject, a Range, a
 * SingleValueSet, and lists of comments and user data. Export_ToTreeView builds a node under the
 * caller's node, adds each assigned single part, then adds the two list groups.
 * AutoEdifFigureWidth has the same members and export and differs only in its default caption.
 */
using Rt_TreeListAdapter;
using System;
using System.Collections.Generic;
using Melnotro.WorkspaceManager.Core.Interfaces;
namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary> Define common attributes for <i>FigurePerimeter</i> and <i>PointValue</i>. </summary>
    internal class AutoEdifFigurePerimeter : EDIFObject
    {
        public AutoEdifFigurePerimeter(EDIFAutoParser parser)
            : base(parser)
        {
            // Both lists start empty because the export passes them without a null check.
            List_Comments = new List<AutoEdifComment>();
            List_UserDataItems = new List<AutoEdifUserData>();
        }

        #region Properties
        public AutoEdifNameDef FRuleName { get; set; }
        /// <summary>
        /// Exported via AutoEdifFigureGroupObject.Export_ToTreeView, which nests its own name,
        /// reference and operation parts under this child.
        /// </summary>
        public AutoEdifFigureGroupObject FFigureGroupObject { get; set; }
        /// <summary>
        /// If both FRange and FSingleValueSet are set, both are exported; this class does not
        /// choose between them.
        /// </summary>
        public AutoEdifRange FRange { get; set; }
        public AutoEdifSingleValueSet FSingleValueSet { get; set; }
        public List<AutoEdifComment> List_Comments { get; set; }
        public List<AutoEdifUserData> List_UserDataItems { get; set; }
        #endregion

        #region Public Methods
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            // A null or empty caption becomes "FigurePerimeter".
            if (string.IsNullOrEmpty(forcedCaption))
                forcedCaption = "FigurePerimeter";
            ITreeNode newNode = EDIFObject.AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            FRuleName?.Export_ToTreeView(treeView, newNode, "RuleName");
            FFigureGroupObject?.Export_ToTreeView(treeView, newNode, "FigureGroupObject");
            FRange?.Export_ToTreeView(treeView, newNode, "Range");
            FSingleValueSet?.Export_ToTreeView(treeView, newNode, "SingleValueSet");
            // Lists are exported after all single parts, with this object's ImageIndex().
            EDIFObject.Export_ListToTreeView(List_Comments, treeView, newNode, ImageIndex(), "Comments");
            EDIFObject.Export_ListToTreeView(List_UserDataItems, treeView, newNode, ImageIndex(), "UserDataItems");
            return newNode;
        }
        #endregion
    }
}
