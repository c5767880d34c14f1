using System.Collections.Generic;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Sch.Core.Design;

/// <summary>
/// Class represents endpoint of <see cref="BusEntry"/>. Could be connected with <see cref="Wire"/>,<see cref="PartBase"/> or <see cref="Bus"/>.
/// </summary>
public sealed class BusEntryEndpoint : PinBase
{
    /// <summary>
    /// The list is kept separately from the base pin connection, so an endpoint can have both a
    /// wire or part connection and one or more buses.
    /// </summary>
    private List<Layer2Id> busesIds = new();

    public BusEntryEndpoint(Layer2Id id)
        : base(id)
    { }

    public BusEntryEndpoint(BusEntryEndpoint busEntryEndpoint)
        : base(busEntryEndpoint)
    {
        busesIds.AddRange(busEntryEndpoint.busesIds);
    }

    /// <summary>
    /// Rebuilds an endpoint from an existing pin plus a given set of bus ids. Duplicates in
    /// busesIds are not filtered here, unlike in ConnectBus.
    /// </summary>
    internal BusEntryEndpoint(PinBase pin, IEnumerable<Layer2Id> busesIds)
        : base(pin)
    {
        this.busesIds.AddRange(busesIds);
    }

    new public BusEntry OwnerObject => base.OwnerObject as BusEntry;

    public IReadOnlyList<Layer2Id> GetBusesIds() => this.busesIds;

    public bool HasConnectedBuses() => this.busesIds.Count != 0;

    /// <summary>
    /// Assigns connection of a bus to this endpoint. Separate from a PinBase's connection, as we can have <see cref="PinConnection"/> and <see cref="BusConnection"/> bit one endpoint
    /// </summary>
    /// <param name="busId">Unique id of a <see cref="Bus"/> we want to assign as connected to this endpoint</param>
    public void ConnectBus(Layer2Id busId)
    {
        if (!this.busesIds.Contains(busId))
            this.busesIds.Add(busId);
    }

    /// <summary>
    /// Remove connection of a bus to this endpoint. Separate from a PinBase's connection, as we can have <see cref="PinConnection"/> and <see cref="BusConnection"/> bit one endpoint
    /// </summary>
    /// <param name="busId">Unique id of a <see cref="Bus"/> we want to unassign as connected to this endpoint</param>
    public bool DisconnectBus(Layer2Id busId) => this.busesIds.Remove(busId);

    /// <summary>
    /// Check if the endpoint is connected or not. Separate from a PinBase's connection, as we can have <see cref="PinConnection"/> and <see cref="BusConnection"/> bit one endpoint
    /// </summary>
    /// <param name="ignoreBuses">If true, will check only for wire connection</param>
    public bool HasConnection(bool ignoreBuses)
    {
        // With ignoreBuses set, only the base pin connection counts. Otherwise any linked bus also
        // makes the endpoint count as connected.
        if (ignoreBuses)
            return base.HasConnection();
        return base.HasConnection() || HasConnectedBuses();
    }

    /// <summary>
    /// The live list is handed to the caller and replaced with a new one, so the caller owns the
    /// returned list.
    /// </summary>
    public List<Layer2Id> DisconnectBuses()
    {
        var disconnectedIds = this.busesIds;
        this.busesIds = new List<Layer2Id>();
        return disconnectedIds;
    }

    /// <summary>
    /// Endpoints refuse empty connections such as BusEmpty.
    /// </summary>
    public override bool AllowToConnectEmptyConnection() => false;
}
