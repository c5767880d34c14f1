/*
 * Manages connections arrays. Its calls add, restore or remove connections taken from connection
 * junctions, segment midpoints and pin bases, or remove them by owner or associated object id.
 * InitChangingProcess and FinishChangingProcess frame these edits; FinishChangingProcess takes an
 * optional CommandExecutor that defaults to null. PopulateChangesExternally takes a delayed flag,
 * and ClearArrays empties the arrays.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.DesignUtils.ConnectionsArrays;

public interface IConnectionsArraysManager
{
    public void InitChangingProcess();

    public void AddConnectionsFromConnectionJunctions(Connection connection);

    public void AddOrUpdateConnectionsFromTheMiddleOfConnectionSegment(Connection connection, Layer2Id segmentJunction1Id,
        Layer2Id segmentJunction2Id, Base.Geometry.Point location, Layer2Id associatedObjectId);

    public void AddConnectionFromPinBase(PinBase pinBase);

    public void RestoreConnectionFromPinBase(PinBase pinBase);

    public void RemoveConnectionsByOwnerObjectId(Layer2Id ownerObjectId);

    public void RemoveUpdateOrRestoreConnectionsByAssociatedObjectId(Layer2Id associatedObjectId);

    public void FinishChangingProcess(CommandExecutor executor = null);

    public void PopulateChangesExternally(bool delayedPopulation);

    public void ClearArrays();
}
