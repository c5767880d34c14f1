/*
 * Read-only cross-probing flags for selecting primitives, zooming to the selection and the dim,
 * mask and normal overlays; IDocumentEntity declares the same five flags as settable properties.
 */
using Melnotro.ConstraintsManager.Abstractions.DataModel;

namespace Melnotro.ConstraintsManager.Abstractions.Integrations.PcbIntegration
{
    /// <summary>
    /// Abstracts PCB's cross-probing options.
    /// </summary>
    public interface ICrossProbeOptions
    {
        bool SelectPrimitives { get; }

        bool ZoomSelected { get; }

        bool IsDimOverlay { get; }

        bool IsMaskOverlay { get; }

        bool IsNormalOverlay { get; }
    }
}
