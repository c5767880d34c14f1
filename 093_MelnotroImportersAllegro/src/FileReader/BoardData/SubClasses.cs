/*
 * SubClasses wraps an array of name/value entries behind an indexer that takes a uint.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData;

public struct SubClassData
{
    /// <summary>
    /// Builds a new value on each access, with an empty name and zero values.
    /// </summary>
    public static SubClassData Zero => new()
    {
        Name = string.Empty,
        Value1 = 0,
        Value2 = 0
    };

    public string Name;

    public int Value1;

    public int Value2;
}

public class SubClasses : BaseObject
{
    private readonly SubClassData[] items;

    public SubClasses(SubClassData[] items)
    {
        this.items = items;
    }

    /// <summary>
    /// An index at or past Count throws IndexOutOfRangeException.
    /// </summary>
    public SubClassData this[uint index] => items[index];

    public int Count => items.Length;
}
