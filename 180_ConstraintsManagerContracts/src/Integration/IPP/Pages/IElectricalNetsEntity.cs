/*
 * Electrical nets page entity: constraint sets read by count and index, and removal of a given
 * set.
 */
namespace ConstraintsManager.Contracts.Integration.IPP.Pages;

public interface IElectricalNetsEntity : IBaseEntity, IConstraintsManagerEntity
{
    int GetConstraintSetCount();
    IElectricalNetsConstraintSetEntity GetConstraintSet(int index);
    void RemoveConstraintSet(IElectricalNetsConstraintSetEntity sourceObject);
}
