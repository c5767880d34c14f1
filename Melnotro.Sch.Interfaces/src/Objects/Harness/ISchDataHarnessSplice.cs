using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;
using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// The schematic data model's HarnessSplice object (implemented by Melnotro.Sch.DataModel's SchDataHarnessSplice).
    /// </summary>
    public interface ISchDataHarnessSplice : ISchDataHarnessAssociatedPartsOwner
    {
        THarnessSpliceStyle Style { get; }
        bool ShowName { get; }
        uint BorderColor { get; }
        bool DesignatorLocked { get; }
        IReadOnlyList<string> ConnectedWiresUniqueIds { get; }
        string ConnectedInlineWireUniqueId { get; }
        bool IsConnectedToAnyWire();
        bool IsConnectedToAnyInlineWire();
        ISchDataDesignator GetDesignator();
        void SetDesignator(ISchDataDesignator value);
    }
}
