/*
 * Classifies terminal kinds by direction; InOut counts as both input and output, so the two checks
 * are not mutually exclusive.
 */
using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNAnalyzer.UI.Extensions;

public static class TerminalKindExtensions
{
    public static bool IsInTerminal(this TerminalKind terminalKind)
    {
        return terminalKind == TerminalKind.In || terminalKind == TerminalKind.IndependentIn || terminalKind == TerminalKind.InOut;
    }

    public static bool IsOutTerminal(this TerminalKind terminalKind)
    {
        return terminalKind == TerminalKind.Out || terminalKind == TerminalKind.IndependentOut || terminalKind == TerminalKind.InOut;
    }
}
