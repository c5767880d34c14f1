/*
 * Keeps a location-indexed record of harness wire connection points and pushes it to the universal
 * document that owns the harness document. Changes are gathered in a batch. InitChangingProcess
 * opens the batch, and RemoveConnectionsByOwnerObjectId drops an owner's stored entries while it
 * is open. FinishChangingProcess merges the batch into the internal maps, recomputes
 * pin-connection flags, exports every stored location and closes the batch. Outside that
 * Init/Finish window, removal and finishing return without effect. The two internal maps index the
 * same ConnectionInfo objects, one by point and one by owning object id.
 */
using Melnotro.Har.Base.DesignUtils.Interfaces;
using Melnotro.Har.Base.Editor;
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Extensions;
using rt_basic;
using Rt_Schematic;

namespace Melnotro.Har.Base.DesignUtils;

public abstract class HarnessDocumentConnectionsArrayManager : IHarnessDocumentConnectionsArrayManager
{
    #region Properties

    private Design.HarnessDocument Document { get; }
    /// <summary>
    /// Non-null only between InitChangingProcess and FinishChangingProcess; nothing in this class
    /// adds entries, and its contents are merged when the batch finishes.
    /// </summary>
    protected MultiMap<Layer2Id, Design.ConnectionInfo>? ChangedConnectionsMap { get; private set; }
    /// <summary>
    /// One point can hold several ConnectionInfo entries; their count becomes the terminal count
    /// exported for that point.
    /// </summary>
    private MultiMap<Point, Design.ConnectionInfo> ConnectionsInLocationMap { get; } = new();
    private MultiMap<Layer2Id, Design.ConnectionInfo> ObjectIdToOwnedConnectionsMap { get; } = new();

    #endregion

    protected HarnessDocumentConnectionsArrayManager(Design.HarnessDocument document)
    {
        Document = document;
    }

    #region Public methods

    public void InitChangingProcess()
    {
        ChangedConnectionsMap = new MultiMap<Layer2Id, Design.ConnectionInfo>();
    }

    public void RemoveConnectionsByOwnerObjectId(Layer2Id ownerObjectId)
    {
        // Ids with no stored connections are ignored; otherwise each of their entries is also
        // removed from the location map.
        if (!InChangingProcess() || !ObjectIdToOwnedConnectionsMap.TryRemove(ownerObjectId, out var connections))
        {
            return;
        }

        foreach (var connection in connections)
        {
            ConnectionsInLocationMap.Remove(connection.Location, connection);
        }
    }

    public void FinishChangingProcess(CommandsExecutor? commandsExecutor = null)
    {
        if (!InChangingProcess())
        {
            return;
        }

        // The merge must come first because the flag update looks up locations in
        // ConnectionsInLocationMap, and the export then reads the updated IsPinConnection values.
        PopulateChangesInternally();

        // This method needs to be called after all connections for currently processed data changes are added
        UpdateIsPinConnectionStates(commandsExecutor);

        PopulateChangesExternally();

        // Clearing the map closes the batch, so a repeated Finish call returns at once.
        ChangedConnectionsMap = null;
    }

    #endregion

    #region Helper methods

    protected bool InChangingProcess()
        => ChangedConnectionsMap is not null;

    private void PopulateChangesInternally()
    {
        foreach (var connectionInfo in ChangedConnectionsMap!.Values
                     .SelectMany(changedConnection => changedConnection))
        {
            // Only entries the location map actually accepts are recorded under their owner, so a
            // duplicate at the same point does not get a second owner entry.
            if (ConnectionsInLocationMap.AddIfNotExists(connectionInfo.Location, connectionInfo, out _))
            {
                ObjectIdToOwnedConnectionsMap.Add(connectionInfo.OwnerObjectId, connectionInfo);
            }
        }
    }

