/*
 * Holds a circle parsed from EDIF as two points and a list of properties. It renders the circle as
 * a subtree: one node for the circle, a child for each point that is set, and a grouped child for
 * the properties.
 */
using System.Collections.Generic;
using static Melnotro.WorkspaceManager.DataModel.EdifTypes;

namespace Melnotro.WorkspaceManager.DataModel
{
class AutoEdifCircle : EDIFObject
{
    public AutoEdifPt FPoint1 { get; set; }
    public AutoEdifPt FPoint2 { get; set; }
    public List<AutoEdifProperty> List_Propertys { get; set; }

    public AutoEdifCircle(EDIFAutoParser parser)
        : base(parser)
    {
        // Starts empty, so the export below can pass the list on without a null check when no
        // properties were read.
        List_Propertys = new List<AutoEdifProperty>();
    }

    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
            forcedCaption = "Circle";

        Rt_TreeListAdapter.ITreeNode newNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);

        FPoint1?.Export_ToTreeView(treeView, newNode, "Point1");
        FPoint2?.Export_ToTreeView(treeView, newNode, "Point2");
        Export_ListToTreeView<AutoEdifProperty>(List_Propertys, treeView, newNode, ImageIndex(), "Propertys");
        return newNode;
    }
}// class AutoEdifCircle
}
