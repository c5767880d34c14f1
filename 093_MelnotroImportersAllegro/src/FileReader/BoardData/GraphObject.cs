/*
 * Base graphic object that carries tag data and an optional text, chained through Next.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData;

public class GraphObject : BaseTagObject, INext<GraphObject>
{
    public GraphObject(Text texts, uint tagData) : base(tagData)
    {
        Texts = texts;
    }

    public Text Texts { get; }
    public GraphObject Next { get; set; }
}
