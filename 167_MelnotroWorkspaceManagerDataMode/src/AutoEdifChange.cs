/*
 * Models a Change entry with five optional parts: a name reference with member, a port reference,
 * a port list, a becomes part and a transition. It exports the entry to a tree view as one node
 * with a branch for each part that is set.
 */
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel;

internal class AutoEdifChange : EDIFObject
{
    public AutoEdifNameRefWithMember FNameRefWithMember { get; set; }         // FNameRefWithMember

    public AutoEdifPortRef FPortRef { get; set; }                             // FPortRef

    public AutoEdifPortList FPortList { get; set; }                           // FPortList

    public AutoEdifBecomes FBecomes { get; set; }                             // FBecomes

    public AutoEdifTransition FTransition { get; set; }

    public AutoEdifChange(EDIFAutoParser parser)
        : base(parser)
    {
    }

    public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode, string forcedCaption)
    {
        if (string.IsNullOrEmpty(forcedCaption))
        {
            forcedCaption = "Change";
        }

        var treeNodeChange = AddTreeNode(treeView, treeNode, forcedCaption, this.ImageIndex(), this);
        // Each part has its own null check, so several can be set at once and all are exported in
        // the order written. A Becomes part brings its own LogicName, LogicList and LogicOneOf
        // branches.
        FNameRefWithMember?.Export_ToTreeView(treeView, treeNodeChange, "NameRefWithMember");
        FPortRef?.Export_ToTreeView(treeView, treeNodeChange, "PortRef");
        FPortList?.Export_ToTreeView(treeView, treeNodeChange, "PortList");
        FBecomes?.Export_ToTreeView(treeView, treeNodeChange, "Becomes");
        FTransition?.Export_ToTreeView(treeView, treeNodeChange, "Transition");       
        return treeNodeChange;
    }

}
