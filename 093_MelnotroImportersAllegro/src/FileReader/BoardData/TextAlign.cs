/*
 * Horizontal text alignment of left, right or center, with None as the zero value.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData
{
    public enum TextAlign
    {
        None,
        Left,
        Right,
        Center
    }
}
