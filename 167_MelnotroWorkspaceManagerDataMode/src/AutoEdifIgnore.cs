/*
 * Represents an Ignore construct, which has no parts of its own and exports as a single leaf node.
 */
using Rt_TreeListAdapter;
using Melnotro.WorkspaceManager.Core.Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary> Define a <i>Ignore</i> construct. </summary>
    internal class AutoEdifIgnore : EDIFObject
    {
        public AutoEdifIgnore(EDIFAutoParser parser)
            : base(parser) { }

        #region Public Methods
        /// <summary>
        /// A null or empty caption becomes "Ignore".
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))
                forcedCaption = "Ignore";
            // Nothing is nested under it, so the node from AddTreeNode is returned directly.
            return EDIFObject.AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        }
        #endregion
    }
}
