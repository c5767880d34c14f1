/*
 * Pairs an optional single coordinate with a list of display entries and exports both beneath its
 * own tree node, coordinate first.
 */
using System.Collections.Generic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifPointDisplay : EDIFObject
    {
        public AutoEdifPt FCoordinate { set; get; }
        public List<AutoEdifDisplay> List_DisplayPoints { set; get; }
        public AutoEdifPointDisplay(EDIFAutoParser parser) : base(parser)
        {
            List_DisplayPoints = new List<AutoEdifDisplay>();
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)) forcedCaption = "PointDisplay";

            ITreeNode thisNode = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
            // The constructor does not set FCoordinate, so it stays null until assigned and is
            // skipped here. When present, its caption is fixed to Coordinate.
            if (FCoordinate != null) FCoordinate.Export_ToTreeView(treeView, thisNode, "Coordinate");
            Export_ListToTreeView(List_DisplayPoints, treeView, thisNode, ImageIndex(), "DisplayPoints");

            return thisNode;
        }
    }
}
