/*
 * Holds a parsed shape, made of an optional curve and a list of properties. It renders the shape
 * as a tree node whose children are the curve, when set, followed by a Propertys group.
 */
using Rt_TreeListAdapter;
using System.Collections.Generic;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AutoEdifShape : EDIFObject
    {
        public AutoEdifCurve FCurve { get; set; }
        public List<AutoEdifProperty> List_Propertys { get; set; }

        public AutoEdifShape(EDIFAutoParser parser) : base(parser)
        {
            List_Propertys = new List<AutoEdifProperty>();
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
        {
            if (string.IsNullOrEmpty(forcedCaption)){
                forcedCaption = "Shape";
            }

            ITreeNode node = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
            
            // The constructor never assigns FCurve, so it stays null until set from outside. While
            // it is null, the null-conditional call adds no Curve child.
            FCurve?.Export_ToTreeView(treeView, node, "Curve");

            Export_ListToTreeView(List_Propertys, treeView, node, ImageIndex(), "Propertys");

            return node;
        }
    }
}
