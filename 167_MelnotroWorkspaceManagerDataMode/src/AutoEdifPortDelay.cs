/*
 * Holds three optional single-valued children and two lists of transitions and becomes entries,
 * and exports them into a tree view under its own node.
 */
using System.Collections.Generic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifPortDelay : EDIFObject
    {
        public AutoEdifDerivation FDerivation { set; get; }
        public AutoEdifDelay FDelay { set; get; }
        public AutoEdifLoadDelay FLoadDelay { set; get; }
        public List<AutoEdifTransition> List_Transitions { set; get; }
        public List<AutoEdifBecomes> List_Becomes { set; get; }
        /// <summary>
        /// Only the two lists are created here. Derivation, delay and load delay stay null until
        /// assigned, and export checks each one before its call.
        /// </summary>
        public AutoEdifPortDelay(EDIFAutoParser parser) : base(parser)
        {
            List_Transitions = new List<AutoEdifTransition>();
            List_Becomes = new List<AutoEdifBecomes>();
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)) forcedCaption = "PortDelay";

            ITreeNode thisNode = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
            // Export runs derivation, delay, load delay, then the two lists. Delay and load delay
            // are exported independently, so both appear when both are set.
            if (FDerivation != null) FDerivation.Export_ToTreeView(treeView, thisNode, "Derivation");
            if (FDelay != null) FDelay.Export_ToTreeView(treeView, thisNode, "Delay");
            if (FLoadDelay != null) FLoadDelay.Export_ToTreeView(treeView, thisNode, "LoadDelay");
            Export_ListToTreeView(List_Transitions, treeView, thisNode, ImageIndex(), "Transitions");
            Export_ListToTreeView(List_Becomes, treeView, thisNode, ImageIndex(), "Becomes");

            return thisNode;
        }
    }
}
