namespace Melnotro.Designer.SystemDesign.Services.Compare
{
    /// <summary>
    /// The kind of a run of characters the natural-order comparer compares: letters and other
    /// characters, or digits (compared as a number).
    /// </summary>
    internal enum ChunkType
    {
        Alphanumeric,
        Numeric
    }
}
