/*
 * Holds an optional curve and a list of properties, and exports them as a tree-view branch with
 * the curve first.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifOpenShape : EDIFObject
    {
        public AutoEdifCurve FCurve { get; set; }
        public List<AutoEdifProperty> List_Propertys { get; set; }

        public AutoEdifOpenShape(EDIFAutoParser parser) : base(parser)
        {
            // The property list starts empty. The curve stays null until assigned and is left out
            // of the export while null.
            List_Propertys = new List<AutoEdifProperty>();
        }


        // *****************************************************************************

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)) { forcedCaption = "OpenShape"; }

            // The method returns the node created here, not one of its children.
            ITreeNode internalTreeNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

            if (FCurve != null) { FCurve.Export_ToTreeView(treeView, internalTreeNode, "Curve"); }
            Export_ListToTreeView<AutoEdifProperty>(List_Propertys, treeView, internalTreeNode, ImageIndex(), "Propertys");

            return internalTreeNode;
        }
    }
}
