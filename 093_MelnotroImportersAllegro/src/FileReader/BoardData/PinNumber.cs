/*
 * Pin number string tied to a component.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData;

public class PinNumber : BaseObject, INext<PinNumber>
{
    public PinNumber(string number, Component component)
    {
        Number = number;
        Component = component;
    }

    public string Number { get; }

    public Component Component { get; }

    /// <summary>
    /// Assigned after construction; it pairs with PinName.Number.
    /// </summary>
    public PinName Name { get; set; }
    public PinNumber Next { get; set; }
}
