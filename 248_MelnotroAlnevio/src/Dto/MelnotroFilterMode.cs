namespace Melnotro.Alnevio.Dto;

/// <summary>
/// Controls whether Melnotro components are excluded, returned alone, mixed in or listed first.
/// </summary>
public enum MelnotroFilterMode
{
    ExcludeMelnotro = 0,
    MelnotroOnly = 1,
    All = 2,
    AllWithMelnotroOnTop = 3
}
