/*
 * Exposes a logical connection through ISdConnection using count-then-index access. Each
 * Get...Count call takes a fresh array snapshot that the matching Get...(index) reads, so the
 * count must be called first and indexes refer to that snapshot. Components can be extended with
 * temporary no-connect components that InitializeTemporaryComponents builds for compound
 * connections. Because the factory caches one adapter per connection, these snapshots are shared
 * by all callers.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections;
using Rt_SystemDesign.Interfaces;
using RT_SystemDesign.ECO;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Adapters;

internal class ConnectionAdapter : ParametrizedObjectAdapter<LogicalConnection>, ISdConnection
{
    PhysicalConnection[] physicalConnections;
    private BaseEntry[] connectionEntries;
    private Component[] components;
    private Component[]? temporaryComponents;
    InternalConnection[]? internalConnections = null;
    internal ConnectionAdapter(LogicalConnection adaptedObject) : base(adaptedObject)
    {
    }

    public string GetDesignator()
    {
        return AdaptedObject.Designator;
    }

    public TSdConnectionType GetConnectionType()
    {
        return AdaptedObject.ConnectionType;
    }

    public string? GetSource()
    {
        return (AdaptedObject as Melnotro.Designer.SystemDesign.ExternalData.IExternalDataConsumer)?.Source.SourceProject;
    }

    public int GetPhysicalConnectionCount()
    {
        physicalConnections = AdaptedObject.GetPhysicalConnections().ToArray();
        return physicalConnections.Length;
    }

    public ISdPhysicalConnection GetPhysicalConnection(int argIndex)
    {
        return AdapterFactory.GetAdapter<ISdPhysicalConnection>(physicalConnections[argIndex]);
    }

    public int GetEntryCount()
    {
        connectionEntries = AdaptedObject.GetEntries().ToArray();
        return connectionEntries.Length;
    }

    public ISdEntry? GetEntry(int index)
    {
        return AdapterFactory.GetAdapter<ISdEntry>(connectionEntries[index]);
    }

    /// <summary>
    /// Any temporary components are appended after the connection's own. If the connection gives a
    /// null component sequence, the result stays null and the count is 0, even when temporary
    /// components exist.
    /// </summary>
    public int GetComponentCount()
    {
        var connectionComponents = AdaptedObject.GetConnectionComponents();
        if (temporaryComponents != null)
        {
            connectionComponents = connectionComponents?.Concat(temporaryComponents);
        }
        components = connectionComponents?.ToArray();
        return components?.Length ?? 0;
    }

    public ISdComponent GetComponent(int index)
    {
        return AdapterFactory.GetAdapter<ISdComponent>(components[index]);
    }

    /// <summary>
    /// A null sequence from the connection gives a count of 0.
    /// </summary>
    public int GetInternalConnectionCount()
    {
        internalConnections = AdaptedObject.GetInternalConnections()?.ToArray();
        return internalConnections?.Length ?? 0;
    }

    public ISdInternalConnection GetInternalConnection(int index)
    {
        return AdapterFactory.GetAdapter<ISdInternalConnection>(internalConnections[index]);
    }

    /// <summary>
    /// Must run before GetComponentCount for its results to be counted. It clears the previous list
    /// first, so a connection that is not a CompoundConnection ends with no temporary components.
    /// </summary>
    public void InitializeTemporaryComponents()
    {
        temporaryComponents = null;
        if (AdaptedObject is not Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections.CompoundConnection compoundConnection)
        {
            return;
        }

        List<Component> tempComponents = new List<Component>();
        foreach (ConnectionEntriesConnection entriesConnection in compoundConnection.ConnectionEntriesConnections)
        {
            ConnectionEntry connectionEntry1 = entriesConnection.ConnectionEntry1;
            ConnectionEntry connectionEntry2 = entriesConnection.ConnectionEntry2;
            // An entries connection missing either end is skipped, because each temporary
            // component is built from both entries.
            if (connectionEntry1 == null || connectionEntry2 == null)
            {
                continue;
            }

            // cpti numbers the physical connections of this entries connection from 1, and pti
            // numbers the NoPins within one physical connection from 1. For example, a second
            // physical connection with two NoPins yields components (2,1) and (2,2), both
            // designated "nc_2". Numbering restarts for each entries connection.
            int cpti = 0;
            foreach (PhysicalConnection physicalConnection in entriesConnection.PhysicalConnections)
            {
                cpti++;
                int pti = 0;
                foreach (NoPin noPin in physicalConnection.Pins.OfType<NoPin>())
                {
                    NoConnectTemporaryComponent temporaryComponent = new NoConnectTemporaryComponent(connectionEntry1, connectionEntry2, noPin, cpti, ++pti);
                    temporaryComponent.Designator =$"nc_{cpti}";
                    noPin.SetComponent(temporaryComponent);
                    tempComponents.Add(temporaryComponent);
                }
            }
        }
        temporaryComponents = tempComponents.ToArray();
    }
}
