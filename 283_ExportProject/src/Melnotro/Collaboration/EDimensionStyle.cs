namespace Melnotro.Collaboration
{
    /// <summary>
    /// The measurement system an exported board's dimensions are written in.
    /// </summary>
    public enum EDimensionStyle
    {
        Metric,
        Imperial
    }
}
