/*
 * Represents the Initial construct, a bare keyword with no parts, which exports as a single leaf
 * tree node.
 */
using Rt_TreeListAdapter;
using Melnotro.WorkspaceManager.Core.Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Defines the Initial construct.
    /// 
    /// Initial STATEMENT ::= initial
    /// </summary>
    internal class AutoEdifInitial : EDIFObject
    {
        public AutoEdifInitial(EDIFAutoParser parser)
            : base(parser) { }

        #region Public Methods
        /// <summary>
        /// A null or empty caption becomes "Initial".
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))
                forcedCaption = "Initial";      
            // No children exist, so the new node is returned as soon as it is created.
            return EDIFObject.AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        }
        #endregion

    }
}
