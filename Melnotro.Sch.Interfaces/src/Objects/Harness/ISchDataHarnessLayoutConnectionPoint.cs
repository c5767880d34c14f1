/*
 * Declares a connection point on a harness layout: a label that also owns associated parts, lists
 * the bundles joined to it and keeps a list of connectors keyed by connector id. Connectors are
 * created and removed by id through AddConnector and RemoveConnector and found with
 * GetConnectorByConnectorId.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;
using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// The schematic data model's HarnessLayoutConnectionPoint object (implemented by Melnotro.Sch.DataModel's SchDataHarnessLayoutConnectionPoint).
    /// </summary>
    public interface ISchDataHarnessLayoutConnectionPoint : ISchDataHarnessAssociatedPartsOwner, ISchDataLabel
    {
        THarnessLayoutConnectionPointStyle Style { get; set; }
        /// <summary>
        /// The setter takes a whole IReadOnlyList, so through this interface the bundle list
        /// changes only by assigning a new one.
        /// </summary>
        IReadOnlyList<string> ConnectedBundlesUniqueIds { get; set; }
        List<ISchDataHarnessLayoutConnectionPointConnector> Connectors { get; }
        bool IsConnectedToAnyBundle();
        bool ShowName { get; set; }
        uint BorderColor { get; set; }
        bool DesignatorLocked { get; set; }
        /// <summary>
        /// isAutoAssigned defaults to false when omitted; the new connector is returned so callers
        /// can use it at once.
        /// </summary>
        ISchDataHarnessLayoutConnectionPointConnector AddConnector(string connectorId, bool isAutoAssigned = false);
        void RemoveConnector(string connectorId);
        ISchDataHarnessLayoutConnectionPointConnector GetConnectorByConnectorId(string connectorId);
        int ConnectedBundlesCount();
        ISchDataImageParameter GetMainPhysicalModel();
        void ResetMainPhysicalModelCache();
        ISchDataDesignator GetDesignator();
        void SetDesignator(ISchDataDesignator newDesignator);
    }
}
