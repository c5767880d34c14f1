using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;
using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// The schematic data model's objects with associated harness parts: harness components and
    /// the labels SchDataHarnessAssociatedPartsOwner bases (splices, layout connection points).
    /// </summary>
    public interface ISchDataHarnessAssociatedPartsOwner
    {
        List<ISchDataHarnessComponent> AssociatedParts { get; }
    }
}
