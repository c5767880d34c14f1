using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Interfaces.Objects;
using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign
{
    /// <summary>
    /// The schematic data model's KeyComponent object (implemented by Melnotro.Sch.DataModel's SchDataKeyComponent).
    /// </summary>
    public interface ISchDataKeyComponent
    {
        string UniqueId { get; set; }
        string FamilyDescription { get; set; }
        IReadOnlyDictionary<string, IReadOnlyList<string>> PinFunctions { get; set; }
        IReadOnlyDictionary<string, string> PinSymbolicNames { get; set; }
    }
}
