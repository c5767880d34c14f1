/*
 * Holds one parsed FigureGroup construct and renders it into a tree view. The constructor passes
 * the parser to the EDIFObject base, gives the four collection properties empty lists, and leaves
 * the ten single-valued style parts null until they are assigned. Export_ToTreeView adds one node
 * for this object and has each assigned style part add its own child node under it. It then hands
 * each list to EDIFObject.Export_ListToTreeView under a group caption. Included figure groups are
 * AutoEdifIncludeFigureGroup items, which in turn export a FigureGroupRef and a FigureOp.
 */
using System.Collections.Generic;
using Rt_TreeListAdapter;
using Melnotro.WorkspaceManager.Core.Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary> Define a <i>FigureGroup</i> EDIF construct. </summary>
    internal class AutoEdifFigureGroup : EDIFObject
    {
        #region Construction and destruction
        /// <summary>
        /// The parser is only forwarded to the EDIFObject base constructor; nothing else in this
        /// class reads it.
        /// </summary>
        public AutoEdifFigureGroup(EDIFAutoParser parser)
            : base(parser)
        {
            // The lists start empty rather than null because Export_ToTreeView passes them on
            // without a null check.
            List_Comments = new List<AutoEdifComment>();
            List_Properties = new List<AutoEdifProperty>();
            List_UserDatas = new List<AutoEdifUserData>();
            List_IncludeFigureGroups = new List<AutoEdifIncludeFigureGroup>();
            // Single-valued parts start null, and the ?. calls in Export_ToTreeView skip any that
            // are still null, so an unset part produces no child node.
            FGroupName = null;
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
        public List<AutoEdifComment> List_Comments { get; set; }
        public List<AutoEdifProperty> List_Properties { get; set; }
        public List<AutoEdifUserData> List_UserDatas { get; set; }
        public List<AutoEdifIncludeFigureGroup> List_IncludeFigureGroups { get; set; }
        /// <summary>
        /// A name definition (AutoEdifNameDef), whereas FigureGroupOverride and FigureGroupRef hold
        /// an AutoEdifNameRef in their FGroupName.
        /// </summary>
        public AutoEdifNameDef FGroupName { get; set; }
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


        #region Public Functions
        /// <summary>
        /// Builds this group's node under treeNode, nests every assigned part beneath it and
        /// returns the new node to the caller.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            // A null or empty caption falls back to "FigureGroup"; a parent that passes a caption
            // such as "GroupName" keeps its own.
            if (string.IsNullOrEmpty(forcedCaption))
                forcedCaption = "FigureGroup";

            // Every child added below is attached to newNode, so this call has to come first.
            ITreeNode newNode = EDIFObject.AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // Style parts are exported in this fixed order whatever order they were assigned in,
            // and each gets a fixed caption instead of its own default.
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

            // Each list is exported with this object's ImageIndex() and a plural group caption,
            // after all single-valued parts.
            EDIFObject.Export_ListToTreeView(List_Comments, treeView, newNode, ImageIndex(), "Comments");
            EDIFObject.Export_ListToTreeView(List_Properties, treeView, newNode, ImageIndex(), "Properties");
            EDIFObject.Export_ListToTreeView(List_UserDatas, treeView, newNode, ImageIndex(), "UserDatas");
            EDIFObject.Export_ListToTreeView(List_IncludeFigureGroups, treeView, newNode, ImageIndex(), "IncludeFigureGroups");
            return newNode;
        }
        #endregion
    }
}
