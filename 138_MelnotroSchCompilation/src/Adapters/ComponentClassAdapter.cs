/*
 * Extends the object class with an optional room, which the host reads through GetRoom and the
 * explicit IComponentClass members, and with components added as members under a name given
 * separately.
 */
using Melnotro.Sch.Compilation.Compiler;
using Melnotro.Sch.DMObjectInteraction.Interfaces;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.SignalCreator.Model;
using RT_PCB;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters;

public class ComponentClassAdapter : ObjectClassAdapter, IDDMComponentClass
{
    /// <summary>
    /// Stays null until a caller sets it; GetRoom and IComponentClass.Room() both return it
    /// unchanged.
    /// </summary>
    public RoomAdapter? Room { get; set; }

    public ComponentClassAdapter(Layer3Id id, string name, DocumentBaseAdapter ownerDocument) : base(id, name, ownerDocument)
    {
    }

    internal override IDMObjectType ObjectType() => IDMObjectType.eComponentClass;

    public void AddComponent(ComponentAdapter component, string componentName)
    {
        AddMember(component, componentName);
    }

    public override TWorkspaceObjectId DM_ObjectKind()
    {
        return TWorkspaceObjectId.eIdComponentClass;
    }

    public IDDMRoom? GetRoom()
    {
        return Room;
    }

    // The host's names of the class id (its name, as the room reports it) and of its room.
    string IComponentClass.ClassId() => Name;

    IRoom IComponentClass.Room() => Room;
}
