/*
 * Keeps a group of connection ids that share one ConnectionType, together with a list of
 * ConnectionPoints, each of which records the ids of connections that meet near one location.
 * Points are matched by location: the first stored point that AreConnected reports within
 * proximityDelta is reused, and a new point is added only when none matches. The query methods
 * resolve the stored ids through a data provider into Connection objects, and from those gather
 * pins, junctions, segments, directive objects, net labels, bus entry endpoints or ESD names.
 * Result lists come from SchematicObjectPool and are tied to the caller's
 * PooledObjectsReturnScope. Temporary buffers and ProcessedObjects sets go back to the pool
 * through their own return scopes. When withoutRepetition is set, a pooled ProcessedObjects set
 * makes sure each id is handled only the first time it is seen.
 */
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Base.Collections;
using System.Runtime.CompilerServices;

namespace Melnotro.Sch.Core.Design;

public sealed class ConnectionLink : CoreObject, ILayer2ConnectionLink
{
    /// <summary>
    /// Assigned only in the constructors and never changed afterwards; Is and GetConnectionsType
    /// both read it.
    /// </summary>
    public ConnectionType ConnectionsType { get; }

    public ConnectionLink(Layer2Id id, ConnectionType connectionsType) : base(id)
    {
        ConnectionsType = connectionsType;
    }

    /// <summary>
    /// The owner is set before the lists are filled. Both lists are new instances belonging to this
    /// link, so later adds and removes on this link leave the source link's lists unchanged.
    /// </summary>
    public ConnectionLink(ConnectionLink connectionLink, CoreObject ownerObject) : base(connectionLink)
    {
        SetOwner(ownerObject);
        connectionsIds.AddRange(connectionLink.connectionsIds);
        connectionPoints.AddRange(connectionLink.connectionPoints);
        ConnectionsType = connectionLink.ConnectionsType;
    }

    /// <summary>
    /// AddConnection and Add append without checking for duplicates. List.Remove in
    /// RemoveConnection takes out only the first matching entry.
    /// </summary>
    private readonly List<Layer2Id> connectionsIds = [];
    /// <summary>
    /// Kept in insertion order, which decides which point GetConnectionPoint returns when more than
    /// one lies within the proximity delta.
    /// </summary>
    private readonly List<ConnectionPoint> connectionPoints = [];

    public void AddConnection(Layer2Id connectionId)
    {
        connectionsIds.Add(connectionId);
    }

    /// <summary>
    /// Appends every id of the other link and then merges its points by proximity. The other link
    /// is read but not cleared.
    /// </summary>
    public void Add(ConnectionLink link, int proximityDelta)
    {
        connectionsIds.AddRange(link.connectionsIds);
        MergeConnectionPoints(link, proximityDelta);
    }

    /// <summary>
    /// Each incoming point is looked up by its own location in this link's list. If a nearby point
    /// exists, the incoming ids are added to it through TryAddConnectionsIds. Otherwise the
    /// incoming point itself is appended. The list grows during the loop, so a later incoming point
    /// can merge into one that an earlier iteration appended.
    /// </summary>
    private void MergeConnectionPoints(ConnectionLink link, int proximityDelta)
    {
        foreach (ConnectionPoint linkConnectionPoint in link.connectionPoints)
        {
            ConnectionPoint? connectionPoint = GetConnectionPoint(linkConnectionPoint.Location, proximityDelta);

            if (connectionPoint != null)
            {
                connectionPoint.TryAddConnectionsIds(linkConnectionPoint.ConnectionsIds);
            }
            else
            {
                connectionPoints.Add(linkConnectionPoint);
            }
        }
    }

    public void RemoveConnection(Layer2Id connectionId)
    {
        connectionsIds.Remove(connectionId);

        RemoveConnectionFromConnectionPoints(connectionId);
    }

