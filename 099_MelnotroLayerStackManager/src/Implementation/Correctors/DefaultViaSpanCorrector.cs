using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation.Correctors;

/// <summary>
/// Keeps a via span on existing electric layers of its stack: a thru via spans the top to the
/// bottom electric layer; any other spans at least one and at most all but one electric layer
/// pairs, and its type follows its layers (blind when it reaches an outer electric layer, buried
/// when it reaches none; micro vias keep their type).
/// </summary>
public class DefaultViaSpanCorrector : ViaSpanCorrectorBase
{
    public DefaultViaSpanCorrector(IStackupDocumentInternal document) : base(document)
    {
    }

    protected override void CorrectViaSpan(ViaSpanCorrectorContext context)
    {
        CorrectViaSpanToKeepLayers(context);
    }

    protected override void CorrectViaSpanToKeepType(ViaSpanCorrectorContext context)
    {
        var electricLayers = context.StackInfo.ElectricLayers;
        if (context.Type == ViaSpanType.ThruVia && electricLayers.Count > 0)
        {
            context.StartLayerId = electricLayers[0].Id;
            context.StopLayerId = electricLayers[electricLayers.Count - 1].Id;
            return;
        }

        CorrectSpan(context, keepStopLayer: false);
    }

    protected override void CorrectViaSpanToKeepLayers(ViaSpanCorrectorContext context)
    {
        CorrectSpan(context, keepStopLayer: false);
        context.Type = GetTypeByLayers(context);
    }

    protected override void CorrectViaSpanToKeepStartLayer(ViaSpanCorrectorContext context)
    {
        CorrectSpan(context, keepStopLayer: false);
        context.Type = GetTypeByLayers(context);
    }

    protected override void CorrectViaSpanToKeepStopLayer(ViaSpanCorrectorContext context)
    {
        CorrectSpan(context, keepStopLayer: true);
        context.Type = GetTypeByLayers(context);
    }

    protected override void CorrectViaSpanSymmetry(ViaSpanCorrectorContext context)
    {
        if (!Document.IsReadOnly &&
            context.IsSymmetric &&
            !Document.DocumentEditor.ViaSpanEditor.CanViaSpanBeSymmetric(context.OriginalViaSpan.ViaSpanId, out _))
            context.IsSymmetric = false;
    }

    private static void CorrectSpan(ViaSpanCorrectorContext context, bool keepStopLayer)
    {
        var electricLayers = context.StackInfo.ElectricLayers;
        context.CorrectStartStopLayersToExistedElectric();
        context.CorrectAbsElectricLayerSpanLength(electricLayers, 1, Math.Max(1, electricLayers.Count - 1), keepStopLayer);
    }

    private static ViaSpanType GetTypeByLayers(ViaSpanCorrectorContext context)
    {
        var electricLayers = context.StackInfo.ElectricLayers;
        if (electricLayers.Count == 0)
            return context.Type;

        bool atTop = context.StartLayerId == electricLayers[0].Id;
        bool atBottom = context.StopLayerId == electricLayers[electricLayers.Count - 1].Id;
        if (atTop && atBottom)
            return ViaSpanType.ThruVia;
        if (context.Type == ViaSpanType.StackedMicroVia || context.Type == ViaSpanType.SkipMicroVia)
            return context.Type;
        return atTop || atBottom ? ViaSpanType.BlindVia : ViaSpanType.BuriedVia;
    }
}
