using System.Collections.Generic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// <c>(logicMapInput &lt;nameRef&gt;+)</c>
    /// <p>
    /// <b>EDIF 2 0 0 Semantics</b>
    /// </p>
    /// <p>
    /// List of single or multiple bit logic ports of the primitive kind library cell. There must be at least one logic map input.
    /// </p>
    /// </summary>
    internal class AutoEdifLogicMapInput : EDIFObject
    {
        #region Properties

        /// <summary>
        /// The grammar needs at least one entry, but the list starts empty and nothing here checks
        /// the count.
        /// </summary>
        public List<AutoEdifNameRef> List_LogicNames { get; set; } = null!;

        #endregion

        public AutoEdifLogicMapInput(EDIFAutoParser parser) : base(parser)
        {
            List_LogicNames = new List<AutoEdifNameRef>();
        }

        /// <summary>
        /// An empty list still produces the LogicMapInput node itself.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode? treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))
            {
                forcedCaption = "LogicMapInput";
            }

            ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            Export_ListToTreeView(List_LogicNames, treeView, childNode, ImageIndex(), "LogicNames");

            return childNode;
        }
    } // class AutoEdifLogicMapInput
} // namespace Melnotro.WorkspaceManager.DataModel
