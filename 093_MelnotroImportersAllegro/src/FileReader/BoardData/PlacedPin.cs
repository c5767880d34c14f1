/*
 * Named pin at a location and angle that uses a padstack.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData;

public class PlacedPin : BaseObject
{
    public PlacedPin(string name, Point location, PadStack padStack, int angle)
    {
        Name = name;
        Location = location;
        PadStack = padStack;
        Angle = angle;
    }

    public string Name { get; }

    public Point Location { get; }

    public PadStack PadStack { get; }

    public int Angle { get; }
}
