/*
 * Runs a physical-only comparison once for each document pair in the changes report, skipping
 * pairs that the injected predicate rejects.
 */
namespace TeldeZa.Comparer;

using Differences.Interfaces;
using global::TeldeZa.Contracts;
using global::TeldeZa.LogicalChangesReport;
using RT_Comparison.Interfaces;
using RT_Workspace;

internal class PhysicalComparer : Comparer
{
    private readonly Func<IDocument, bool> needsToCompare;

    public PhysicalComparer(Contracts.Environment environment, Func<IDocument, bool> needsToCompare) : base(
        environment)
    {
        this.needsToCompare = needsToCompare;
    }

    protected override void Run(IComparisonRunner runner, IDifferenceManager manager, ChangesReport report)
    {
        foreach (var pair in report.Documents)
        {
            if (!needsToCompare(pair.AnyObject)) continue;

            // The connectives are set before each DoRun so that the run compares this pair's base
            // document against its current document; one manager is reused for every pair.
            manager.SetConnective1(pair.BaseDocument);
            manager.SetConnective2(pair.Document);

            DoRun(runner, manager, TCompareMode.eCompareOnlyPhysical);
        }
    }
}
