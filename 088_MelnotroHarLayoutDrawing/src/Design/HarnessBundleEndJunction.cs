/*
 * Represents one end of a harness bundle and tracks connection points in two stages: a list of
 * unprocessed candidate ids, and one ConnectedConnectionPointId picked from that list. An
 * unprocessed connect call records a candidate, and a later processed call promotes it. A
 * processed call made before the id is a candidate is therefore ignored. Removing by id or
 * clearing all touches only the candidate list, while the parameterless DisconnectConnectionPoint
 * clears only the chosen id.
 */
using System.Diagnostics;
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Harness = Melnotro.Har.Base.Design;

namespace Melnotro.Har.LayoutDrawing.Design;

[DebuggerDisplay("{DebuggerDisplay,nq}")]
public class HarnessBundleEndJunction : Harness.HarnessJunction
{
    public Layer2Id ConnectedConnectionPointId { get; private set; }

    private List<Layer2Id> connectedConnectionPointsIdsUnprocessed;
    public IReadOnlyList<Layer2Id> ConnectedConnectionPointsIdsUnprocessed => connectedConnectionPointsIdsUnprocessed;

    protected override string DebuggerDisplay => $"{nameof(HarnessBundleEndJunction)} {Location} ({Id})";

    #region Constructors

    public HarnessBundleEndJunction(Point location, HarnessBundle ownerObject, Layer2Id connectedConnectionPointId) :
        base(location, ownerObject)
    {
        // May be Layer2Id.Empty. This initial id is not added to the candidate list.
        ConnectedConnectionPointId = connectedConnectionPointId;
        connectedConnectionPointsIdsUnprocessed = new List<Layer2Id>();
    }

    /// <summary>
    /// This constructor is used by the cloning routine.
    /// </summary>
    public HarnessBundleEndJunction(HarnessBundleEndJunction harnessBundleEndJunction, HarnessBundle ownerObject) :
        base(harnessBundleEndJunction, ownerObject)
    {
        ConnectedConnectionPointId = harnessBundleEndJunction.ConnectedConnectionPointId;
        // Copied into a new list, so later connects on the clone do not change the source
        // junction.
        connectedConnectionPointsIdsUnprocessed = new List<Layer2Id>(harnessBundleEndJunction.
            connectedConnectionPointsIdsUnprocessed);
    }

    #endregion

    #region Public methods

    /// <summary>
    /// The cast throws if the owner is not a HarnessBundle.
    /// </summary>
    public override Harness.HarnessJunction Clone(Harness.HarnessLine ownerObject) =>
        new HarnessBundleEndJunction(this, (HarnessBundle)ownerObject);

    public void DisconnectConnectionPoint() => ConnectedConnectionPointId = Layer2Id.Empty;

    public void ConnectConnectionPoint(Layer2Id connectionPointId, bool isProcessedConnection)
    {
        if (isProcessedConnection)
        {
            // Example: with candidates [A, B] and A chosen, a processed call for B picks B. A
            // processed call for C, which is not a candidate, changes nothing, and neither does
            // one for A.
            if (connectionPointId != ConnectedConnectionPointId &&
                connectedConnectionPointsIdsUnprocessed.Contains(connectionPointId))
            {
                ConnectedConnectionPointId = connectionPointId;
            }
        }
        else if (!connectedConnectionPointsIdsUnprocessed.Contains(connectionPointId))
        {
            connectedConnectionPointsIdsUnprocessed.Add(connectionPointId);
        }
    }

    /// <summary>
    /// Returns true only if the id was a candidate. ConnectedConnectionPointId keeps its value even
    /// when it equals the removed id.
    /// </summary>
    public bool DisconnectConnectionPoint(Layer2Id connectionPointId) =>
        connectedConnectionPointsIdsUnprocessed.Remove(connectionPointId);

    public IReadOnlyList<Layer2Id> DisconnectConnectionPoints()
    {
        // With no candidates, a shared empty list is returned instead of allocating a new one.
        if (connectedConnectionPointsIdsUnprocessed.Count == 0)
        {
            return Harness.CoreObject.EmptyConnectedObjectsIds;
        }

        // The old list object is swapped out and returned, so the caller holds it and later
        // changes to this junction do not reach it.
        var oldConnectedConnectionPointsIdsUnprocessed = connectedConnectionPointsIdsUnprocessed;
        connectedConnectionPointsIdsUnprocessed = new List<Layer2Id>();
        return oldConnectedConnectionPointsIdsUnprocessed;
    }

    #endregion
}
