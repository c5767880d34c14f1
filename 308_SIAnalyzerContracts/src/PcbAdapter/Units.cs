namespace SIAnalyzer.Contracts.PcbAdapter.Enums;

/// <summary>
/// The PCB adapter's units; the repository imports their names statically and uses none of them.
/// </summary>
public enum Units
{
}
