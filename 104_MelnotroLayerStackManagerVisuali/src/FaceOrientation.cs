namespace Melnotro.LayerStackManager.Visualization;

/// <summary>The faces of a layer's slab that its texture is drawn for.</summary>
public enum FaceOrientation
{
    Top,
    Bottom
}
