/*
 * Holds cable data as plain strings inside a bundle sub-line record, inheriting length, library
 * identity and bundle routing from ISchDataHarnessBundleSubLineData.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;
using RT_Workspace;
using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// The schematic data model's HarnessCableData object (implemented by Melnotro.Sch.DataModel's SchDataHarnessCableData).
    /// </summary>
    public interface ISchDataHarnessCableData : ISchDataHarnessBundleSubLineData
    {
        /// <summary>
        /// A plain string here, while the cable object returns an ISchDataDesignator through
        /// GetDesignator.
        /// </summary>
        string Designator { get; set; }
        string Comment { get; set; }
        string Description { get; set; }
        IReadOnlyList<string> ConnectedWiresUniqueIds { get; set; }
        bool IsConnectedToAnyWire();
        TComponentKind GetComponentKind();
        void SetComponentKind(TComponentKind value);
    }
}
