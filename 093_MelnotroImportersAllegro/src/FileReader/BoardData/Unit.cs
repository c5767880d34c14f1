/*
 * Length units a file can state, with None as the zero value.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData
{
    public enum Unit
    {
        None,
        Mils,
        Inch,
        Mm,
        Cm,
        Microns
    }
}
