namespace SIAnalyzer.UI.Enums;

/// <summary>
/// The kinds of violation the scan panel's filter shows, one bit each (IL, RL: insertion and return
/// losses).
/// </summary>
[Flags]
public enum ViolationType
{
    None = 0,
    Impedance = 1,
    Delay = 2,
    IL = 4,
    RL = 8,
    All = Impedance | Delay | IL | RL
}