    private void PopulateChangesExternally()
    {
        // Without a universal document owner nothing is exported, though the internal maps were
        // already updated.
        var universalDocument = Document.DataObject.GetOwner() as SCHInterfaces.IUniversalDocument;
        if (universalDocument is null)
        {
            return;
        }

        var connectionsInfo = new List<(TLocation location, int pinCount, Rt_Schematic.TSize maxPinType, bool isJunctionConnection,
            bool isPinConnection)>();
        foreach (var connectionPoint in ConnectionsInLocationMap.Keys)
        {
            var connectionLocation = connectionPoint.ToLocation();
            var connection = ConnectionsInLocationMap[connectionPoint];
            var connectionTerminalsCount = connection.Count;
            var maxTerminalType = Rt_Schematic.TSize.eZeroSize;
            var isPinConnection = false;
            // For example, two entries at one point, one of them flagged as a pin connection, give
            // a count of 2, the larger of their sizes, and true.
            foreach (var terminalInfo in connection)
            {
                if (terminalInfo.Size > maxTerminalType)
                {
                    maxTerminalType = terminalInfo.Size;
                }

                isPinConnection |= terminalInfo.IsPinConnection;
            }

            // The junction flag is passed as false for every location.
            connectionsInfo.Add((connectionLocation, connectionTerminalsCount, maxTerminalType, false, isPinConnection));
        }

        ((Melnotro.Sch.DataModel.EngineObjects.Interfaces.BaseObjects.IConnectionsArrayExt)universalDocument.GetState_HarnessWireConnections()).UpdateConnections(connectionsInfo);
    }

    /// <summary>
    /// Clears both internal maps but not ChangedConnectionsMap, so an open batch stays open.
    /// </summary>
    public void ClearInternalArray()
    {
        ConnectionsInLocationMap.Clear();
        ObjectIdToOwnedConnectionsMap.Clear();
    }

    /// <summary>
    /// With an executor, old locations of changed or deleted objects are set false and then new
    /// locations of added or changed objects are set true; pins touched there are skipped in the
    /// final pass, which sets every other connect location true.
    /// </summary>
    private void UpdateIsPinConnectionStates(CommandsExecutor? commandsExecutor)
    {
        List<Layer2Id>? changedPinsIds = null;
        void AddChangedPinId(Layer2Id changedPinId)
        {
            // Allocated lazily, so it stays null when there is no executor or no matching change,
            // and the final loop checks for that.
            changedPinsIds ??= new List<Layer2Id>();

            if (!changedPinsIds.Contains(changedPinId))
            {
                changedPinsIds.Add(changedPinId);
            }
        }

        void UpdateConnections(Design.PlaceableObject objectInstance, bool value)
        {
            if (objectInstance is Design.Interfaces.IConnectLocations connectionObject)
            {
                foreach (var (pinId, location) in connectionObject.GetConnectLocations())
                {
                    AddChangedPinId(pinId);
                    UpdatePinConnectionStates(location, value);
                }
            }
        }

        if (commandsExecutor is not null)
        {
            foreach (var changeData in commandsExecutor.GetChanges<Design.PlaceableObject>(
                         change => !change.IsAdded && change.OrgObject is Design.Interfaces.IConnectLocations))
            {
                UpdateConnections(changeData.OrgObject, false);
            }

            foreach (var changeData in commandsExecutor.GetChanges<Design.PlaceableObject>(
                         change => !change.IsDeleted && change.NewObject is Design.Interfaces.IConnectLocations))
            {
                UpdateConnections(changeData.NewObject, true);
            }
        }

        foreach (var placeableObject in Document.GetPlaceableObjectsByType<Design.Interfaces.IConnectLocations>())
        {
            foreach (var (pinId, location) in placeableObject.GetConnectLocations())
            {
                if (changedPinsIds is not null && changedPinsIds.Contains(pinId))
                {
                    continue;
                }

                UpdatePinConnectionStates(location, true);
            }
        }
    }

    private void UpdatePinConnectionStates(Point location, bool isPinConnected)
    {
        if (!ConnectionsInLocationMap.TryGetValue(location, out var connectionsInfo))
        {
            // There is no connection at supplied location
            return;
        }

        foreach (var connectionInfo in connectionsInfo)
        {
            // Sets the flag on every entry stored at the point, not only the one belonging to the
            // pin being handled.
            connectionInfo.IsPinConnection = isPinConnected;
        }
    }

    #endregion
}
