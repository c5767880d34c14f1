/*
 * Clearance constraint set whose per-layer entries are read by count and index.
 */
namespace ConstraintsManager.Contracts.Integration.IPP.Pages;

public interface IClearanceConstraintSetEntity : IConstraintSetEntity
{
    int GetClearanceByLayerCount();
    IClearanceByLayerEntity GetClearanceByLayer(int index);
}
