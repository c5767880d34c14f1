/*
 * Holds coordinate, display and nested point lists for one parsed node and writes them into a tree
 * view under a node of its own. The constructor creates all three lists empty, so export needs no
 * null checks.
 */
using System.Collections.Generic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifPoint : EDIFObject
    {
        public List<AutoEdifPt> List_Coordinates { set; get; }
        public List<AutoEdifPointDisplay> List_DisplayPoints { set; get; }
        /// <summary>
        /// This list holds objects of this same type, so the tree can nest points inside points.
        /// </summary>
        public List<AutoEdifPoint> List_Points { set; get; }
        public AutoEdifPoint(EDIFAutoParser parser) : base(parser)
        {
            List_Coordinates = new List<AutoEdifPt>();
            List_DisplayPoints = new List<AutoEdifPointDisplay>();
            List_Points = new List<AutoEdifPoint>();
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)) forcedCaption = "Point";

            ITreeNode thisNode = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
            Export_ListToTreeView(List_Coordinates, treeView, thisNode, ImageIndex(), "Coordinates");
            Export_ListToTreeView(List_DisplayPoints, treeView, thisNode, ImageIndex(), "DisplayPoints");
            Export_ListToTreeView(List_Points, treeView, thisNode, ImageIndex(), "Points");

            return thisNode;
        }
    }
}
