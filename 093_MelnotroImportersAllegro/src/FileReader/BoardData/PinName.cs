/*
 * Named pin of a device file with a pin type.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData;

public class PinName : BaseObject, INext<PinName>
{
    public PinName(string name, DeviceFile deviceFile, PinType pinType)
    {
        Name = name;
        DeviceFile = deviceFile;
        PinType = pinType;
    }

    public string Name { get; }

    public DeviceFile DeviceFile { get; }

    public PinType PinType { get; }

    /// <summary>
    /// Assigned after construction; it pairs with PinNumber.Name.
    /// </summary>
    public PinNumber Number { get; set; }

    public PinName Next { get; set; }
}
