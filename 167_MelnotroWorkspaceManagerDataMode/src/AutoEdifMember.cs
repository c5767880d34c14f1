using System.Collections.Generic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// <c>(member &lt;array_name&gt; &lt;integerArrayEntry&gt;+)</c>
    /// <p>
    /// <b>EDIF 2 0 0 Semantics</b>
    /// </p>
    /// <p>
    /// Members are used to select members of arrays, members of port bundles, members of tables, members of variables, members of nets or net bundles.
    /// </p>
    /// </summary>
    internal class AutoEdifMember : EDIFObject
    {
        #region Properties

        /// <summary>
        /// The array being selected from. When null, the indices still export under the Member
        /// node.
        /// </summary>
        public AutoEdifNameRef? FArrayName { get; set; } = null;

        /// <summary>
        /// The grammar needs at least one index. The list starts empty and its order is the
        /// selection order, one entry per array dimension.
        /// </summary>
        public List<AutoEdifIntegerArrayEntry> List_Indices { get; set; } = null!;

        #endregion

        public AutoEdifMember(EDIFAutoParser parser) : base(parser)
        {
            List_Indices = new List<AutoEdifIntegerArrayEntry>();
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode? treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))
            {
                forcedCaption = "Member";
            }

            ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            FArrayName?.Export_ToTreeView(treeView, childNode, "ArrayName");
            Export_ListToTreeView(List_Indices, treeView, childNode, ImageIndex(), "Indices");

            return childNode;
        }
    } // class AutoEdifMember
} // namespace Melnotro.WorkspaceManager.DataModel
