using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Same shape as AutoEdifLoadDelay_Time. Changes to one are not picked up by the other.
    /// </summary>
    internal class AutoEdifLoadDelay_AcLoad : EDIFObject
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
        /// Independent of FMiNoMaxValue. Both, one or neither may be set, and each is exported on
        /// its own.
        /// </summary>
        public AutoEdifMiNoMaxDisplay? FMiNoMaxDisplay { get; set; } = null;

        #endregion

        public AutoEdifLoadDelay_AcLoad(EDIFAutoParser parser) : base(parser) { }

        /// <summary>
        /// The value child is exported before the display child.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode? treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))
            {
                forcedCaption = "LoadDelay_AcLoad";
            }

            ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            FMiNoMaxValue?.Export_ToTreeView(treeView, childNode, "MiNoMaxValue");
            FMiNoMaxDisplay?.Export_ToTreeView(treeView, childNode, "MiNoMaxDisplay");

            return childNode;
        }
    } // class AutoEdifLoadDelay_AcLoad
} // namespace Melnotro.WorkspaceManager.DataModel
