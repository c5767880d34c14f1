/*
 * Names the shapes a drill hole can take, with None as zero.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData
{
    public enum DrillShape
    {
        None,
        Circle,
        Square,
        OvalSlot,
        RectangularSlot
    }
}
