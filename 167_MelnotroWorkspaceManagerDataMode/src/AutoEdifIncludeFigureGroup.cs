/*
 * Holds an IncludeFigureGroup construct, a figure group reference and a figure operation, which
 * AutoEdifFigureGroup keeps in its List_IncludeFigureGroups. The export nests whichever of the two
 * are set under one node.
 */
using Rt_TreeListAdapter;
using Melnotro.WorkspaceManager.Core.Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary> Defines the IncludeFigureGroup construct. </summary>
    internal class AutoEdifIncludeFigureGroup : EDIFObject
    {
        public AutoEdifIncludeFigureGroup(EDIFAutoParser parser)
            : base(parser) { }

        #region Properties
        /// <summary>
        /// Exported via AutoEdifFigureGroupRef, which adds the name and a library-reference group.
        /// </summary>
        public AutoEdifFigureGroupRef FFigureGroupRef { get; set; }
        /// <summary>
        /// Exported via AutoEdifFigureOp, which adds each of its non-null operation parts.
        /// </summary>
        public AutoEdifFigureOp FFigureOp { get; set; }

        #endregion

        #region Public Methods
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))
                forcedCaption = "IncludeFigureGroup";
            // Built with the caller's caption, or "IncludeFigureGroup" when that is null or empty.
            ITreeNode newNode = EDIFObject.AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            FFigureGroupRef?.Export_ToTreeView(treeView, newNode, "FigureGroupRef");
            FFigureOp?.Export_ToTreeView(treeView, newNode, "FigureOp");
            return newNode;
        }
        #endregion
    }
}
