/*
 * Link object whose Net is set after construction.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData;

public class NetObjectLink : BaseObject
{
    public Net Net { get; set; }
}
