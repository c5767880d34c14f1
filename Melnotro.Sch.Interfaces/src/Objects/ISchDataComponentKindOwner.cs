using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// A role of the schematic data model's objects: component kind owner.
    /// </summary>
    public interface ISchDataComponentKindOwner
    {
        RT_Workspace.TComponentKind GetComponentKind();
        void SetComponentKind(RT_Workspace.TComponentKind argValue);
    }
}
