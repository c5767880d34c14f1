using System.Windows;

namespace Melnotro.LayerStackManager.Visualization;

/// <summary>Where one face of a slab is drawn in the slab's texture image.</summary>
public class DrawInfo
{
    public FaceOrientation FaceSide { get; }

    /// <summary>The face's rectangle in the image, in pixels.</summary>
    public Rect Rect { get; }

    public DrawInfo(FaceOrientation faceSide, Rect rect)
    {
        FaceSide = faceSide;
        Rect = rect;
    }
}
