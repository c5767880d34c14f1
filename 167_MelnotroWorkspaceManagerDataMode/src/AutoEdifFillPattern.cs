using Rt_TreeListAdapter;
using System;
using Melnotro.WorkspaceManager.Core.Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Defines the FillPattern construct.
    /// 
    /// FillPattern STATEMENT ::= form ident INTEGER INTEGER 
    /// 
    /// where the ident is either "pixel-x" or "pixel-y" and the INTEGERs are the same word number of pixels in the figure fill pattern.
    /// 
    /// The fill pattern is a grid of alternating 1s and 0s that represent black and white pixel values.This grid is aligned with the "FGroup" figure group edge.
    /// For example, a checkerboard pattern is:
    /// 
    /// ( form pixel-x 2 ) ( form pixel-y 2 ) 10 01 
    /// </summary>

    internal class AutoEdifFillPattern : EDIFObject
    {
        public AutoEdifFillPattern(EDIFAutoParser parser)
            : base(parser) { }

        #region Properties
        /// <summary>
        /// These are value types, so a construct that is never parsed shows 0 here rather than
        /// null.
        /// </summary>
        public Int32 FPixelX { get; set; }
        public Int32 FPixelY { get; set; }

        public AutoEdifBoolean FPattern { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// The pixel sizes become leaf nodes captioned with their values, for example "PixelX-2"
        /// and "PixelY-2" for a 2 by 2 checkerboard. They use image index 0 instead of
        /// ImageIndex().
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))
                forcedCaption = "FillPattern";
            ITreeNode newNode = EDIFObject.AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            EDIFObject.AddTreeNode(treeView, newNode, "PixelX-" + FPixelX.ToString(), 0, this);
            EDIFObject.AddTreeNode(treeView, newNode, "PixelY-" + FPixelY.ToString(), 0, this);
            FPattern?.Export_ToTreeView(treeView, newNode, "Pattern");
            return newNode;
        }
        #endregion
    }
}
