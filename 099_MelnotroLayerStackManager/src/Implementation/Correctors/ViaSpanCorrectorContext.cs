/*
 * Extends the electric-layer span context for via spans. Type and IsSymmetric start from the
 * original via span; correctors then change them, and ViaSpanCorrectorBase writes them back. The
 * length overrides read the via span's own values.
 */
using System;
using Melnotro.ExtensibleLibraries.Abstractions;
using Melnotro.LayerStackManager.Implementation.DataModel;

namespace Melnotro.LayerStackManager.Implementation.Correctors
{
    public class ViaSpanCorrectorContext : ElectricLayerSpanCorrectorContext
    {
        public ViaSpanCorrectorContext(StackupDataModel stackupDataModel, ViaSpanId viaSpanId)
            : base(stackupDataModel, viaSpanId.StackId, stackupDataModel.Stackup.GetViaSpan(viaSpanId))
        {
            Type = OriginalViaSpan.Type;
            IsSymmetric = OriginalViaSpan.IsSymmetric;
        }

        public IViaSpan OriginalViaSpan => (IViaSpan)OriginalLayerSpan;
        public override int? OriginalLayerSpanLength => OriginalViaSpan.LayerSpanLength;
        public override int? OriginalElectricLayerSpanLength => OriginalViaSpan.ElectricLayerSpanLength;

        public ViaSpanType Type { get; set; }
        public bool IsSymmetric { get; set; }
    }
}
