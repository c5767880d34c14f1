/*
 * Extends overlay settings with a critical flag and reason text.
 */
namespace Melnotro.LayerStackManager.UI.Controls.BoardSectionGraphics;

public class ValidationOverlayConfig : OverlayConfig
{
    public bool IsCritical { get; set; }

    public string Reason { get; set; }
}
