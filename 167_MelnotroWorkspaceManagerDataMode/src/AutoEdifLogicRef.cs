using System.Collections.Generic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// <c>(logicRef &lt;name&gt; &lt;libraryRef&gt;)</c>
    /// <p>
    /// <b>EDIF 2 0 0 Semantics</b>
    /// </p>
    /// <p>
    /// Logic reference are used to reference a logic cell in a library through the library reference.
    /// </p>
    /// </summary>
    internal class AutoEdifLogicRef : EDIFObject
    {
        #region Properties

        /// <summary>
        /// Null when no name was parsed. The library references then still export under this node.
        /// </summary>
        public AutoEdifNameRef? FLogicName { get; set; } = null;

        /// <summary>
        /// Kept as a list, although the grammar shows a single libraryRef. Every entry is exported.
        /// </summary>
        public List<AutoEdifLibraryRef> List_LibraryRefs { get; set; } = null!;

        #endregion

        public AutoEdifLogicRef(EDIFAutoParser parser) : base(parser)
        {
            List_LibraryRefs = new List<AutoEdifLibraryRef>();
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode? treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))
            {
                forcedCaption = "LogicRef";
            }

            ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            FLogicName?.Export_ToTreeView(treeView, childNode, "LogicName");
            Export_ListToTreeView(List_LibraryRefs, treeView, childNode, ImageIndex(), "LibraryRefs");

            return childNode;
        }
    } // class AutoEdifLogicRef
} // namespace Melnotro.WorkspaceManager.DataModel
