/*
 * Runs a comparison in compare-only mode through the base Comparer's DoRun, ignoring the changes
 * report and leaving the manager's connectives as they were.
 */
namespace TeldeZa.Comparer;

using RT_Comparison.Interfaces;
using Differences.Interfaces;
using global::TeldeZa.Contracts;
using global::TeldeZa.LogicalChangesReport;

internal class LogicalComparer : Comparer
{
    public LogicalComparer(Contracts.Environment environment) : base(environment)
    {
    }

    protected override void Run(IComparisonRunner runner, IDifferenceManager manager, ChangesReport report)
    {
        DoRun(runner, manager, TCompareMode.eCompareOnly);
    }
}
