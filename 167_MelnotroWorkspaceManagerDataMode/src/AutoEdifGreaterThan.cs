/*
 * Holds a GreaterThan construct made of one scaled integer. It exports as a node with that integer
 * nested under it, captioned "ScaledInteger".
 */
using Rt_TreeListAdapter;
using System;
using Melnotro.WorkspaceManager.Core.Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Defines the GreaterThan construct, which holds a scaled integer bound within a Range construct.
    /// </summary>
    internal class AutoEdifGreaterThan : EDIFObject
    {
        public AutoEdifGreaterThan(EDIFAutoParser parser)
            : base(parser) { }

        #region Properties
        /// <summary>
        /// Null until assigned; the export then produces a node with no children.
        /// </summary>
        public AutoEdifScaledInteger FScaledInteger { get; set; }
        #endregion

        #region Public Methods

        /// <summary>
        /// A null or empty caption becomes "GreaterThan"; otherwise the caller's caption is used,
        /// and the new node is returned.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))
                forcedCaption = "GreaterThan";
            ITreeNode newNode = EDIFObject.AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            FScaledInteger?.Export_ToTreeView(treeView, newNode, "ScaledInteger");
            return newNode;
        }
        #endregion
    }
}
