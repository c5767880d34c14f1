/*
 * Records where the data was created, plus an optional version, and exports them as a DataOrigin
 * node with a location leaf and a Version child.
 */
using System;
using static Melnotro.WorkspaceManager.DataModel.EdifTypes;

namespace Melnotro.WorkspaceManager.DataModel
{
class AutoEdifDataOrigin : EDIFObject
{
    public String FCreationLocation { get; set; }
    public AutoEdifVersion FVersion { get; set; }

    public AutoEdifDataOrigin(EDIFAutoParser parser)
        : base(parser)
    {
    }

    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
            forcedCaption = "DataOrigin";

        Rt_TreeListAdapter.ITreeNode newNode = AddTreeNode(treeView, treeNode, forcedCaption, ImageIndex(), this);
        // The location leaf is added whatever its value; when FCreationLocation is null, the
        // concatenation yields just "CreationLocation-".
        EDIFObject.AddTreeNode(treeView, newNode, "CreationLocation-" + FCreationLocation, 0, this);
        FVersion?.Export_ToTreeView(treeView, newNode, "Version");
        return newNode;
    }
}// class AutoEdifDataOrigin
}
