/*
 * Electrical diff pairs page entity: constraint sets read by count and index, and removal of a
 * given set.
 */
namespace ConstraintsManager.Contracts.Integration.IPP.Pages;

public interface IElectricalDiffPairsEntity : IBaseEntity, IConstraintsManagerEntity
{
    int GetConstraintSetCount();
    IElectricalDiffPairsConstraintSetEntity GetConstraintSet(int index);
    void RemoveConstraintSet(IElectricalDiffPairsConstraintSetEntity sourceObject);
}
