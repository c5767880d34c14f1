/*
 * Keeps the in-memory harness document in step through command transactions and runs
 * auto-connection at the end of each one. The constructor seeds the auto-connector with the
 * document's existing placeable objects. StartTransaction creates a fresh CommandsExecutor and
 * clears the ids to auto-connect. Callers then register ids and execute commands through subclass
 * overrides. FinishTransaction runs the auto-connector over the registered ids, lets subclasses
 * collect objects, stores the executor's changes and drops the executor. UpdateDocument copies
 * document-level settings; when the size or unit system changes, it resets the auto-connector and
 * disconnects every object so that all of them are reconnected.
 */
using Melnotro.Har.Base.Editor;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.Objects.Extensions;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Extensions;
using Melnotro.Sch.Layer2Base.Utils;
using Rt_Schematic;

namespace Melnotro.Har.Base.DesignUtils;

public abstract class HarnessDocumentModelBuilder
{
    public Design.HarnessDocument Document { get; }
    private HarnessDocumentAutoConnector AutoConnector { get; }
    /// <summary>
    /// Holds the ids registered in the current transaction; FinishTransaction hands the
    /// auto-connector a membership test over this set.
    /// </summary>
    private HashSet<Layer2Id> AutoConnectObjectsIds { get; } = [];
    /// <summary>
    /// Null outside a transaction, so ExecuteCommand, FinishTransaction and UpdateDocument's
    /// reconnect path all need StartTransaction to have run first.
    /// </summary>
    protected CommandsExecutor CommandsExecutor { get; set; } = null!; // Assigned during StartTransaction

    #region Initializing

    protected HarnessDocumentModelBuilder(Design.HarnessDocument document, HarnessDocumentAutoConnector autoConnector)
    {
        Document = document;
        AutoConnector = autoConnector;

        AutoConnector.CollectPointsFromObjects(Document.GetPlaceableObjects());
    }

    #endregion

    #region Processing

    public void StartTransaction()
    {
        CommandsExecutor = new CommandsExecutor(Document, Document.IdGenerator);
        AutoConnectObjectsIds.Clear();
    }

    public void RegisterAutoConnectObjectId(Layer2Id autoConnectObjectId)
    {
        AutoConnectObjectsIds.Add(autoConnectObjectId);
    }

    public void UpdateDocument(ISchDataHarnessDocument dataDocument)
    {
        // The unit-system result is kept to decide whether to reset; the length-unit update's
        // result is not used here.
        var documentUnitSystemChanged = Document.UpdateUnitSystemIfNeeded(dataDocument.GetDisplayUnit().ToUnitSystem());
        Document.UpdateLengthUnitIfNeeded(dataDocument.LengthUnit);

        var (xSize, ySize, customXSize, customYSize, _) = dataDocument.GetBoundaries();
        Document.CustomXZones = customXSize;
        Document.CustomYZones = customYSize;
        Document.SnapGridSize = dataDocument.GetSnapGridSize();

        var documentSizeChanged = Document.UpdateSizesIfNeeded(xSize,
            ySize);

        // After a size change, UpdateDocumentDetails receives the whole document and the
        // unit-system-only call is skipped.
        if (documentSizeChanged)
        {
            var documentBoundingBox =
                BoundingRectangleCalculator.TryExpandBBox(dataDocument, Document.GetBoundingBox());
            AutoConnector.UpdateDocumentDetails(Document, documentBoundingBox);
        }
        else if (documentUnitSystemChanged)
        {
            AutoConnector.UpdateDocumentUnitSystem(Document.UnitSystem);
        }

        // Either change rebuilds the auto-connector content from all placeable objects and then
        // disconnects them for reconnection.
        if (documentSizeChanged || documentUnitSystemChanged)
        {
            AutoConnector.ResetContent(Document.GetPlaceableObjects());

            ReconnectObjects();
        }

        // Parameters are rebuilt and replaced on every call, whether or not anything else changed.
        var parameters = Layer1Utils.CollectParameters<Design.HarnessParameter>(dataDocument,
            (paramId, schParam) => new Design.HarnessParameter(paramId, schParam, Document)).ToList();
        Document.SetParameters(parameters);
    }

    public abstract void AddOrUpdateComponent(ISchDataHarnessComponent dataComponent, Layer2Id dataComponentId,
        bool deleteExisting);

