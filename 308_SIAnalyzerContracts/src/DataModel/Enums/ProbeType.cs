namespace SIAnalyzer.Contracts.DataModel.Enums;

/// <summary>
/// A heat map probe: at one point, or the difference between two points (a pair's).
/// </summary>
public enum ProbeType
{
    SingleProbe,
    Common
}
