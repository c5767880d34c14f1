namespace Melnotro.Sch.Core.Model;

/// <summary>
/// Only the first two values mean success; eSuccessRightBracketIsNotLastChar still parses.
/// </summary>
public enum BusSignalParseResult
{
    eSuccess,
    eSuccessRightBracketIsNotLastChar,
    eFailureNotABusSignal,
    eFailureLeftBracketMissing,
    eFailureRightBracketMissing,
    eFailureRangeOperatorMissing,
    eFailureEmptyLeftRangeString,
    eFailureNegativeLeftRange,
    eFailureEmptyRightRangeString,
    eFailureNegativeRightRange,
    // Part 150's names with no declared result of the same meaning (its bus range syntax check).
    ProbablyMissingClosingBracketInFirstIndex,
    ContainsNonDigitCharactersInFirstIndex,
    ProbablyMissingClosingBracketInSecondIndex,
    ContainsNonDigitCharactersInSecondIndex,
    MoreThanOneCommaCharacter
}
