/*
 * Carries an overlay's path geometry together with left and top position values.
 */
namespace Melnotro.LayerStackManager.UI.Controls.BoardSectionGraphics;

using System.Windows;
using System.Windows.Media;

public class OverlayConfig
{
    public PathGeometry Geometry { get; set; }

    public double Left { get; set; }

    public double Top { get; set; }
}
