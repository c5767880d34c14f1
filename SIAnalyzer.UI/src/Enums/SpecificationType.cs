namespace SIAnalyzer.UI.Enums;

/// <summary>
/// The constraint kinds of a specification that the sync dialog compares.
/// </summary>
public enum SpecificationType
{
    Delay,
    Impedance,
    InsertionLosses,
    ReturnLosses
}
