/*
 * Holds top and bottom solder mask thicknesses, converting each text value to database units with
 * AllegroFile.ConvertFloatStrToDbUnits when set.
 */
namespace Melnotro.Importers.Allegro.AllegroFile;

internal class SolderMaskHeight
{
    public int Top { get; private set; }
    public int Bottom { get; private set; }
    public void SetTop(string thickness)
    {
        Top = AllegroFile.ConvertFloatStrToDbUnits(thickness);
    }

    public void SetBottom(string thickness)
    {
        Bottom = AllegroFile.ConvertFloatStrToDbUnits(thickness);
    }
}
