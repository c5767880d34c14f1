/*
 * Holds a FigureGroupObject construct and exports it as a tree node. Its parts are an optional
 * group name reference, an optional figure group reference and five optional figure-operation
 * parts. Export_ToTreeView adds a node under the caller's node and lets each assigned part add its
 * own child under it; null parts are skipped. AutoEdifFigurePerimeter and AutoEdifFigureWidth each
 * hold one of these.
 */
using Rt_TreeListAdapter;
using Melnotro.WorkspaceManager.Core.Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary> FigureGroupObject construct is the only one that can actually appear within the InlineFigureData body. </summary>
    internal class AutoEdifFigureGroupObject : EDIFObject
    {
        /// <summary>
        /// No state beyond the base; all seven parts start null as reference-type auto-properties.
        /// </summary>
        public AutoEdifFigureGroupObject(EDIFAutoParser parser)
            : base(parser) { }

        #region Properties
        public AutoEdifNameRef FGroupName { get; set; }
        /// <summary>
        /// Exported through AutoEdifFigureGroupRef.Export_ToTreeView, which nests the referenced
        /// name and a library-reference group beneath it.
        /// </summary>
        public AutoEdifFigureGroupRef FFigureGroupRef { get; set; }
        public AutoEdifIntersection FIntersection { get; set; }
        public AutoEdifUnion FUnion { get; set; }
        public AutoEdifDifference FDifference { get; set; }
        public AutoEdifInverse FInverse { get; set; }
        public AutoEdifOversize FOversize { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// A null or empty caption becomes "FigureGroupObject"; parts are then added under the new
        /// node in declaration order.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))
                forcedCaption = "FigureGroupObject";

            ITreeNode newNode = EDIFObject.AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            FGroupName?.Export_ToTreeView(treeView, newNode, "GroupName");
            FFigureGroupRef?.Export_ToTreeView(treeView, newNode, "FigureGroupRef");
            FIntersection?.Export_ToTreeView(treeView, newNode, "Intersection");
            FUnion?.Export_ToTreeView(treeView, newNode, "Union");
            FDifference?.Export_ToTreeView(treeView, newNode, "Difference");
            FInverse?.Export_ToTreeView(treeView, newNode, "Inverse");
            FOversize?.Export_ToTreeView(treeView, newNode, "Oversize");
            // Returned so a parent such as FigurePerimeter can keep it as the root of this
            // subtree.
            return newNode;
        }
        #endregion
    }
}
