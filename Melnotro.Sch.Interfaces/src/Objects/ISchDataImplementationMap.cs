using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's ImplementationMap object (implemented by Melnotro.Sch.DataModel's SchDataImplementationMap).
    /// </summary>
    public interface ISchDataImplementationMap : ISchDataContainer
    {
        void AddMapDefiner(ISchDataMapDefiner mapDefiner);
        ISchDataMapDefiner FindMapDefiner(string designatorInterface);
        string MapAsString(IEnumerable<string> pins);
    }
}
