using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// <c>(libraryRef &lt;name&gt; &lt;liborlibrary-term&gt;)</c>
    /// <p>
    /// <b>EDIF 2 0 0 Semantics</b>
    /// </p>
    /// <p>
    /// Library references are used in conjunction with logic references to comprise a full library/logic path. They specify the name of a library where a library term is
    /// to be found.
    /// </p>
    /// </summary>
    internal class AutoEdifLibraryRef : EDIFObject
    {
        #region Properties

        /// <summary>
        /// Null until the parser sets it. When it stays null, the tree node for this reference has
        /// no LibraryName child.
        /// </summary>
        public AutoEdifNameRef? FLibraryName { get; set; } = null;

        #endregion

        public AutoEdifLibraryRef(EDIFAutoParser parser) : base(parser) { }

        /// <summary>
        /// An empty or null caption falls back to the construct name, so every node always gets a
        /// visible label.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode? treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))
            {
                forcedCaption = "LibraryRef";
            }

            ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            FLibraryName?.Export_ToTreeView(treeView, childNode, "LibraryName");

            return childNode;
        }
    } // class AutoEdifLibraryRef
} // namespace Melnotro.WorkspaceManager.DataModel
