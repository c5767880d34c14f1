/*
 * Board object carrying only a read-only name and the inherited id.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData
{
    public class DeviceFile : BaseObject
    {
        public DeviceFile(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
