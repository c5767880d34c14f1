/*
 * TextSize holds one text style's dimensions and name; TextSizes holds a list of them.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData;

public class TextSize
{
    public int Width { get; set; }

    public int Height { get; set; }

    public int LineSpace { get; set; }

    public int PhotoWidth { get; set; }

    public int CharSpace { get; set; }

    public string Name { get; set; }
}

public class TextSizes
{
    public TextSizes()
    {
        // Starts empty, so Items is never null.
        Items = new List<TextSize>();
    }

    public List<TextSize> Items { get; }
}
