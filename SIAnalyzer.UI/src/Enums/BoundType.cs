namespace SIAnalyzer.UI.Enums;

/// <summary>
/// Which side of a loss curve a boundary limits.
/// </summary>
public enum BoundType
{
    Upper,
    Lower
}
