using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's Junction object (implemented by Melnotro.Sch.DataModel's SchDataJunction).
    /// </summary>
    public interface ISchDataJunction : ISchDataGraphicalObject
    {
        bool GetLocked();
        Rt_Schematic.TSize GetSize();
        void SetLocked(bool argValue);
        void SetSize(Rt_Schematic.TSize argValue);
    }
}
