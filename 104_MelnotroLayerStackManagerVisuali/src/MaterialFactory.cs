using System.Windows.Media;
using System.Windows.Media.Media3D;
using Melnotro.LayerStackManager.LayerSchema;

namespace Melnotro.LayerStackManager.Visualization;

/// <summary>
/// The materials of the 3D view: a layer's by its kind, and the named ones of vias, drills and the
/// selection box. Models are drawn from the most opaque to the most transparent.
/// </summary>
internal static class MaterialFactory
{
    private static readonly Color CopperColor = Color.FromRgb(0xD8, 0x8A, 0x3C);

    public static Material GetMaterial(string name)
    {
        switch (name)
        {
            case "Via":
                return CreateMaterial(CopperColor);
            case "Drill":
                return CreateMaterial(Colors.Silver);
            case "SelectionBox":
                return CreateMaterial(Color.FromArgb(48, 0x33, 0x99, 0xFF));
            default:
                return CreateMaterial(Colors.Gray);
        }
    }

    public static Material GetLayerMaterial(ILayer layer)
    {
        if (layer.IsSurfaceFinish() || layer.IsPlating())
            return CreateMaterial(Colors.Gold);
        if (layer.IsElectric())
            return CreateMaterial(CopperColor);
        if (layer.IsSolderMask())
            return CreateMaterial(Color.FromArgb(200, 0x1E, 0x7B, 0x3A));
        if (layer.IsOverlay())
            return CreateMaterial(Color.FromArgb(160, 0xF0, 0xF0, 0xF0));
        if (layer.IsIsolation())
            return CreateMaterial(Color.FromArgb(220, 0xB8, 0xB0, 0x6A));
        return CreateMaterial(Color.FromArgb(200, 0x9E, 0x9E, 0x9E));
    }

    /// <summary>The alpha (0 to 255) of a diffuse material's colour brush, the brush's opacity taken in; other materials count as opaque.</summary>
    public static int GetMaterialOpacity(Material material)
    {
        if (material is DiffuseMaterial diffuse && diffuse.Brush is SolidColorBrush brush)
            return (int)(brush.Color.A * brush.Opacity);
        return 255;
    }

    private static Material CreateMaterial(Color color) => new DiffuseMaterial(new SolidColorBrush(color));
}
