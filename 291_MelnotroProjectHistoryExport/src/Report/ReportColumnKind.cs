/*
 * Lists four report column kinds, with implicit values 0 to 3.
 */
namespace Melnotro.ProjectHistory.Export.Report
{
    public enum ReportColumnKind
    {
        Avatar,
        Event,
        ChangeType,
        Change,
    }
}
