/*
 * Holds an optional delay and a list of events, and exports them as one tree-view branch with the
 * delay ahead of the events.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifPathDelay : EDIFObject
    {
        public AutoEdifDelay FDelay { get; set; }
        public List<AutoEdifEvent> List_Events { get; set; }

        public AutoEdifPathDelay(EDIFAutoParser parser) : base(parser)
        {
            // The event list starts empty and the delay starts null.
            List_Events = new List<AutoEdifEvent>();
        }


        // *****************************************************************************

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)) { forcedCaption = "PathDelay"; }

            ITreeNode internalTreeNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // The delay appears only when set. The events list is passed on whatever its length.
            if (FDelay != null) { FDelay.Export_ToTreeView(treeView, internalTreeNode, "Delay"); }
            Export_ListToTreeView<AutoEdifEvent>(List_Events, treeView, internalTreeNode, ImageIndex(), "Events");

            return internalTreeNode;
        }

    }
}
