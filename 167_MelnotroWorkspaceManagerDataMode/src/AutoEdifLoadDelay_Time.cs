using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Same shape as AutoEdifLoadDelay_AcLoad, kept as its own type so the tree shows which part of
    /// the load delay it came from.
    /// </summary>
    internal class AutoEdifLoadDelay_Time : EDIFObject
    {
        #region Properties

        /// <summary>
        /// <c>(min_max_value &lt;value&gt;) or (minimum_value &lt;value&gt;) or (maximum_value &lt;value&gt;)</c>
        /// <p>
        /// <b>EDIF 2 0 0 Semantics</b>
        /// </p>
        /// <p>
        /// Minimum and maximum values are used to specify values which are expected to be found at some point in the design cycle.
        /// </p>
        /// </summary>
        public AutoEdifMiNoMaxValue? FMiNoMaxValue { get; set; } = null;

        /// <summary>
        /// Independent of FMiNoMaxValue. A null here only leaves out its child node.
        /// </summary>
        public AutoEdifMiNoMaxDisplay? FMiNoMaxDisplay { get; set; } = null;

        #endregion

        public AutoEdifLoadDelay_Time(EDIFAutoParser parser) : base(parser) { }

        /// <summary>
        /// The value child is exported before the display child.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode? treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))
            {
                forcedCaption = "LoadDelay_Time";
            }

            ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            FMiNoMaxValue?.Export_ToTreeView(treeView, childNode, "MiNoMaxValue");
            FMiNoMaxDisplay?.Export_ToTreeView(treeView, childNode, "MiNoMaxDisplay");

            return childNode;
        }
    } // class AutoEdifLoadDelay_Time
} // namespace Melnotro.WorkspaceManager.DataModel
