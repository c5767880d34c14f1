/*
 * Clearance page entity: reads constraint sets by count and index, removes a given set, and
 * carries both ignore-clearance flags.
 */
namespace ConstraintsManager.Contracts.Integration.IPP.Pages;

public interface IClearanceEntity : IBaseEntity, IIgnorePadToPad, IIgnoreKeepoutPrimitivesClearance
{
    int GetConstraintSetCount();
    IClearanceConstraintSetEntity GetConstraintSet(int index);
    void RemoveConstraintSet(IClearanceConstraintSetEntity sourceObject);
}
