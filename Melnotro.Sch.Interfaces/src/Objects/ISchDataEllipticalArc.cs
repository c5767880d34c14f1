using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's EllipticalArc object (implemented by Melnotro.Sch.DataModel's SchDataEllipticalArc).
    /// </summary>
    public interface ISchDataEllipticalArc : ISchDataArc
    {
        int GetSecondaryRadius();
        void SetSecondaryRadius(int argValue);
    }
}
