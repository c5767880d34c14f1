/*
 * Collects the ranges and single-value sets of one RangeVector element and exports them as two
 * groups under one tree node.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.DataModel
{
    class AutoEdifRangeVector : EDIFObject
    {
        public List <AutoEdifRange> List_Ranges { get; set; }
        public List <AutoEdifSingleValueSet> List_SingleValueSets { get; set; }


        // Constructors ----------------------------------------
        public AutoEdifRangeVector(EDIFAutoParser parser) : base(parser)
        {
            // Both lists start empty; AutoEdifRectangleSize holds an instance of this class as its
            // FRangeVector member.
            List_Ranges = new List <AutoEdifRange>();
            List_SingleValueSets = new List <AutoEdifSingleValueSet>();
        }


        // Methods ------------------------------------------
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption))  forcedCaption = "RangeVector";

            ITreeNode thisNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // Ranges are exported before single-value sets, and each range uses AutoEdifRange's
            // own layout for its bounds.
            Export_ListToTreeView <AutoEdifRange>(List_Ranges, treeView, thisNode, ImageIndex(), "Ranges");
            Export_ListToTreeView <AutoEdifSingleValueSet>(List_SingleValueSets, treeView, thisNode, ImageIndex(), "SingleValueSets");

            return thisNode;
        }

    }
}
