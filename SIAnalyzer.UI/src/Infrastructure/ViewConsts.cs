namespace SIAnalyzer.UI.Infrastructure;

/// <summary>
/// Texts the analyzer's views show for host values: a via's kind by the host's via type number
/// (invalid, through, blind, buried, back-drill hole, micro, skip, by structure, physical blind, via
/// in pad).
/// </summary>
public static class ViewConsts
{
    public static readonly string[] ViaTypeStrings =
    {
        "Invalid", "Through", "Blind", "Buried", "Back-drill hole", "Micro", "Skip", "By structure", "Physical blind", "Via in pad"
    };
}
