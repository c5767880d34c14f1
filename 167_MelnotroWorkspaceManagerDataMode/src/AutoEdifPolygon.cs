/*
 * Links an optional point list to a list of properties and exports them into a tree view, the
 * point list before the properties.
 */
using System.Collections.Generic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifPolygon : EDIFObject
    {
        public AutoEdifPointList FPointList { set; get; }
        public List<AutoEdifProperty> List_Propertys { set; get; }
        public AutoEdifPolygon(EDIFAutoParser parser) : base(parser)
        {
            List_Propertys = new List<AutoEdifProperty>();
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)) forcedCaption = "Polygon";

            ITreeNode thisNode = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
            // The constructor leaves FPointList null, so a polygon without one gets no PointList
            // call here.
            if (FPointList != null) FPointList.Export_ToTreeView(treeView, thisNode, "PointList");
            Export_ListToTreeView(List_Propertys, treeView, thisNode, ImageIndex(), "Propertys");

            return thisNode;
        }
    }
}
