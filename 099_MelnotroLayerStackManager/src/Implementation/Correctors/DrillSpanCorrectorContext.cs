/*
 * Builds the corrector state for one drill span: the base context fetches the span from the
 * stackup by its id. Type and IsSymmetric start as that span's values but are settable, so a
 * corrector can change them, while the two length overrides keep reading the fetched span.
 */
using Melnotro.LayerStackManager.Implementation.DataModel;

namespace Melnotro.LayerStackManager.Implementation.Correctors
{
    public class DrillSpanCorrectorContext : ElectricLayerSpanCorrectorContext
    {
        public DrillSpanCorrectorContext(StackupDataModel stackupDataModel, DrillSpanId drillSpanId)
            : base(stackupDataModel, drillSpanId.StackId, stackupDataModel.Stackup.GetDrillSpan(drillSpanId))
        {
            // Both values are copied once here, so later changes to the span in the stackup do not
            // reach them.
            Type = OriginalDrillSpan.Type;
            IsSymmetric = OriginalDrillSpan.IsSymmetric;
        }

        public IDrillSpan OriginalDrillSpan => (IDrillSpan)OriginalLayerSpan;
        public override int? OriginalLayerSpanLength => OriginalDrillSpan.LayerSpanLength;
        public override int? OriginalElectricLayerSpanLength => OriginalDrillSpan.ElectricLayerSpanLength;

        public DrillSpanType Type { get; set; }
        public bool IsSymmetric { get; set; }
    }
}
