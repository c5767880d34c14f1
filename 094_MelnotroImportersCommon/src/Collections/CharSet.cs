namespace Melnotro.Importers.Common.Collections;

/// <summary>
/// Helper collection that allow to create the set of the characters in the quick way and supports the method chaining.
/// </summary>
public class CharSet : HashSet<char>
{
    public CharSet(params char[] elements)
        : base(elements)
    {
    }

    public static CharSet CreateInstance(params char[] elements)
    {
        return new CharSet(elements);
    }

    /// <summary>
    /// Adds characters in the specified range to the collection.
    /// </summary>
    public CharSet AddCharRange(char start, char end)
    {
        // Both ends are inclusive; if end is below start the count is negative and Range throws.
        foreach (var i in Enumerable.Range(start, end - start + 1))
        {
            Add((char)i);
        }
        return this;
    }

    public CharSet Extend(char c)
    {
        Add(c);
        return this;
    }
}
