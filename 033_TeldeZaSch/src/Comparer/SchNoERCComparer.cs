/*
 * Compares NoERC objects as graphical objects, adding orientation, symbol, active state and the
 * suppression settings.
 */
using TeldeZa.Sch.FontManagement;

namespace TeldeZa.Sch.Comparer;

internal class SchNoERCComparer : SchGraphicalObjectComparer<Rt_Schematic.ISch_NoERC>
{
    /// <inheritdoc />
    public SchNoERCComparer(SchComparer schComparer, Contracts.IComparisonContext context) : base(schComparer, context)
    {
    }

    /// <inheritdoc />
    public override void RegisterProperties()
    {
        base.RegisterProperties();

        // Orientation is registered under the name Rotation, as in the label comparer.
        RegisterProperty("Rotation", obj => obj.GetOrientation());
        RegisterProperty("Symbol", obj => obj.GetSymbol());
        RegisterProperty("IsActive", obj => obj.GetIsActive());
        // The three suppression properties come from GetStr getters and are registered under names
        // that drop the Str part.
        RegisterProperty("ConnectionPairsToSuppress", obj => obj.GetStrConnectionPairsToSuppress());
        RegisterProperty("ErrorKindSetToSuppress", obj => obj.GetStrErrorKindSetToSuppress());
        RegisterProperty("SuppressableErrors", obj => obj.GetStrSuppressableErrors());
    }
}
