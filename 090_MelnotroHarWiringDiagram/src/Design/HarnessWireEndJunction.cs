/*
 * Represents the end point of a harness wire, which links to a single object through
 * ConnectedObjectId. That object can be a pin, splice, shield with connection, no-connect or wire
 * break. Each kind has its own list of candidate ids filled by unprocessed connect calls. A
 * processed call promotes a listed candidate to the shared ConnectedObjectId. The Disconnect
 * methods of each kind either remove one candidate or hand over the whole list, while
 * DisconnectObject clears the link.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.WiringDiagram.Design;

public class HarnessWireEndJunction : HarnessJunction
{
    #region Data

    /// <summary>
    /// Five candidate lists, one per kind of object, all feeding the single ConnectedObjectId slot;
    /// each instance owns its lists.
    /// </summary>
    private List<Layer2Id> connectedPinsIdsUnprocessed;
    private List<Layer2Id> connectedSplicesIdsUnprocessed;
    private List<Layer2Id> connectedShieldsWithConnectionIdsUnprocessed;
    private List<Layer2Id> connectedNoConnectsIdsUnprocessed;
    private List<Layer2Id> connectedWireBreaksIdsUnprocessed;

    #endregion

    #region Properties

    /// <summary>
    /// One slot shared by every kind, so a processed connect of any kind replaces a link made by
    /// another kind.
    /// </summary>
    public Layer2Id ConnectedObjectId { get; private set; }

    /// <summary>
    /// Returns the linked object whatever its kind, so a splice or wire break id also appears here
    /// as the pin.
    /// </summary>
    public override Layer2Id PinId => ConnectedObjectId;

    /// <summary>
    /// True for any linked object, not only pins; false only after DisconnectObject or when
    /// constructed with Layer2Id.Empty.
    /// </summary>
    public override bool HasPin()
    {
        return ConnectedObjectId != Layer2Id.Empty;
    }

    public IReadOnlyList<Layer2Id> ConnectedPinsIdsUnprocessed => connectedPinsIdsUnprocessed;
    public IReadOnlyList<Layer2Id> ConnectedSplicesIdsUnprocessed => connectedSplicesIdsUnprocessed;

    public IReadOnlyList<Layer2Id> ConnectedShieldsWithConnectionIdsUnprocessed =>
        connectedShieldsWithConnectionIdsUnprocessed;

    public IReadOnlyList<Layer2Id> ConnectedNoConnectsIdsUnprocessed => connectedNoConnectsIdsUnprocessed;
    public IReadOnlyList<Layer2Id> ConnectedWireBreaksIdsUnprocessed => connectedWireBreaksIdsUnprocessed;

    protected override string DebuggerDisplay => $"HarnessWireEndJunction {Location} ({Id})";

    #endregion

    #region Constructors

    public HarnessWireEndJunction(Point location, HarnessWire ownerObject, Layer2Id connectedObjectId)
        : base(location, ownerObject)
    {
        // Unlike the candidate lists, the link can be set directly at construction without going
        // through a candidate list.
        ConnectedObjectId = connectedObjectId;
        connectedPinsIdsUnprocessed = new List<Layer2Id>();
        connectedSplicesIdsUnprocessed = new List<Layer2Id>();
        connectedShieldsWithConnectionIdsUnprocessed = new List<Layer2Id>();
        connectedNoConnectsIdsUnprocessed = new List<Layer2Id>();
        connectedWireBreaksIdsUnprocessed = new List<Layer2Id>();
    }

    public HarnessWireEndJunction(HarnessWireEndJunction harnessWireEndJunction, HarnessWire ownerObject) : base(
        harnessWireEndJunction, ownerObject)
    {
        ConnectedObjectId = harnessWireEndJunction.ConnectedObjectId;
        // Each list is copied into a new one so the clone's candidates change independently of the
        // source.
        connectedPinsIdsUnprocessed = new List<Layer2Id>(harnessWireEndJunction.connectedPinsIdsUnprocessed);
        connectedSplicesIdsUnprocessed = new List<Layer2Id>(harnessWireEndJunction.connectedSplicesIdsUnprocessed);
        connectedShieldsWithConnectionIdsUnprocessed =
            new List<Layer2Id>(harnessWireEndJunction.connectedShieldsWithConnectionIdsUnprocessed);
        connectedNoConnectsIdsUnprocessed = new List<Layer2Id>(harnessWireEndJunction.connectedNoConnectsIdsUnprocessed);
        connectedWireBreaksIdsUnprocessed =
            new List<Layer2Id>(harnessWireEndJunction.connectedWireBreaksIdsUnprocessed);
    }

    #endregion

    #region Functions

    /// <summary>
    /// The owner must be a HarnessWire; any other HarnessLine makes the cast throw
    /// InvalidCastException.
    /// </summary>
    public override HarnessJunction Clone(HarnessLine ownerObject)
    {
        return new HarnessWireEndJunction(this, (HarnessWire)ownerObject);
    }

    /// <summary>
    /// Clears only the link; all five candidate lists are kept.
    /// </summary>
    public void DisconnectObject()
    {
        ConnectedObjectId = Layer2Id.Empty;
    }

    /// <summary>
    /// The unprocessed path adds pinId once, skipping duplicates. The processed path links it only
    /// if it is already a pin candidate and not the current link. For example, ConnectPin(P, false)
    /// followed by ConnectPin(P, true) links P, while ConnectPin(Q, true) alone changes nothing.
    /// The candidate stays listed after promotion.
    /// </summary>
    public override void ConnectPin(Layer2Id pinId, bool isProcessedConnection)
    {
        if (isProcessedConnection)
        {
            if (pinId != ConnectedObjectId && connectedPinsIdsUnprocessed.Contains(pinId))
            {
                ConnectedObjectId = pinId;
            }
        }
        else
        {
            if (!connectedPinsIdsUnprocessed.Contains(pinId))
            {
                connectedPinsIdsUnprocessed.Add(pinId);
            }
        }
    }

    /// <summary>
    /// Removes one pin candidate and reports whether it was present; ConnectedObjectId is left as
    /// is, even if it equals pinId.
    /// </summary>
    public bool DisconnectPin(Layer2Id pinId)
    {
        return connectedPinsIdsUnprocessed.Remove(pinId);
    }

    /// <summary>
    /// Gives the caller the pin candidate list itself and replaces it with an empty one. The
    /// inherited EmptyConnectedObjectsIds is returned when there is nothing to hand over.
    /// </summary>
    public IReadOnlyList<Layer2Id> DisconnectPins()
    {
        if (connectedPinsIdsUnprocessed.Count == 0)
        {
            return EmptyConnectedObjectsIds;
        }

        var pinsIds = connectedPinsIdsUnprocessed;
        connectedPinsIdsUnprocessed = new List<Layer2Id>();

        return pinsIds;
    }

    /// <summary>
    /// Same two-stage rule as ConnectPin, checked against splice candidates only; promoting a
    /// splice overwrites any linked pin.
    /// </summary>
    public void ConnectSplice(Layer2Id spliceId, bool isProcessedConnection)
    {
        if (isProcessedConnection)
        {
            if (spliceId != ConnectedObjectId && connectedSplicesIdsUnprocessed.Contains(spliceId))
            {
                ConnectedObjectId = spliceId;
            }
        }
        else
        {
            if (!connectedSplicesIdsUnprocessed.Contains(spliceId))
            {
                connectedSplicesIdsUnprocessed.Add(spliceId);
            }
        }
    }

    public bool DisconnectSplice(Layer2Id spliceId)
    {
        return connectedSplicesIdsUnprocessed.Remove(spliceId);
    }

    /// <summary>
    /// Same hand-over as DisconnectPins, applied to splice candidates.
    /// </summary>
    public IReadOnlyList<Layer2Id> DisconnectSplices()
    {
        if (connectedSplicesIdsUnprocessed.Count == 0)
        {
            return EmptyConnectedObjectsIds;
        }

        var splicesIds = connectedSplicesIdsUnprocessed;
        connectedSplicesIdsUnprocessed = new List<Layer2Id>();

        return splicesIds;
    }

    /// <summary>
    /// Same two-stage rule as ConnectPin, checked only against shield-with-connection candidates.
    /// </summary>
    public void ConnectShieldWithConnection(Layer2Id shieldWithConnectionId, bool isProcessedConnection)
    {
        if (isProcessedConnection)
        {
            if (shieldWithConnectionId != ConnectedObjectId &&
                connectedShieldsWithConnectionIdsUnprocessed.Contains(shieldWithConnectionId))
            {
                ConnectedObjectId = shieldWithConnectionId;
            }
        }
        else
        {
            if (!connectedShieldsWithConnectionIdsUnprocessed.Contains(shieldWithConnectionId))
            {
                connectedShieldsWithConnectionIdsUnprocessed.Add(shieldWithConnectionId);
            }
        }
    }

    public bool DisconnectShieldWithConnection(Layer2Id shieldWithConnectionId)
    {
        return connectedShieldsWithConnectionIdsUnprocessed.Remove(shieldWithConnectionId);
    }

    /// <summary>
    /// Same hand-over as DisconnectPins, applied to shield-with-connection candidates.
    /// </summary>
    public IReadOnlyList<Layer2Id> DisconnectShieldsWithConnection()
    {
        if (connectedShieldsWithConnectionIdsUnprocessed.Count == 0)
        {
            return EmptyConnectedObjectsIds;
        }

        var shieldsWithConnectionIds = connectedShieldsWithConnectionIdsUnprocessed;
        connectedShieldsWithConnectionIdsUnprocessed = new List<Layer2Id>();

        return shieldsWithConnectionIds;
    }

    /// <summary>
    /// Same two-stage rule as ConnectPin, checked only against no-connect candidates.
    /// </summary>
    public void ConnectNoConnect(Layer2Id noConnectId, bool isProcessedConnection)
    {
        if (isProcessedConnection)
        {
            if (noConnectId != ConnectedObjectId && connectedNoConnectsIdsUnprocessed.Contains(noConnectId))
            {
                ConnectedObjectId = noConnectId;
            }
        }
        else
        {
            if (!connectedNoConnectsIdsUnprocessed.Contains(noConnectId))
            {
                connectedNoConnectsIdsUnprocessed.Add(noConnectId);
            }
        }
    }

    public bool DisconnectNoConnect(Layer2Id noConnectId)
    {
        return connectedNoConnectsIdsUnprocessed.Remove(noConnectId);
    }

    /// <summary>
    /// Same hand-over as DisconnectPins, applied to no-connect candidates.
    /// </summary>
    public IReadOnlyList<Layer2Id> DisconnectNoConnects()
    {
        if (connectedNoConnectsIdsUnprocessed.Count == 0)
        {
            return EmptyConnectedObjectsIds;
        }

        var noConnectsIds = connectedNoConnectsIdsUnprocessed;
        connectedNoConnectsIdsUnprocessed = new List<Layer2Id>();

        return noConnectsIds;
    }

    /// <summary>
    /// Same two-stage rule as ConnectPin, checked only against wire-break candidates.
    /// </summary>
    public void ConnectWireBreak(Layer2Id wireBreakId, bool isProcessedConnection)
    {
        if (isProcessedConnection)
        {
            if (wireBreakId != ConnectedObjectId && connectedWireBreaksIdsUnprocessed.Contains(wireBreakId))
            {
                ConnectedObjectId = wireBreakId;
            }
        }
        else
        {
            if (!connectedWireBreaksIdsUnprocessed.Contains(wireBreakId))
            {
                connectedWireBreaksIdsUnprocessed.Add(wireBreakId);
            }
        }
    }

    public bool DisconnectWireBreak(Layer2Id wireBreakId)
    {
        return connectedWireBreaksIdsUnprocessed.Remove(wireBreakId);
    }

    /// <summary>
    /// Same hand-over as DisconnectPins, applied to wire-break candidates.
    /// </summary>
    public IReadOnlyList<Layer2Id> DisconnectWireBreaks()
    {
        if (connectedWireBreaksIdsUnprocessed.Count == 0)
        {
            return EmptyConnectedObjectsIds;
        }

        var wireBreaksIds = connectedWireBreaksIdsUnprocessed;
        connectedWireBreaksIdsUnprocessed = new List<Layer2Id>();

        return wireBreaksIds;
    }

    #endregion
}
