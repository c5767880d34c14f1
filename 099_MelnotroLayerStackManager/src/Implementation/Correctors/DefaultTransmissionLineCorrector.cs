/*
 * Restores a transmission line's top and bottom reference layers by choosing available layers
 * through the context. In default mode, a missing side is refilled only if the original line
 * recorded an electric-layer count to that side. If both sides are still missing after that, both
 * are filled. The keep-top and keep-bottom modes fill only the opposite side, and only when both
 * are missing; reset mode refills both.
 */
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation.Correctors;

public class DefaultTransmissionLineCorrector : TransmissionLineCorrectorBase
{
    public DefaultTransmissionLineCorrector(IStackupDocumentInternal document) : base(document)
    {
    }

    protected override void CorrectTransmissionLine(TransmissionLineCorrectorContext context)
    {
        // Nested checks: a missing top reference with no recorded count to the top is left empty
        // at this step.
        if (context.TopRefLayer is null)
            if (context.OriginalElectricLayersToTopRef.HasValue)
                context.CorrectTopRefLayerToAvailable();

        if (context.BotRefLayer is null)
            if (context.OriginalElectricLayersToBottomRef.HasValue)
                context.CorrectBotRefLayerToAvailable();

        // This is the fallback for a line that recorded no counts: if both sides are still empty,
        // both are chosen regardless of the original counts.
        if (context.TopRefLayer is null && context.BotRefLayer is null)
        {
            context.CorrectTopRefLayerToAvailable();
            context.CorrectBotRefLayerToAvailable();
        }
    }

    protected override void CorrectTransmissionLineToKeepTopRef(TransmissionLineCorrectorContext context)
    {
        if (context.TopRefLayer is null && context.BotRefLayer is null)
            context.CorrectBotRefLayerToAvailable();
    }

    protected override void CorrectTransmissionLineToKeepBotRef(TransmissionLineCorrectorContext context)
    {
        if (context.TopRefLayer is null && context.BotRefLayer is null)
            context.CorrectTopRefLayerToAvailable();
    }

    protected override void CorrectTransmissionLineToResetLayerRef(TransmissionLineCorrectorContext context)
    {
        context.CorrectTopRefLayerToAvailable();
        context.CorrectBotRefLayerToAvailable();
    }
}
