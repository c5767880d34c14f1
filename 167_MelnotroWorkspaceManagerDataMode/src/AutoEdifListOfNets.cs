using System.Collections.Generic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// <c>(listOfNets &lt;net&gt;+ <i>netBundle</i>)</c>
    /// <p>
    /// <b>EDIF 2 0 0 Semantics</b>
    /// </p>
    /// <p>
    /// List of net and net bundle constructs are used to describe a set of signals in a design hierarchy.
    /// </p>
    /// </summary>
    internal class AutoEdifListOfNets : EDIFObject
    {
        #region Properties

        /// <summary>
        /// Created empty in the constructor, so export can walk it without a null check. An empty
        /// list still goes to the list export helper.
        /// </summary>
        public List<AutoEdifNet> List_Nets { get; set; } = null!;

        #endregion

        /// <summary>
        /// Each instance owns its own list. Sharing a list between parsed constructs would merge
        /// their nets.
        /// </summary>
        public AutoEdifListOfNets(EDIFAutoParser parser) : base(parser)
        {
            List_Nets = new List<AutoEdifNet>();
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode? treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))
            {
                forcedCaption = "ListOfNets";
            }

            ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            Export_ListToTreeView(List_Nets, treeView, childNode, ImageIndex(), "Nets");

            return childNode;
        }
    } // class AutoEdifListOfNets
} // namespace Melnotro.WorkspaceManager.DataModel
