// The drawing designer's own unit conversions for dialogs, which no file of the tree held: written
// from its callers in this part (the DXF import settings dialog shows points in millimetres).
using System.ComponentModel.Composition;

namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public class DialogMeasurementUnitConversionsProvider
    {
        [Import]
        private IMeasurementUnitsService measurementUnitsService;

        public DialogMeasurementUnitConversionsProvider(IComponentCompositionService composition)
        {
            composition.SatisfyImportsOnce(this);
        }

        public double MmsToPoints(double mms) => measurementUnitsService.MmsToPoints(mms);
    }
}
