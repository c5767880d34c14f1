/*
 * Holds a FigureGroupOverride construct. It has the same style parts as AutoEdifFigureGroup, but
 * is keyed by a name reference instead of a name definition and has no included figure groups. The
 * constructor gives the three collections empty lists and leaves the single-valued parts null.
 * Export_ToTreeView adds one node, attaches each assigned part beneath it in a fixed order, and
 * then exports the three lists as captioned groups.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;
using Melnotro.WorkspaceManager.Core.Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary> Define a <i>FigureGroupOverride</i> EDIF construct. </summary>
    internal class AutoEdifFigureGroupOverride : EDIFObject
    {
        #region Construction and destruction

        public AutoEdifFigureGroupOverride(EDIFAutoParser parser)
            : base(parser)
        {
            // Lists are created here because the export hands them on without a null check.
            List_Comments = new List<AutoEdifComment>();
            List_Properties = new List<AutoEdifProperty>();
            List_UserDatas = new List<AutoEdifUserData>();
            // These parts stay null until assigned, and the export's ?. calls then add no node for
            // them.
            FCornerType = null;
            FEndType = null;
            FPathWidth = null;
            FBorderWidth = null;
            FColor = null;
            FFillPattern = null;
            FBorderPattern = null;
            FTextHeight = null;
            FVisible = null;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Not set in the constructor, but as an auto-property it still starts null, so the export
        /// skips it until it is assigned.
        /// </summary>
        public AutoEdifNameRef FGroupName { get; set; }
        public List<AutoEdifComment> List_Comments { get; set; }
        public List<AutoEdifProperty> List_Properties { get; set; }
        public List<AutoEdifUserData> List_UserDatas { get; set; }
        public AutoEdifCornerType FCornerType { get; set; }
        public AutoEdifEndType FEndType { get; set; }
        public AutoEdifPathWidth FPathWidth { get; set; }
        public AutoEdifBorderWidth FBorderWidth { get; set; }
        public AutoEdifColor FColor { get; set; }
        public AutoEdifFillPattern FFillPattern { get; set; }
        public AutoEdifBorderPattern FBorderPattern { get; set; }
        public AutoEdifTextHeight FTextHeight { get; set; }
        public AutoEdifVisible FVisible { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Builds the override's subtree under treeNode and returns its root node.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            // For example, a call with caption "" produces a node titled "FigureGroupOverride".
            if (string.IsNullOrEmpty(forcedCaption))
                forcedCaption = "FigureGroupOverride";

            ITreeNode newNode = EDIFObject.AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // Same order and captions as AutoEdifFigureGroup apart from the missing
            // IncludeFigureGroups group.
            FGroupName?.Export_ToTreeView(treeView, newNode, "GroupName");
            FCornerType?.Export_ToTreeView(treeView, newNode, "CornerType");
            FEndType?.Export_ToTreeView(treeView, newNode, "EndType");
            FPathWidth?.Export_ToTreeView(treeView, newNode, "PathWidth");
            FBorderWidth?.Export_ToTreeView(treeView, newNode, "BorderWidth");
            FColor?.Export_ToTreeView(treeView, newNode, "Color");
            FFillPattern?.Export_ToTreeView(treeView, newNode, "FillPattern");
            FBorderPattern?.Export_ToTreeView(treeView, newNode, "BorderPattern");
            FTextHeight?.Export_ToTreeView(treeView, newNode, "TextHeight");
            FVisible?.Export_ToTreeView(treeView, newNode, "Visible");

            // The three list groups always follow the single-valued parts.
            EDIFObject.Export_ListToTreeView(List_Comments, treeView, newNode, ImageIndex(), "Comments");
            EDIFObject.Export_ListToTreeView(List_Properties, treeView, newNode, ImageIndex(), "Properties");
            EDIFObject.Export_ListToTreeView(List_UserDatas, treeView, newNode, ImageIndex(), "UserDatas");
            return newNode;
        }
        #endregion
    }
}
