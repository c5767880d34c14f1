/*
 * Holds a list of graphic objects, chained to other groups through Next.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData;

public class Group : BaseObject, INext<Group>
{
    public Group(List<GraphObject> objects)
    {
        Objects = objects;
    }

    public List<GraphObject> Objects { get; }
    public Group Next { get; set; }
}
