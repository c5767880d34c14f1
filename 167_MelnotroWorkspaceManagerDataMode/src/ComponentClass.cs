
/*
 * Defines a component class whose members are parts and from-tos, held in a list that compares by
 * component name and unique ID and accepts duplicates.
 */
namespace Melnotro.WorkspaceManager.DataModel;

using RT_Workspace;
using WS_Interfaces;

internal class ComponentClass : LogicalClass
{
    /// <summary>
    /// Optional; when set, Export_ToTreeView adds the room beneath this class's tree node.
    /// </summary>
    public Room Room;

    public ComponentClass(Connective aDocument)
        : base(aDocument)
    {
        this.ObjectKind = TWorkspaceObjectId.eIdComponentClass;
        Room = null;
        fMemberObjects = new ConnectiveList(this, new DXP.Types.CompareFunction(InstanceUtils.CompareComponentNamesAndUniqueIDs), DXP.Types.TDuplicates.dupAccept, 10, 50);
    }

    protected override IAdapter DoCreateAdapter()
    {
        return new ComponentClassAdapter(this);
    }

    protected override AbstractObject CreateThis(Connective aDocument)
    {
        return new ComponentClass(aDocument);
    }

    public override bool IsValidMemberKind(Connective anObject)
    {
        if (anObject == null) { return false; }

        var vKind = anObject.ObjectKind;
        return vKind == TWorkspaceObjectId.eIdPart ||
                vKind == TWorkspaceObjectId.eFromTo;
    }

    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode)
    {
        var node = base.Export_ToTreeView(treeView, treeNode);
        Room?.Export_ToTreeView(treeView, node);
        return node;
    }
}
