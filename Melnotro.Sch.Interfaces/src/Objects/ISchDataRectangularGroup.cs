using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's RectangularGroup object (implemented by Melnotro.Sch.DataModel's SchDataRectangularGroup).
    /// </summary>
    public interface ISchDataRectangularGroup : ISchDataParametrizedGroup
    {
        int GetXSize();
        int GetYSize();
        void SetXSize(int argValue);
        void SetYSize(int argValue);
    }
}
