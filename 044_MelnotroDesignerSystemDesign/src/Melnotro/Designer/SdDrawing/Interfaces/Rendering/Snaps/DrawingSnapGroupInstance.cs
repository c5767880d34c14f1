/*
 * Places a shared DrawingSnapGroup with its own id, bounds, translation, rotation and flip flag;
 * Bounds satisfies IHasBounds for quad tree use.
 */
using Melnotro.Designer.SystemDesign.Implementation.Math.QuadTree;
using System.Windows;

namespace Melnotro.Designer.SdDrawing.Interfaces.Rendering.Snaps;

public class DrawingSnapGroupInstance : IHasBounds
{
    public string Id { get; set; }
    public Rect Bounds { get; set; }

    public DrawingSnapGroup Group { get; set; }
    public Vector Translation { get; set; }
    public double Rotation { get; set; }
    public bool FlipViewDirection { get; set; }
}
