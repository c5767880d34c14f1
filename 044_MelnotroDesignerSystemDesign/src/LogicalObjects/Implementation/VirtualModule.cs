/*
 * Module kind with no fields of its own; it reports VirtualModule as its kind and clones as one.
 */
namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

public class VirtualModule(int id) : ModuleBase(id)
{
    public override LogicalObjectKind Kind => LogicalObjectKind.VirtualModule;

    protected override BaseLogicalObject CreateClone(int id)
    {
        return new VirtualModule(id);
    }
}
