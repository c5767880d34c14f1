/*
 * Holds an optional point list and a list of properties, and exports them as a tree-view branch
 * with the point list first.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifPath : EDIFObject
    {
        public AutoEdifPointList FPointList { get; set; }
        public List<AutoEdifProperty> List_Propertys { get; set; }

        public AutoEdifPath(EDIFAutoParser parser) : base(parser)
        {
            // Only the property list is created here. The point list starts null.
            List_Propertys = new List<AutoEdifProperty>();
        }


        // *****************************************************************************

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)) { forcedCaption = "Path"; }

            ITreeNode internalTreeNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            // A null point list adds no child, while the property group call runs even for an
            // empty list.
            if (FPointList != null) { FPointList.Export_ToTreeView(treeView, internalTreeNode, "PointList"); }
            Export_ListToTreeView<AutoEdifProperty>(List_Propertys, treeView, internalTreeNode, ImageIndex(), "Propertys");

            return internalTreeNode;
        }
    }
}
