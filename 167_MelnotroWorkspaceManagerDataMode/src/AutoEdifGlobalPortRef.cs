/*
 * Holds a GlobalPortRef construct, a single member name reference, and exports it as a tree node
 * with that reference nested under it when set.
 */
using Rt_TreeListAdapter;
using Melnotro.WorkspaceManager.Core.Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary> Defines the GlobalPortRef construct. </summary>
    internal class AutoEdifGlobalPortRef : EDIFObject
    {
        public AutoEdifGlobalPortRef(EDIFAutoParser parser)
            : base(parser) { }

        #region Properties
        /// <summary>
        /// The only part; when null, the exported node has no children.
        /// </summary>
        public AutoEdifNameRefWithMember FNameRefWithMember { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// A null or empty caption becomes "GlobalPortRef"; the new node is returned after its one
        /// optional child is added.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))
                forcedCaption = "GlobalPortRef";
            ITreeNode newNode = EDIFObject.AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            FNameRefWithMember?.Export_ToTreeView(treeView, newNode, "NameRefWithMember");
            return newNode;
        }
        #endregion
    }
}
