/*
 * Container of conflicts that can also look up the conflict associated with a given logical
 * object.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces;

namespace Melnotro.Designer.SystemDesign.Eco.ConflictManage
{
    public interface IConflictContainer:IContainer<ConflictBase>
    {
        ConflictBase FindConflictByObject(BaseLogicalObject obj);
    }
}
