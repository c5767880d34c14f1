/*
 * Contract for correcting one via span of the stackup data model, named by its id, under a
 * preference.
 */
using Melnotro.LayerStackManager.Implementation.DataModel;

namespace Melnotro.LayerStackManager.Implementation.Correctors
{
    public interface IViaSpanCorrector
    {
        void CorrectViaSpan(StackupDataModel stackupDataModel, ViaSpanId viaSpanId, ViaSpanCorrectorPreference preference);
    }
}
