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
        string UniqueId { get; }
        string FamilyDescription { get; }
        IReadOnlyDictionary<string, IReadOnlyList<string>> PinFunctions { get; }
        IReadOnlyDictionary<string, string> PinSymbolicNames { get; }
    }
}
