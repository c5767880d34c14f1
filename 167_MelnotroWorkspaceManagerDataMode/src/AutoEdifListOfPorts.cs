using System.Collections.Generic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// <c>(listOfPorts &lt;portDef&gt;+ <i>portBundleDef</i>)</c>
    /// <p>
    /// <b>EDIF 2 0 0 Semantics</b>
    /// </p>
    /// <p>
    /// One or more sets of port definitions define a set of single or multiple bit pins of the given cell. Because these pins are defined for the the generic master
    /// element, these definitions apply to every instance that references the generic master.
    /// </p>
    /// </summary>
    internal class AutoEdifListOfPorts : EDIFObject
    {
        #region Properties

        /// <summary>
        /// Single ports and port bundles are kept in separate lists, so the order between a port
        /// and a bundle in the source is not kept.
        /// </summary>
        public List<AutoEdifPort> List_Ports { get; set; } = null!;

        public List<AutoEdifPortBundle> List_PortBundles { get; set; } = null!;

        #endregion

        public AutoEdifListOfPorts(EDIFAutoParser parser) : base(parser)
        {
            List_Ports = new List<AutoEdifPort>();
            List_PortBundles = new List<AutoEdifPortBundle>();
        }

        /// <summary>
        /// Ports are exported before bundles whatever order they were parsed in.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode? treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))
            {
                forcedCaption = "ListOfPorts";
            }

            ITreeNode childNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            Export_ListToTreeView(List_Ports, treeView, childNode, ImageIndex(), "Ports");
            Export_ListToTreeView(List_PortBundles, treeView, childNode, ImageIndex(), "PortBundles");

            return childNode;
        }
    } // class AutoEdifListOfPorts
} // namespace Melnotro.WorkspaceManager.DataModel
