using System.Collections.Generic;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Interfaces.ActiveDocument;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Sch.Core.Design;

/// <summary>
/// This class represents <see cref="Bus"/>.
/// </summary>
public class Bus : Connection
{
    /// <summary>
    /// Wrapper for <see cref="ISchDataBus"/> that represents Bus.
    /// </summary>
    new public ISchDataBus SchData => base.SchData as ISchDataBus;

    /// <summary>
    /// Each id is stored at most once, because ConnectBusEntryEndpoint skips duplicates.
    /// </summary>
    private readonly List<Layer2Id> busEntryEndpointsIds = new();

    public Bus(Layer2Id id)
        : base(id)
    { }

    /// <summary>
    /// The ids are copied into this bus's own list, so changes to the copy do not touch the source
    /// bus.
    /// </summary>
    public Bus(Bus bus)
        : base(bus)
    {
        this.busEntryEndpointsIds.AddRange(bus.busEntryEndpointsIds);
    }

    public IReadOnlyList<Layer2Id> GetBusEntryEndpointsIds() => this.busEntryEndpointsIds;

    /// <summary>
    /// Assigns BusEntryEndpoint to be connected with Bus.
    /// </summary>
    /// <param name="busEntryEndpointId"> Id of <see cref="BusEntryEndpoint"/> that we want to connect to Bus. </param>
    public void ConnectBusEntryEndpoint(Layer2Id busEntryEndpointId)
    {
        if (!this.busEntryEndpointsIds.Contains(busEntryEndpointId))
            this.busEntryEndpointsIds.Add(busEntryEndpointId);
    }

    /// <summary>
    /// Removes BusEntryEndpoint from the list of connected endpoints to Bus.
    /// </summary>
    /// <param name="busEntryEndpointId">BusEntryEndpoint Id</param>
    /// <returns>True, if successfully disconnected. False, if <paramref name="busEntryEndpointId"/> isn't connected to <see cref="Bus"/></returns>
    public bool DisconnectBusEntryEndpoint(Layer2Id busEntryEndpointId) => this.busEntryEndpointsIds.Remove(busEntryEndpointId);

    /// <summary>
    /// Returns a snapshot and clears the live list in place, unlike Blanket, which swaps in a new
    /// list. References already returned by GetBusEntryEndpointsIds see the list become empty.
    /// </summary>
    public List<Layer2Id> DisconnectBusEntryEndpoints()
    {
        var disconnectedIds = new List<Layer2Id>(this.busEntryEndpointsIds);
        this.busEntryEndpointsIds.Clear();
        return disconnectedIds;
    }

    public override ConnectionType GetConnectionType() => ConnectionType.eBus;

    public override void Accept(IObjectVisitor visitor)
    {
        if (visitor is ISchObjectVisitor schVisitor)
            schVisitor.Visit(this);
    }
}
