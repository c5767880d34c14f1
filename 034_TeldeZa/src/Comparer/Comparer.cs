/*
 * Runs one comparison between a base and a current project document and returns the filled changes
 * report. Execute creates the report and a difference manager, gives the manager both projects and
 * both documents, then hands control to the subclass's Run, which can call DoRun with the runner
 * and a compare mode. Afterwards the report is built and its difference count logged.
 */
using System.Collections.Generic;
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using TeldeZa.LogicalChangesReport;
using TeldeZa.Matching;
using Comparators.Interfaces;
using Differences.Interfaces;
namespace TeldeZa.Comparer
{
    internal abstract class Comparer
    {
        protected Contracts.Environment Environment { get; }

        public Comparer(Contracts.Environment environment)
        {
            Environment = environment;
        }

        public TeldeZa.LogicalChangesReport.ChangesReport Execute(ProjectDocumentPairs documentPairs, ComparisonConfig config)
        {
            IComparisonRunner runner = EdpHelper.GetComparisonRunner();
            var report = new TeldeZa.LogicalChangesReport.ChangesReport(documentPairs);
            var manager = new DifferenceManager(report, config);
            manager.SetProject1(documentPairs.BaseProject);
            manager.SetProject2(documentPairs.Project);
            manager.SetConnective1(documentPairs.BaseDocument);
            manager.SetConnective2(documentPairs.Document);
            Environment.LogInfo("Start comparison...");
            // Run must finish before report.Build, because the report is built from what the
            // runner fed into the manager.
            Run(runner, manager, report);
            report.Build();
            Environment.LogInfo($"{report.GetDifferenceCount()} differences were found");
            return report;
        }

        protected abstract void Run(IComparisonRunner runner, IDifferenceManager manager, ChangesReport report);

        protected bool DoRun(IComparisonRunner runner, IDifferenceManager manager, TCompareMode mode)
        {
            DXP.ADStrings adStrings = new DXP.ADStrings();
            bool success = runner.Run(manager, mode, TComponentMappingMethod.eMapByAny, null, adStrings);
            if (success)
                Environment.LogInfo("Comparison was successful");
            else
                Environment.LogWarn("Comparison was not successful");
            // i holds the message count once; every message the runner left in adStrings is logged
            // as a warning, whether or not the run succeeded.
            for (int i = adStrings.GetCount(), ii = 0; ii < i; ii++)
                Environment.LogWarn(adStrings.GetItem(ii));
            return success;
        }
    }
}
