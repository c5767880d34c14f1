/*
 * Corrects a drill span's layers and symmetry. Every keep mode (default, keep type, keep start
 * layer, keep stop layer) uses the same keep-layers correction. That correction moves the start
 * and stop layers onto electric layers that exist, then limits the electric span length. The
 * symmetry correction clears the symmetric flag when the span cannot be symmetric.
 */
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation.Correctors;

public class DefaultDrillSpanCorrector : DrillSpanCorrectorBase
{
    public DefaultDrillSpanCorrector(IStackupDocumentInternal document) : base(document)
    {
    }

    protected override void CorrectDrillSpan(DrillSpanCorrectorContext context)
    {
        CorrectDrillSpanToKeepLayers(context);
    }

    protected override void CorrectDrillSpanToKeepType(DrillSpanCorrectorContext context)
    {
        CorrectDrillSpanToKeepLayers(context);
    }

    protected override void CorrectDrillSpanToKeepLayers(DrillSpanCorrectorContext context)
    {
        context.CorrectStartStopLayersToExistedElectric();
        // The span length is held between 1 and one less than the electric layer count; for
        // example, with 4 electric layers it stays within 1..3.
        context.CorrectAbsElectricLayerSpanLength(context.StackInfo.ElectricLayers, 1,
            context.StackInfo.ElectricLayers.Count - 1, false);
    }

    protected override void CorrectDrillSpanToKeepStartLayer(DrillSpanCorrectorContext context)
    {
        CorrectDrillSpanToKeepLayers(context);
    }

    protected override void CorrectDrillSpanToKeepStopLayer(DrillSpanCorrectorContext context)
    {
        CorrectDrillSpanToKeepLayers(context);
    }

    protected override void CorrectDrillSpanSymmetry(DrillSpanCorrectorContext context)
    {
        if (IsCorrectSymmetryRequired(context))
            context.IsSymmetric = false;
    }

    /// <summary>
    /// This is true only when the document is editable, the span is marked symmetric, and the
    /// editor reports that the original span cannot be symmetric; a read-only document never has
    /// the flag cleared.
    /// </summary>
    private bool IsCorrectSymmetryRequired(DrillSpanCorrectorContext context)
    {
        return !Document.IsReadOnly &&
               context.IsSymmetric &&
               !Document.DocumentEditor.DrillSpanEditor.CanDrillSpanBeSymmetric(
                   context.OriginalDrillSpan.DrillSpanId, out _);
    }
}
