namespace SIAnalyzer.Contracts.DataModel.HeatMap;

/// <summary>
/// The simulated quantity a heat map shows.
/// </summary>
public enum HeatMapType
{
    Impedance,
    Delay,
    Resistance,
}