    /// <summary>
    /// Walks backwards so that RemoveAt(i) only shifts entries that have already been visited.
    /// </summary>
    private void RemoveConnectionFromConnectionPoints(Layer2Id connectionId)
    {
        for (int i = connectionPoints.Count - 1; i >= 0; i--)
        {
            ConnectionPoint connectionPoint = connectionPoints[i];

            // A point is dropped only when the id was actually removed and exactly one id is left.
            // For example, a point holding {A, B} loses A and is dropped because only B remains. A
            // point holding {A, B, C} keeps {B, C}, and a point that never held A is left
            // untouched.
            if (connectionPoint.RemoveConnectionId(connectionId) && connectionPoint.ConnectionsIds.Count == 1)
            {
                connectionPoints.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Records that two different connections meet at a location, reusing an existing point within
    /// proximityDelta or creating a new one.
    /// </summary>
    public void AddOrUpdateConnectionPoint(Point location, Layer2Id connection1Id, Layer2Id connection2Id, int proximityDelta)
    {
        // Equal ids return before any lookup, so a single connection on its own never creates or
        // changes a point.
        if (connection1Id == connection2Id)
        {
            return;
        }

        // When no nearby point exists, a new point is created at the exact requested location and
        // assigned to cp inside the Add call, so both branches continue with the same variable.
        if (GetConnectionPoint(location, proximityDelta) is not { } cp)
        {
            connectionPoints.Add(cp = new ConnectionPoint(location));
        }

        cp.TryAddConnectionId(connection1Id);
        cp.TryAddConnectionId(connection2Id);
    }

    /// <summary>
    /// Looks only at the id list; connection points are not considered.
    /// </summary>
    public bool IsEmpty()
    {
        return connectionsIds.Count == 0;
    }

    public bool Contains(Layer2Id connectionId)
    {
        return connectionsIds.Contains(connectionId);
    }

    /// <summary>
    /// Ids that do not resolve to a Connection are skipped, so an empty link, or one whose ids all
    /// fail to resolve, returns true. The pooled list is returned when the scope is disposed, and
    /// that includes the early return of false.
    /// </summary>
    public bool ContainsOnlyEmptyConnections(IObjectProvider objectProvider)
    {
        List<Connection> connections = SchematicObjectPool.GetList<Connection>();
        using var scope = ListReturnScope.For(connections);

        CollectConnections(objectProvider, connections);

        foreach (Connection connection in connections)
        {
            if (!connection.IsEmpty())
            {
                return false;
            }
        }

        return true;
    }

    public bool Is(ConnectionType type)
    {
        return ConnectionsType == type;
    }

    /// <summary>
    /// A linear scan that returns the first point in list order for which AreConnected holds, or
    /// null when there is none.
    /// </summary>
    public ConnectionPoint? GetConnectionPoint(Point location, int proximityDelta)
    {
        foreach (ConnectionPoint point in connectionPoints)
        {
            if (location.AreConnected(point.Location, proximityDelta))
            {
                return point;
            }
        }

        return null;
    }
    
    /// <summary>
    /// Hands out the live list behind a read-only interface, so the caller sees later changes made
    /// to this link.
    /// </summary>
    public IReadOnlyList<ConnectionPoint> GetConnectionPoints()
    {
        return connectionPoints;
    }

    public IReadOnlyList<Layer2Id> GetConnectionsIds()
    {
        return connectionsIds;
    }

    /// <summary>
    /// Returns the matched point's own id list, or the shared empty array when no point lies within
    /// the delta.
    /// </summary>
    public IReadOnlyList<Layer2Id> GetConnectionsIds(Point location, int proximityDelta)
    {
        if (GetConnectionPoint(location, proximityDelta) is { } connectionPoint)
        {
            return connectionPoint.ConnectionsIds;
        }

        return EmptyConnectionsIds;
    }

    /// <summary>
    /// The result list is taken from the pool and registered with the caller's scope through
    /// WithinScope.
    /// </summary>
    public List<Connection> GetConnections(IObjectProvider objectProvider, 
        in PooledObjectsReturnScope scope)
    {
        return GetConnections(connectionsIds, objectProvider, in scope);
    }
    
    public List<Connection> GetConnections(Point location, int proximityDelta,
        IObjectProvider objectProvider, 
        in PooledObjectsReturnScope scope)
    {
        return GetConnections(GetConnectionsIds(location, proximityDelta), objectProvider, in scope);
    }
    
    public void CollectConnections(IObjectProvider objectProvider, List<Connection> outputBuffer)
    {
        CollectConnections(connectionsIds, objectProvider, outputBuffer);
    }

    /// <summary>
    /// The overloads that work by location pass only the ids of the matched point, so connections
    /// elsewhere in the link are not included.
    /// </summary>
    private static List<Connection> GetConnections(IReadOnlyList<Layer2Id> connectionsIds,
        IObjectProvider objectProvider,
        in PooledObjectsReturnScope scope)
    {
        List<Connection> result = SchematicObjectPool.GetList<Connection>().WithinScope(in scope);
        CollectConnections(connectionsIds, objectProvider, result);

        return result;
    }

    /// <summary>
    /// Appends to outputBuffer without clearing it first, in stored id order. Ids that do not
    /// resolve to a Connection are skipped.
    /// </summary>
    private static void CollectConnections(IReadOnlyList<Layer2Id> connectionsIds, IObjectProvider objectProvider, List<Connection> outputBuffer)
    {
        for (int i = 0, count = connectionsIds.Count; i < count; i++)
        {
            Layer2Id connectionId = connectionsIds[i];
            
            if (objectProvider.GetObject(connectionId) is Connection connection)
            {
                outputBuffer.Add(connection);
            }
        }
    }
    
    public List<PinBase> GetConnectedPins(IMaskingDataProvider dataProvider, in PooledObjectsReturnScope scope)
    {
        return GetConnectedPins(dataProvider, ConnectionLinkQueryDelegates.PredicateTrue, in scope);
    }

    /// <summary>
    /// The shared buffer is cleared before each connection because CollectConnectedPins appends to
    /// it. No deduplication is done, so a pin reported by two connections appears twice in the
    /// result. The buffer goes back to the pool when bufferScope is disposed; the result stays with
    /// the caller's scope.
    /// </summary>
    public List<PinBase> GetConnectedPins(IMaskingDataProvider dataProvider, 
        Func<PinBase, IMaskingDataProvider, bool> predicate,
        in PooledObjectsReturnScope scope)
    {
        List<PinBase> result = SchematicObjectPool.GetList<PinBase>().WithinScope(in scope);
        List<PinBase> buffer = SchematicObjectPool.GetList<PinBase>();

        using var bufferScope = ListReturnScope.For(buffer);

        // The same CoreObjectProvider is passed to every connection's CollectConnectedPins call.
        IObjectProvider objectProvider = dataProvider.CoreObjectProvider;

        foreach (Layer2Id connectionsId in connectionsIds)
        {
            Connection? connection = dataProvider.GetCoreObject<Connection>(connectionsId);
            
            if (connection != null)
            {
                buffer.Clear();
                connection.CollectConnectedPins(objectProvider, buffer);
                
                foreach (PinBase pin in buffer)
                {
                    if (predicate(pin, dataProvider))
                    {
                        result.Add(pin);
                    }
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Because this is an iterator, nothing runs, and no list is taken from the pool, until
    /// enumeration starts. The finally block returns the buffer when enumeration finishes or the
    /// enumerator is disposed.
    /// </summary>
    private IEnumerable<Junction> GetJunctions(IDataProvider dataProvider)
    {
        List<Connection> connectionsBuffer = SchematicObjectPool.GetList<Connection>();

        try
        {
            CollectConnections(dataProvider.CoreObjectProvider, connectionsBuffer);
            
            foreach (Connection connection in connectionsBuffer)
            {
                IReadOnlyList<Junction> junctions = connection.GetJunctions();

                for (int i = 0, count = junctions.Count; i < count; i++)
                {
                    yield return junctions[i];
                }
            }
        }
        finally
        {
            SchematicObjectPool.Return(connectionsBuffer);
        }
    }
    
    /// <summary>
    /// Keeps every junction that passes the predicate, in id order and then in each connection's
    /// junction order, with no deduplication.
    /// </summary>
    public List<Junction> GetJunctions(IMaskingDataProvider dataProvider, 
        Func<Junction, IMaskingDataProvider, bool> predicate,
        in PooledObjectsReturnScope scope)
    {
        List<Junction> result = SchematicObjectPool.GetList<Junction>().WithinScope(in scope);

        foreach (Layer2Id connectionsId in connectionsIds)
        {
            Connection? connection = dataProvider.GetCoreObject<Connection>(connectionsId);

            if (connection != null)
            {
                IReadOnlyList<Junction> junctions = connection.GetJunctions();

                for (int i = 0, count = junctions.Count; i < count; i++)
                {
                    Junction junction = junctions[i];

                    if (predicate(junction, dataProvider))
                    {
                        result.Add(junction);
                    }
                }
            }
        }

        return result;
    }

    public Junction? GetFirstJunction(IMaskingDataProvider dataProvider)
    {
        return GetFirstJunction(dataProvider, ConnectionLinkQueryDelegates.PredicateTrue);
    }
    
    /// <summary>
    /// Follows the same order as GetJunctions and stops at the first junction that passes the
    /// predicate. Returns null when no stored connection resolves or none of their junctions pass.
    /// </summary>
    public Junction? GetFirstJunction(IMaskingDataProvider dataProvider, 
        Func<Junction, IMaskingDataProvider, bool> predicate)
    {
        foreach (Layer2Id connectionsId in connectionsIds)
        {
            Connection? connection = dataProvider.GetCoreObject<Connection>(connectionsId);

            if (connection != null)
            {
                IReadOnlyList<Junction> junctions = connection.GetJunctions();
                
                for (int i = 0, count = junctions.Count; i < count; i++)
                {
                    Junction junction = junctions[i];

                    if (predicate(junction, dataProvider))
                    {
                        return junction;
                    }
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Only an IDataProvider can resolve connections here. Any other provider gets an empty array,
    /// while an IDataProvider gets the lazy sequence from GetJunctions.
    /// </summary>
    public IEnumerable<ILayer2Junction> GetLayer2Junctions(IDataProviderBase dataProviderBase)
    {
        if (dataProviderBase is IDataProvider dataProvider)
        {
            return GetJunctions(dataProvider);
        }

        return Array.Empty<ILayer2Junction>();
    }
    
    public List<Segment> GetSegments(IMaskingDataProvider dataProvider, in PooledObjectsReturnScope scope)
    {
        return GetSegments(dataProvider, ConnectionLinkQueryDelegates.PredicateTrue, in scope);
    }
    
    /// <summary>
    /// Follows the same buffer pattern as GetConnectedPins, but gathers each connection's segments
    /// through CollectAllSegments.
    /// </summary>
    public List<Segment> GetSegments(IMaskingDataProvider dataProvider, 
        Func<Segment, IMaskingDataProvider, bool> predicate,
        in PooledObjectsReturnScope scope)
    {
        List<Segment> result = SchematicObjectPool.GetList<Segment>().WithinScope(in scope);
        List<Segment> segmentsBuffer = SchematicObjectPool.GetList<Segment>();

        using var bufferScope = ListReturnScope.For(segmentsBuffer);

        foreach (Layer2Id connectionsId in connectionsIds)
        {
            Connection? connection = dataProvider.GetCoreObject<Connection>(connectionsId);
            
            if (connection != null)
            {
                segmentsBuffer.Clear();
                connection.CollectAllSegments(segmentsBuffer);

                foreach (Segment segment in segmentsBuffer)
                {
                    if (predicate(segment, dataProvider))
                    {
                        result.Add(segment);
                    }
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Lazy: ids are produced while the caller enumerates, through GetObjectsIds.
    /// </summary>
    public IEnumerable<Layer2Id> GetDirectiveObjectsIds(IDataProvider dataProvider,
        bool withoutRepetition = false)
    {
        return GetObjectsIds(dataProvider, static connection => connection.GetDirectiveObjectsIds(), withoutRepetition);
    }

    public List<DirectiveObject> GetDirectiveObjects(IMaskingDataProvider dataProvider, 
        bool withoutRepetition,
        in PooledObjectsReturnScope scope)
    {
        return GetDirectiveObjects(withoutRepetition, dataProvider, ConnectionLinkQueryDelegates.PredicateTrue, in scope);
    }
    
    public List<DirectiveObject> GetDirectiveObjects(bool withoutRepetition, 
        IMaskingDataProvider dataProvider,
        Func<DirectiveObject, IMaskingDataProvider, bool> predicate,
        in PooledObjectsReturnScope scope)
    {
        List<DirectiveObject> result = SchematicObjectPool.GetList<DirectiveObject>().WithinScope(in scope);

        CollectObjectsFromConnections(withoutRepetition, dataProvider,
            ConnectionLinkQueryDelegates.SelectConnectionDirectiveObjectsIds, predicate, result);
        
        return result;
    }
    
    /// <summary>
    /// Gathers directive objects attached directly to the connections and also those attached to
    /// the connections' blankets. GetNoErcsWithTheseFromBlankets runs the same walk with NoErc as
    /// the element type.
    /// </summary>
    public List<DirectiveObject> GetDirectiveObjectsWithTheseFromBlankets(bool withoutRepetition, 
        IMaskingDataProvider dataProvider,
        Func<DirectiveObject, IMaskingDataProvider, bool> predicate,
        in PooledObjectsReturnScope scope)
    {
        List<DirectiveObject> result = SchematicObjectPool.GetList<DirectiveObject>().WithinScope(in scope);

        CollectDirectiveObjectsWithTheseFromBlankets(withoutRepetition, dataProvider, predicate, result);
        
        return result;
    }
    
    public List<NoErc> GetNoErcsWithTheseFromBlankets(bool withoutRepetition, 
        IMaskingDataProvider dataProvider,
        Func<DirectiveObject, IMaskingDataProvider, bool> predicate,
        in PooledObjectsReturnScope scope)
    {
        List<NoErc> result = SchematicObjectPool.GetList<NoErc>().WithinScope(in scope);

        CollectDirectiveObjectsWithTheseFromBlankets(withoutRepetition, dataProvider, predicate, result);

        return result;
    }
    
    /// <summary>
    /// Works in two passes. The first collects directive objects attached directly to each
    /// connection. The second collects those held by each connection's blankets. With
    /// withoutRepetition set, one ProcessedObjects set is shared by directive ids and blanket ids.
    /// An object reachable both directly and through a blanket is then added once, by the first
    /// pass, and a blanket shared by two connections is walked once.
    /// </summary>
    private void CollectDirectiveObjectsWithTheseFromBlankets<T>(bool withoutRepetition, 
        IMaskingDataProvider dataProvider,
        Func<T, IMaskingDataProvider, bool> predicate,
        List<T> outputBuffer)
        where T : DirectiveObject
    {
        ProcessedObjects<Layer2Id> processedObjects = SchematicObjectPool.GetProcessedObjects<Layer2Id>();

        void ProcessDirectiveObjectId(IMaskingDataProvider maskingDataProvider, Layer2Id directiveObjectId)
        {
            // The id is marked as processed before the predicate runs, so an object rejected once
            // is not offered again through another connection or blanket.
            if (withoutRepetition && !processedObjects.ProcessObject(directiveObjectId))
            {
                return;
            }

            T? directiveObject = maskingDataProvider.GetObject<T>(directiveObjectId);

            if (directiveObject is not null &&
                predicate(directiveObject, maskingDataProvider))
            {
                outputBuffer.Add(directiveObject);
            }
        }

        // Declared before both loops, so the pooled set goes back to the pool when the method
        // returns.
        using var scope = ProcessedObjectsReturnScope.For(processedObjects);

        foreach (Layer2Id connectionsId in connectionsIds)
        {
            Connection connection = dataProvider.GetObject<Connection>(connectionsId);
            
            IReadOnlyList<Layer2Id> objectIds = connection.GetDirectiveObjectsIds();

            for (int i = 0, count = objectIds.Count; i < count; i++)
            {
                ProcessDirectiveObjectId(dataProvider, objectIds[i]);
            }
        }

        foreach (Layer2Id connectionsId in connectionsIds)
        {
            Connection connection = dataProvider.GetObject<Connection>(connectionsId);

            IReadOnlyList<Layer2Id> blanketIds = connection.GetBlanketsIds();

            for (int i = 0, count = blanketIds.Count; i < count; i++)
            {
                Layer2Id blanketId = blanketIds[i];
                
                // Marks the blanket id itself, so a second connection that refers to the same
                // blanket skips it entirely.
                if (withoutRepetition && !processedObjects.ProcessObject(blanketId))
                {
                    continue;
                }

                // Blanket ids that do not resolve to a Blanket are skipped after being marked as
                // processed.
                if (dataProvider.GetCoreObject(blanketId) is Blanket blanket)
                {
                    IReadOnlyList<Layer2Id> objectIds = blanket.GetDirectiveObjectsIds();

                    for (int j = 0, countIds = objectIds.Count; j < countIds; j++)
                    {
                        ProcessDirectiveObjectId(dataProvider, objectIds[j]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Lazy sequence of the blanket ids of all stored connections, produced through GetObjectsIds.
    /// </summary>
    public IEnumerable<Layer2Id> GetBlanketsIds(IDataProvider dataProvider, bool withoutRepetition)
    {
        return GetObjectsIds(dataProvider, static connection => connection.GetBlanketsIds(), withoutRepetition);
    }

    public IEnumerable<Layer2Id> GetNetLabelsIds(IDataProvider dataProvider, bool withoutRepetition = false)
    {
        return GetObjectsIds(dataProvider, static connection => connection.GetNetLabelsIds(), withoutRepetition);
    }
    
    public List<NetLabel> GetNetLabels(IMaskingDataProvider dataProvider, 
        bool withoutRepetition, 
        PooledObjectsReturnScope scope)
    {
        return GetNetLabels(withoutRepetition, dataProvider, ConnectionLinkQueryDelegates.PredicateTrue, in scope);
    }
    
    /// <summary>
    /// Reads each connection's net label ids through the shared selector delegate and keeps the
    /// resolved NetLabels that pass the predicate.
    /// </summary>
    public List<NetLabel> GetNetLabels(bool withoutRepetition, 
        IMaskingDataProvider dataProvider,
        Func<NetLabel, IMaskingDataProvider, bool> predicate,
        in PooledObjectsReturnScope scope)
    {
        List<NetLabel> result = SchematicObjectPool.GetList<NetLabel>().WithinScope(in scope);

        CollectObjectsFromConnections(withoutRepetition, dataProvider,
            ConnectionLinkQueryDelegates.SelectConnectionNetLabelsIds, predicate, result);
        
        return result;
    }

    /// <summary>
    /// The lambda gives null for a connection that is not a Bus, and GetObjectsIds skips that
    /// connection.
    /// </summary>
    public IEnumerable<Layer2Id> GetBusEntryEndpointsIds(IDataProvider dataProvider, bool withoutRepetition = false)
    {
        return GetObjectsIds(dataProvider,
            static connection => (connection as Bus)?.GetBusEntryEndpointsIds(), withoutRepetition);
    }

    public List<BusEntryEndpoint> GetBusEntryEndpoints(IMaskingDataProvider dataProvider,
        bool withoutRepetition, 
        PooledObjectsReturnScope scope)
    {
        return GetBusEntryEndpoints(withoutRepetition, dataProvider, ConnectionLinkQueryDelegates.PredicateTrue, in scope);
    }

    public List<BusEntryEndpoint> GetBusEntryEndpoints(bool withoutRepetition,
        IMaskingDataProvider dataProvider,
        Func<BusEntryEndpoint, IMaskingDataProvider, bool> predicate,
        in PooledObjectsReturnScope scope)
    {
        List<BusEntryEndpoint> result = SchematicObjectPool.GetList<BusEntryEndpoint>().WithinScope(in scope);

        CollectObjectsFromConnections(withoutRepetition, dataProvider,
            ConnectionLinkQueryDelegates.SelectConnectionBusEntryEndpointsIds, predicate, result);
        
        return result;
    }

    /// <summary>
    /// Every connection resolved through ObjectProvider is offered as a candidate, in stored id
    /// order. Which pair wins is decided inside BestEsdInterfaceAndSignalFinder.
    /// </summary>
    public (string, string) GetEsdInterfaceAndSignalNames(IDataProvider dataProvider)
    {
        List<Connection> connections = SchematicObjectPool.GetList<Connection>();
        using var scope = ListReturnScope.For(connections);

        BestEsdInterfaceAndSignalFinder esdInterfaceAndSignalFinder = default;

        CollectConnections(dataProvider.ObjectProvider, connections);
        
        foreach (Connection connection in connections)
        {
            esdInterfaceAndSignalFinder.AddCandidate(connection.EsdInterfaceName, connection.EsdSignalName);
        }

        return (esdInterfaceAndSignalFinder.BestInterfaceName, esdInterfaceAndSignalFinder.BestSignalName);
    }

    /// <summary>
    /// Iterator: the pooled set is taken on the first MoveNext and returned when enumeration ends
    /// or the enumerator is disposed. For example, if connection 1 lists [L1, L2] and connection 2
    /// lists [L2, L3], withoutRepetition true yields L1, L2, L3, while false yields L1, L2, L2, L3.
    /// </summary>
    private IEnumerable<Layer2Id> GetObjectsIds(IDataProvider dataProvider, 
        Func<Connection, IReadOnlyList<Layer2Id>?> accessFunc, 
        bool withoutRepetition)
    {
        ProcessedObjects<Layer2Id> processedObjects = SchematicObjectPool.GetProcessedObjects<Layer2Id>();

        using var scope = ProcessedObjectsReturnScope.For(processedObjects);

        foreach (Layer2Id connectionsId in connectionsIds)
        {
            IReadOnlyList<Layer2Id>? objectIds = accessFunc(dataProvider.GetObject<Connection>(connectionsId));
            
            if (objectIds is null)
            {
                continue;
            }

            for (int i = 0, count = objectIds.Count; i < count; i++)
            {
                Layer2Id objectId = objectIds[i];
                
                // When withoutRepetition is false, the short-circuit means ProcessObject is never
                // called and the set stays empty.
                if (!withoutRepetition || processedObjects.ProcessObject(objectId))
                {
                    yield return objectId;
                }
            }
        }
    }

    /// <summary>
    /// Same walk as GetObjectsIds, but eager. Each id is resolved to a CoreObject and kept only if
    /// it is a T that passes the predicate. The id is marked as processed before the type check and
    /// the predicate, so the same id is not tried again from another connection.
    /// </summary>
    private void CollectObjectsFromConnections<T>(bool withoutRepetition, 
        IMaskingDataProvider dataProvider,
        Func<Connection, IObjectProvider, IReadOnlyList<Layer2Id>?> accessFunc,
        Func<T, IMaskingDataProvider, bool> predicate,
        List<T> outputBuffer)
        where T : CoreObject
    {
        ProcessedObjects<Layer2Id> processedObjects = SchematicObjectPool.GetProcessedObjects<Layer2Id>();

        using var scope = ProcessedObjectsReturnScope.For(processedObjects);

        foreach (Layer2Id connectionsId in connectionsIds)
        {
            IReadOnlyList<Layer2Id>? objectIds =
                accessFunc(dataProvider.GetObject<Connection>(connectionsId), dataProvider.ObjectProvider);
            
            if (objectIds is null)
            {
                continue;
            }

            for (int i = 0, count = objectIds.Count; i < count; i++)
            {
                Layer2Id objectId = objectIds[i];
                
                if (withoutRepetition && !processedObjects.ProcessObject(objectId))
                {
                    continue;
                }

                if (dataProvider.GetCoreObject(objectId) is T directiveObject &&
                    predicate(directiveObject, dataProvider))
                {
                    outputBuffer.Add(directiveObject);
                }
            }
        }
    }

    /// <summary>
    /// One shared empty instance, so a location with no matching point does not allocate a new
    /// list.
    /// </summary>
    private static readonly IReadOnlyList<Layer2Id> EmptyConnectionsIds = Array.Empty<Layer2Id>();
    
    /// <summary>
    /// Returns the same value as the ConnectionsType property.
    /// </summary>
    public ConnectionType GetConnectionsType()
    {
        return ConnectionsType;
    }
}
