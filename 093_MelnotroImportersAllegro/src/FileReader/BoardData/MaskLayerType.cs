/*
 * Which mask a layer is: solder, paste, film or coverlay, each top or bottom, plus None and
 * Custom.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData
{
    public enum MaskLayerType
    {
        None,
        SolderMaskTop,
        SolderMaskBottom,
        PasteMaskTop,
        PasteMaskBottom,
        FilmMaskTop,
        FilmMaskBottom,
        CoverlayTop,
        CoverlayBottom,
        Custom
    }
}
