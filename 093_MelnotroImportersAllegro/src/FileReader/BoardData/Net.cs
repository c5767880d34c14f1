/*
 * Named net with a numeric type; NetObjects stays null until assigned.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData;

public class Net : BaseObject
{
    public Net(string name, uint netType)
    {
        Name = name;
        NetType = netType;
    }

    public string Name { get; }

    public uint NetType { get; }

    public List<BaseObject> NetObjects { get; set; }
}
