using System.Collections.Generic;
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// A role of the schematic data model's objects: harness cavities owner.
    /// </summary>
    public interface ISchDataHarnessCavitiesOwner
    {
        Dictionary<THarnessCavityPartType, List<ISchDataHarnessComponent>> Cavities { get; }
    }
}
