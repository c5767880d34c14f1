using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;
using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// The schematic data model's HarnessAssociatedPartsOwner object (implemented by Melnotro.Sch.DataModel's SchDataHarnessAssociatedPartsOwner).
    /// </summary>
    public interface ISchDataHarnessAssociatedPartsOwner : ISchDataLabel
    {
        List<ISchDataHarnessComponent> AssociatedParts { get; }
    }
}
