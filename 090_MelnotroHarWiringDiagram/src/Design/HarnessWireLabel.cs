/*
 * Wraps a harness wire-label data object as a placeable item with fixed text and a wire link.
 * Candidate wire ids are collected by unprocessed ConnectWire calls, and a processed call promotes
 * one of them to ConnectedWireId. DisconnectWires hands the candidate list to the caller.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Har.WiringDiagram.DesignUtils.Interfaces;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Har.WiringDiagram.Design;

public class HarnessWireLabel : PlaceableObject
{
    #region Data

    /// <summary>
    /// Candidate wire ids; an id must be here before a processed ConnectWire can link it.
    /// </summary>
    private List<Layer2Id> connectedWiresIdsUnprocessed;

    #endregion

    #region Properties

    public ISchDataHarnessWireLabel? DataObject => base.DataObject as ISchDataHarnessWireLabel;

    public string Text { get; }
    public Layer2Id ConnectedWireId { get; private set; }
    public IReadOnlyList<Layer2Id> ConnectedWiresIdsUnprocessed => connectedWiresIdsUnprocessed;

    protected override string DebuggerDisplay => $"HarnessWireLabel \"{Text}\" ({Id})";

    #endregion

    #region Constructors

    public HarnessWireLabel(Layer2Id id, ISchDataHarnessWireLabel dataObject) : base(id, dataObject)
    {
        // Null text becomes an empty string, so Text is never null.
        Text = dataObject.GetText() ?? string.Empty;
        ConnectedWireId = dataObject.IsConnectedToAnyWire()
            ? new Layer2Id(dataObject.ConnectedWireUniqueId)
            : Layer2Id.Empty;
        connectedWiresIdsUnprocessed = new List<Layer2Id>();
    }

    public HarnessWireLabel(HarnessWireLabel harnessWireLabel) : base(harnessWireLabel)
    {
        Text = harnessWireLabel.Text;
        ConnectedWireId = harnessWireLabel.ConnectedWireId;
        // A new list, so the copy's candidates change independently of the source.
        connectedWiresIdsUnprocessed = new List<Layer2Id>(harnessWireLabel.connectedWiresIdsUnprocessed);
    }

    #endregion

    #region Functions

    public override void Accept(IObjectVisitor visitor)
    {
        (visitor as IHarnessWiringDiagramObjectsVisitor)?.Visit(this);
    }

    public void DisconnectWire()
    {
        ConnectedWireId = Layer2Id.Empty;
    }

    /// <summary>
    /// A processed call links wireId only if it is already a candidate and not the current link.
    /// Unprocessed calls add it once and ignore duplicates. Promotion keeps the id in the candidate
    /// list.
    /// </summary>
    public void ConnectWire(Layer2Id wireId, bool isProcessedConnection)
    {
        if (isProcessedConnection)
        {
            if (wireId != ConnectedWireId && connectedWiresIdsUnprocessed.Contains(wireId))
            {
                ConnectedWireId = wireId;
            }
        }
        else
        {
            if (!connectedWiresIdsUnprocessed.Contains(wireId))
            {
                connectedWiresIdsUnprocessed.Add(wireId);
            }
        }
    }

    /// <summary>
    /// Removes a candidate only and returns false if absent; ConnectedWireId is not cleared.
    /// </summary>
    public bool DisconnectWire(Layer2Id wireId)
    {
        return connectedWiresIdsUnprocessed.Remove(wireId);
    }

    /// <summary>
    /// Returns the list itself and replaces it, or the inherited EmptyConnectedObjectsIds when
    /// there are no candidates.
    /// </summary>
    public IReadOnlyList<Layer2Id> DisconnectWires()
    {
        if (connectedWiresIdsUnprocessed.Count == 0)
        {
            return EmptyConnectedObjectsIds;
        }

        var wiresIds = connectedWiresIdsUnprocessed;
        connectedWiresIdsUnprocessed = new List<Layer2Id>();

        return wiresIds;
    }

    #endregion
}
