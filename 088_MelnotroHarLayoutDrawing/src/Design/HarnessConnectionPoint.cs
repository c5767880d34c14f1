/*
 * Models a placeable connection point in a layout drawing that keeps track of its connectors and
 * connected bundles. Connectors with a non-empty unique id are read from the data object, and
 * AssignConnector and ExcludeConnector keep that list free of repeated ids. Bundles are connected
 * in two stages: an unprocessed call adds the id to a candidate list, and a processed call copies
 * a candidate into the connected list. The point offers its own location as its only connect
 * location and creates associated parts through the layout component utilities.
 */
using System.Diagnostics;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Har.Base.DesignUtils;
using Melnotro.Har.LayoutDrawing.DesignUtils;
using Melnotro.Har.LayoutDrawing.DesignUtils.Interfaces;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Har.LayoutDrawing.Design;

[DebuggerDisplay("{DebuggerDisplay,nq}")]
public class HarnessConnectionPoint : PlaceableObject, IConnectLocations, IHarnessAssociatedPartsOwner
{
    #region Private backing fields

    /// <summary>
    /// Changed in place and never replaced, unlike the two bundle lists, which DisconnectBundles
    /// swaps for new ones.
    /// </summary>
    private readonly List<HarnessConnectionPointConnector> connectedConnectors;
    private List<Layer2Id> connectedBundlesIds;
    private List<Layer2Id> connectedBundlesIdsUnprocessed;

    #endregion

    #region Public properties

    public ISchDataHarnessLayoutConnectionPoint DataObject => base.DataObject as ISchDataHarnessLayoutConnectionPoint;

    public Rt_Schematic.THarnessLayoutConnectionPointStyle Style { get; }

    public IReadOnlyList<HarnessConnectionPointConnector> ConnectedConnectors => connectedConnectors;

    public IReadOnlyList<Layer2Id> ConnectedBundlesIds => connectedBundlesIds;

    public IReadOnlyList<Layer2Id> ConnectedBundlesIdsUnprocessed => connectedBundlesIdsUnprocessed;

    public IReadOnlyList<HarnessLayoutAssociatedPart> AssociatedParts { get; }

    public string Designator { get; }

    #endregion

    protected override string DebuggerDisplay => $"{nameof(HarnessConnectionPoint)} {Designator} {Location} ({Id})";

    #region Constructors

    public HarnessConnectionPoint(Layer2Id id, ISchDataHarnessLayoutConnectionPoint dataObject) : base(id, dataObject)
    {
        Style = dataObject.Style;
        // Data connectors whose unique id is empty are skipped.
        connectedConnectors = dataObject.Connectors.
            Where(dataConnector => dataConnector.GetState_UniqueId().Length > 0).
            Select(dataConnector => new HarnessConnectionPointConnector(
                new Layer2Id(dataConnector.GetState_UniqueId()), dataConnector)).ToList();
        connectedBundlesIds = new List<Layer2Id>();
        connectedBundlesIdsUnprocessed = new List<Layer2Id>();

        // A null designator text becomes an empty string.
        Designator = dataObject.GetDesignator().GetText() ?? string.Empty;

        // AssociatedParts stays null when the data object does not own associated parts. Each part
        // gets a name built from the designator and a 1-based index; for designator CP1, the
        // second part is named CP1_Associated2.
        if (dataObject is ISchDataHarnessAssociatedPartsOwner associatedPartsOwner)
        {
            AssociatedParts = associatedPartsOwner.AssociatedParts.Select((item, index) =>
                new HarnessLayoutAssociatedPart(new Layer2Id(item.GetUniqueId()), this, item,
                    $"{Designator}_Associated{index + 1}")).ToList();
        }
    }

