using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's Ellipse object (implemented by Melnotro.Sch.DataModel's SchDataEllipse).
    /// </summary>
    public interface ISchDataEllipse : ISchDataCircle
    {
        int GetSecondaryRadius();
        void SetSecondaryRadius(int argValue);
    }
}
