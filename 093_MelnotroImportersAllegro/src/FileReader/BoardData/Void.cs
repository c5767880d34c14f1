/*
 * Void area holding a graphic object and tag data, chained through Next.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData;

public class Void : BaseObject, INext<Void>
{
    public Void(GraphObject graphObject, uint tagData)
    {
        GraphObject = graphObject;
        TagData = tagData;
    }

    public GraphObject GraphObject { get; }

    public uint TagData { get; }

    public Void Next { get; set; }
}
