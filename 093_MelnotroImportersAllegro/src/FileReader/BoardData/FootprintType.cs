/*
 * Kinds of footprint; Type7 is pinned to 7, while the others run from 0 to 5.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData
{
    public enum FootprintType
    {
        None,
        Electrical,
        Mechanical,
        Format,
        Symbol,
        Drafting,
        Type7 = 7
    }
}
