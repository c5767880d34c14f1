/*
 * Physical page entity: constraint sets read by count and index, removal of a given set, and both
 * ignore-clearance flags.
 */
namespace ConstraintsManager.Contracts.Integration.IPP.Pages;

public interface IPhysicalEntity : IBaseEntity, IConstraintsManagerEntity, IIgnorePadToPad, IIgnoreKeepoutPrimitivesClearance
{
    int GetConstraintSetCount();
    IPhysicalConstraintSetEntity GetConstraintSet(int index);
    void RemoveConstraintSet(IPhysicalConstraintSetEntity sourceObject);
}
