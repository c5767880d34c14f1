using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// <c>(logicAssign (logicAssignTarget &lt;portRef&gt; <i>netNameRef</i> | (logicAssignSource (portRef &lt;signalNamePortRef&gt; (instanceRef &lt;instanceName&gt;)) | (logicRef &lt;cellName&gt; <i>libraryRef</i>) | <i>table</i>)) <i>delay</i> <i>loadDelay</i>)</c>
    /// <p>
    /// <b>EDIF 2 0 0 Semantics</b>
    /// </p>
    /// <p>
    /// Logic assign assigns values to the array members of the target variable from the source object.
    /// </p>
    /// </summary>
    internal class AutoEdifLogicAssign : EDIFObject
    {
        #region Properties

        /// <summary>
        /// All four parts are optional here. Nothing in this class enforces that a target and a
        /// source are both present.
        /// </summary>
        public AutoEdifLogicAssign_Target? FLogicAssign_Target { get; set; } = null;

        public AutoEdifLogicAssign_Source? FLogicAssign_Source { get; set; } = null;

        public AutoEdifDelay? FDelay { get; set; } = null;

        public AutoEdifLoadDelay? FLoadDelay { get; set; } = null;

        #endregion

        public AutoEdifLogicAssign(EDIFAutoParser parser) : base(parser) { }

        /// <summary>
        /// Children appear in a fixed order: target, source, delay, then load delay. Missing parts
        /// are skipped and leave no placeholder node.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode? treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))
            {
                forcedCaption = "LogicAssign";
            }

            ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            FLogicAssign_Target?.Export_ToTreeView(treeView, childNode, "LogicAssign_Target");
            FLogicAssign_Source?.Export_ToTreeView(treeView, childNode, "LogicAssign_Source");
            FDelay?.Export_ToTreeView(treeView, childNode, "Delay");
            FLoadDelay?.Export_ToTreeView(treeView, childNode, "LoadDelay");

            return childNode;
        }
    } // class AutoEdifLogicAssign
} // namespace Melnotro.WorkspaceManager.DataModel
