/*
 * Adds the old and current values of a pin net-name conflict to the common conflict members,
 * returning them as stored, including null.
 */
using Melnotro.Designer.SystemDesign.Eco.ConflictManage;
using Rt_SystemDesign.Interfaces;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Adapters;

internal class ConflictPinNetNameAdapter : ConflictAdapter<ConflictPinNetName>, ISdPinNetNameConflict
{
    internal ConflictPinNetNameAdapter(ConflictPinNetName adaptedObject) : base(adaptedObject)
    {
    }

    public string? GetOldValue()
    {
        return AdaptedObject.OldValue;
    }

    public string? GetCurrentValue()
    {
        return AdaptedObject.CurrentValue;
    }
}
