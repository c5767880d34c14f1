/*
 * Holds a parsed single value set as a list of ranges and exports it as one tree node with a
 * Ranges group beneath it.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifSingleValueSet : EDIFObject
    {
        public List<AutoEdifRange> List_Ranges { get; set; }

        public AutoEdifSingleValueSet(EDIFAutoParser parser) : base(parser)
        {
            // Created empty, so a set with no ranges still passes a non-null list to the export.
            List_Ranges = new List<AutoEdifRange>();
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)){
                forcedCaption = "SingleValueSet";
            }

            ITreeNode node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            
            Export_ListToTreeView(List_Ranges, treeView, node, ImageIndex(), "Ranges");

            return node;
        }
    }
}
