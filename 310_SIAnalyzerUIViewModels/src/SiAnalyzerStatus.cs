/*
 * Lists the status values an analyzer view can report; None is the default value.
 */
namespace SIAnalyzer.UI.ViewModels;

public enum SiAnalyzerStatus
{
    None,
    Analyzed,
    NotSynchronized,
    OutdatedResults
}
