/*
 * Contract for correcting one drill span of the stackup data model, named by its id, under a
 * preference.
 */
using Melnotro.LayerStackManager.Implementation.DataModel;

namespace Melnotro.LayerStackManager.Implementation.Correctors
{
    public interface IDrillSpanCorrector
    {
        void CorrectDrillSpan(StackupDataModel stackupDataModel, DrillSpanId drillSpanId, DrillSpanCorrectorPreference preference);
    }
}
