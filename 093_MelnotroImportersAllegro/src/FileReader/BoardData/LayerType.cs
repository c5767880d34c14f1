/*
 * Broad kinds of layer: surface, conductor, dielectric, plane or mask.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData
{
    public enum LayerType
    {
        Surface,
        Conductor,
        Dielectric,
        Plane,
        Mask
    }
}
