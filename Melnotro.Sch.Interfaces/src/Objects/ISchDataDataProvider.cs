using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// A role of the schematic data model's objects: data provider.
    /// </summary>
    public interface ISchDataDataProvider
    {
        byte[] GetData();
        void SetData(byte[] value);
    }
}
