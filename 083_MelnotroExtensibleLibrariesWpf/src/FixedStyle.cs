namespace Melnotro.ExtensibleLibraries.Wpf
{
    /// <summary>Where a column is pinned: not at all, at the left or at the right of the grid.</summary>
    public enum FixedStyle
    {
        None,
        Left,
        Right,
    }
}
