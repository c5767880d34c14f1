/*
 * Holds a FigureWidth construct: an optional rule name, a FigureGroupObject, a Range, a
 * SingleValueSet, and lists of comments and user data. It mirrors AutoEdifFigurePerimeter member
 * for member. Export_ToTreeView builds a node under the caller's node, attaches each assigned
 * single part, and then adds the two list groups in a fixed order.
 */
using Rt_TreeListAdapter;
using System;
using System.Collections.Generic;
using Melnotro.WorkspaceManager.Core.Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary> Define common attributes for <i>FigureWidth</i> and <i>PointValue</i>. </summary>
    internal class AutoEdifFigureWidth : EDIFObject
    {
        #region Construction and destruction

        public AutoEdifFigureWidth(EDIFAutoParser parser)
            : base(parser)
        {
            // Both lists are created here so the export, which does not null-check them, always
            // has a list to pass on.
            List_Comments = new List<AutoEdifComment>();
            List_UserDataItems = new List<AutoEdifUserData>();
        }
        #endregion

        #region Properties
        public AutoEdifNameDef FRuleName { get; set; }
        /// <summary>
        /// Nests a full AutoEdifFigureGroupObject subtree under this node when assigned.
        /// </summary>
        public AutoEdifFigureGroupObject FFigureGroupObject { get; set; }
        /// <summary>
        /// FRange and FSingleValueSet are separate properties; when both are set, both are
        /// exported.
        /// </summary>
        public AutoEdifRange FRange { get; set; }
        public AutoEdifSingleValueSet FSingleValueSet { get; set; }
        public List<AutoEdifComment> List_Comments { get; set; }
        public List<AutoEdifUserData> List_UserDataItems { get; set; }
        #endregion

        #region Public Methods
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            // A null or empty caption becomes "FigureWidth"; any other caption is used as given.
            if (string.IsNullOrEmpty(forcedCaption))
                forcedCaption = "FigureWidth";
            ITreeNode newNode = EDIFObject.AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            // Each single part is exported only when non-null, under the fixed caption shown.
            FRuleName?.Export_ToTreeView(treeView, newNode, "RuleName");
            FFigureGroupObject?.Export_ToTreeView(treeView, newNode, "FigureGroupObject");
            FRange?.Export_ToTreeView(treeView, newNode, "Range");
            FSingleValueSet?.Export_ToTreeView(treeView, newNode, "SingleValueSet");
            EDIFObject.Export_ListToTreeView(List_Comments, treeView, newNode, ImageIndex(), "Comments");
            EDIFObject.Export_ListToTreeView(List_UserDataItems, treeView, newNode, ImageIndex(), "UserDataItems");
            // Returns the root of this subtree to the caller.
            return newNode;
        }
        #endregion
    }
}