    /// <summary>
    /// This constructor is used by the cloning routine.
    /// </summary>
    public HarnessConnectionPoint(HarnessConnectionPoint harnessConnectionPoint) :
        base(harnessConnectionPoint)
    {
        Style = harnessConnectionPoint.Style;
        connectedConnectors = harnessConnectionPoint.ConnectedConnectors.
            Select(connector => new HarnessConnectionPointConnector(connector)).ToList();
        // Both bundle lists are copied, so the clone's connections change independently of the
        // source.
        connectedBundlesIds = new List<Layer2Id>(harnessConnectionPoint.connectedBundlesIds);
        connectedBundlesIdsUnprocessed = new List<Layer2Id>(harnessConnectionPoint.connectedBundlesIdsUnprocessed);

        Designator = harnessConnectionPoint.Designator;
        // The associated parts are created again from the data object, with the clone as owner.
        if (harnessConnectionPoint.AssociatedParts != null &&
            harnessConnectionPoint.DataObject is ISchDataHarnessAssociatedPartsOwner associatedPartsOwner)
        {
            // Parts are only rebuilt when the source had any, and they use the same 1-based naming
            // as the main constructor.
            AssociatedParts = associatedPartsOwner.AssociatedParts.Select((item, index) =>
                new HarnessLayoutAssociatedPart(new Layer2Id(item.GetUniqueId()), this, item,
                    $"{Designator}_Associated{index + 1}")).ToList();
        }
    }

    #endregion

    #region Public methods

    public override void Accept(IObjectVisitor visitor)
    {
        if (visitor is IHarnessLayoutDrawingObjectsVisitor layoutDrawingObjectsVisitor)
        {
            layoutDrawingObjectsVisitor.Visit(this);
        }
    }

    #endregion

    #region Public methods to connect connection point connectors to bundles

    /// <summary>
    /// An id that is already present is ignored, and the connector assigned first is kept.
    /// </summary>
    public void AssignConnector(HarnessConnectionPointConnector connector)
    {
        Layer2Id connectorId = connector.Id;
        if (connectedConnectors.All(connectedConnector => connectedConnector.Id != connectorId))
        {
            connectedConnectors.Add(connector);
        }
    }

    /// <summary>
    /// Removes only the first connector with that id and returns quietly if none matches.
    /// </summary>
    public void ExcludeConnector(Layer2Id connectorId)
    {
        for (int i = 0; i < connectedConnectors.Count; i++)
        {
            if (connectedConnectors[i].Id == connectorId)
            {
                connectedConnectors.RemoveAt(i);
                return;
            }
        }
    }

    public void ConnectBundle(Layer2Id bundleId, bool isProcessedConnection)
    {
        if (isProcessedConnection)
        {
            // Example: with candidates [B1] and none connected, a processed call for B1 connects
            // it. A processed call for B2, which is not a candidate, is ignored, so the connected
            // list only takes ids that were candidates when they were added.
            if (!connectedBundlesIds.Contains(bundleId) && connectedBundlesIdsUnprocessed.Contains(bundleId))
            {
                connectedBundlesIds.Add(bundleId);
            }
        }
        else if (!connectedBundlesIdsUnprocessed.Contains(bundleId))
        {
            connectedBundlesIdsUnprocessed.Add(bundleId);
        }
    }

    /// <summary>
    /// The id is removed from both lists. The result reports only whether it was a candidate.
    /// </summary>
    public bool DisconnectBundle(Layer2Id bundleId)
    {
        connectedBundlesIds.Remove(bundleId);
        return connectedBundlesIdsUnprocessed.Remove(bundleId);
    }

    public IReadOnlyList<Layer2Id> DisconnectBundles()
    {
        // With no candidates, a shared empty list is returned and the connected list is left as it
        // is.
        if (connectedBundlesIdsUnprocessed.Count == 0)
        {
            return EmptyConnectedObjectsIds;
        }

        // The connected list is reset, and the old candidate list object is handed to the caller,
        // who then holds it.
        connectedBundlesIds = new List<Layer2Id>();
        var oldConnectedBundleIds = connectedBundlesIdsUnprocessed;
        connectedBundlesIdsUnprocessed = new List<Layer2Id>();
        return oldConnectedBundleIds;
    }

    #endregion

    #region IConnectLocations implementation

    /// <summary>
    /// Yields a single pair of this point's id and location.
    /// </summary>
    public IEnumerable<(Layer2Id uniqueId, Point point)> GetConnectLocations() =>
        (Id, Location).ToSingleItemSequence();

    #endregion

    /// <summary>
    /// Creation is passed to HarnessLayoutComponentUtils along with the given designator.
    /// </summary>
    public IHarnessComponent CreateComponent(ISchDataHarnessComponent dataComponent, string designator) =>
        HarnessLayoutComponentUtils.CreateAssociatedPart(dataComponent, designator);
}
