/*
 * Holds a FigureOp construct with five optional operation parts (intersection, union, difference,
 * inverse, oversize) and exports it as a tree node. AutoEdifIncludeFigureGroup holds one of these
 * alongside a FigureGroupRef.
 */
using Rt_TreeListAdapter;
using Melnotro.WorkspaceManager.Core.Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary> Define a <i>FigureOp</i> EDIF construct. </summary>
    internal class AutoEdifFigureOp : EDIFObject
    {
        public AutoEdifFigureOp(EDIFAutoParser parser)
            : base(parser) { }

        #region Properties
        /// <summary>
        /// The five parts are independent properties; nothing in this class limits how many are
        /// set, and the export shows every one that is non-null.
        /// </summary>
        public AutoEdifIntersection FIntersection { get; set; }
        public AutoEdifUnion FUnion { get; set; }
        public AutoEdifDifference FDifference { get; set; }
        public AutoEdifInverse FInverse { get; set; }
        public AutoEdifOversize FOversize { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Creates the node first, then nests each assigned operation under it and returns the
        /// node.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))
                forcedCaption = "FigureOp";


            ITreeNode newNode = EDIFObject.AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            // Fixed export order; a null operation adds no node.
            FIntersection?.Export_ToTreeView(treeView, newNode, "Intersection");
            FUnion?.Export_ToTreeView(treeView, newNode, "Union");
            FDifference?.Export_ToTreeView(treeView, newNode, "Difference");
            FInverse?.Export_ToTreeView(treeView, newNode, "Inverse");
            FOversize?.Export_ToTreeView(treeView, newNode, "Oversize");
            return newNode;
        }
        #endregion
    }
}
