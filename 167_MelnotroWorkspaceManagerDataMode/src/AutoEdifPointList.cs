/*
 * Wraps one ordered list of coordinate objects, which the constructor creates empty. Export adds
 * this object's node, then passes the list under the caption PointArray with that node as the
 * parent.
 */
using System.Collections.Generic;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifPointList : EDIFObject
    {
        public List<AutoEdifPt> List_PointArray { set; get; }
        public AutoEdifPointList(EDIFAutoParser parser) : base(parser)
        {
            List_PointArray = new List<AutoEdifPt>();
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)) forcedCaption = "PointList";

            ITreeNode thisNode = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
            Export_ListToTreeView(List_PointArray, treeView, thisNode, ImageIndex(), "PointArray");

            return thisNode;
        }
    }
}