    protected bool TryGetPointsToCreateJunctionsFrom(ISchDataWire dataWire,
        out IEnumerable<Point> junctionsPoints)
    {
        // Outside spatial analysis the points come from the data wire's vertices; a wire with zero
        // or one vertex yields an empty set and false.
        if (Document.State != Sch.Interfaces.Design.HarnessDocumentState.SpatialAnalysis)
        {
            // For junctions we need a uniform list of points in both "regular" mode and spatial analysis mode,
            // where the document is compiled
            // For files, points are in one of vertices properties/collections, for compiled documents we need a collection of ISchComplexDataPoint
            var dataVertices = dataWire.GetVertices();
            if (dataVertices.Count() <= 1)
            {
                junctionsPoints = [];
                return false;
            }

            junctionsPoints = dataVertices.GetPoints();
            return true;
        }

        // In spatial analysis the points come from the owning mechanical wire, and an owner that
        // is not an IWire also yields false.
        if (dataWire.GetOwner() is not SCHInterfaces.IWire mechanicalWire ||
            mechanicalWire.GetState_VerticesCount() <= 1)
        {
            junctionsPoints = [];
            return false;
        }

        junctionsPoints = mechanicalWire.GetPoints();
        return true;
    }

    #endregion

    #region Commands

    private void ReconnectObjects()
    {
        // Need to reconnect all objects, because the grid can change and result in a different set of auto-connected objects
        // Note: The 'ToList' is needed because the collection could be expanded in the foreach-loop
        foreach (var placeableObject in Document.GetPlaceableObjects().ToList())
        {
            RegisterAutoConnectObjectId(placeableObject.Id);
            // Only disconnects the object here; because its id was registered, FinishTransaction
            // auto-connects it again under the new grid.
            var command = GetDisconnectObjectCommand(placeableObject.GetType(), placeableObject.Id);
            if (command is not null)
            {
                ExecuteCommand(command);
            }
        }
    }

    protected abstract DisconnectObjectCommand? GetDisconnectObjectCommand(Type placeableObjectType,
        Layer2Id placeableObjectId);

    public abstract void DeleteObject<T>(Layer2Id dataObjectId) where T : Design.PlaceableObject;

    /// <summary>
    /// An unknown id returns silently; the delete command is chosen from the object's runtime type.
    /// </summary>
    public void DeleteObjectOfUnknownType(Layer2Id dataObjectId)
    {
        var placeableObject = Document.GetPlaceableObject(dataObjectId);
        if (placeableObject is null)
        {
            return;
        }

        var command = GetDeleteObjectCommand(placeableObject.GetType(), placeableObject.Id);
        if (command is not null)
        {
            ExecuteCommand(command);
        }
    }

    protected abstract DeleteObjectCommand? GetDeleteObjectCommand(Type placeableObjectType,
        Layer2Id placeableObjectId);

    public abstract void DeleteNonCanvasObject(Layer2Id dataObjectId);

    protected void ExecuteCommand(Command command)
    {
        CommandsExecutor.ExecuteCommand(command);
    }

    public bool FinishTransaction()
    {
        // The finally block ensures FinishConnectingProcess runs even when removing points,
        // creating connections or populating them throws.
        AutoConnector.InitConnectingProcess();
        bool documentChanged;
        try
        {
            var containsObject = (Layer2Id objectId) => AutoConnectObjectsIds.Contains(objectId);
            // Old points of registered objects are removed before new connections are created, so
            // stale positions do not join the new ones.
            AutoConnector.RemovePointsFromObjects(CommandsExecutor, containsObject);

            AutoConnector.CreateConnectionsBetweenObjects(CommandsExecutor, containsObject);

            AutoConnector.PopulateConnectionsToLayer1(CommandsExecutor);
        }
        finally
        {
            AutoConnector.FinishConnectingProcess(CommandsExecutor);
        }

        CollectObjects();

        // Changes are stored only after CollectObjects, so anything the subclass adds there is
        // included in the stored changes and the changed flag.
        CommandsExecutor.StoreChanges(out documentChanged);
        CommandsExecutor = null!; // Set to null, so new changes from Layer1 cannot be stored

        // Cached data is reset only after the changes are stored and the executor is released.
        ResetCachedLayer1Data();

        return documentChanged;
    }

    protected abstract void CollectObjects();
    protected abstract void ResetCachedLayer1Data();

    #endregion
}
