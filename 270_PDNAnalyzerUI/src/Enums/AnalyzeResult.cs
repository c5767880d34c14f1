/*
 * Outcome levels of an analysis: success, warning or error.
 */
namespace PDNAnalyzer.UI.Enums;

public enum AnalyzeResult
{
        Ok,
        Warning,
        Error
}
