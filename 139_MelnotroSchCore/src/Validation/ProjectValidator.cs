/*
 * Runs electrical rule checks on compiled project data and hands the results to a violations
 * consumer. Start, or StartIfNeeded when error levels were modified, runs the default schematic
 * and project checks with deleteExisting set and arms a flag. The next StartLongRunning call then
 * runs the long schematic checks once without deleteExisting and disarms the flag. All instances
 * share one checker obtained through the IoC container.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Interfaces.Validation;
using NLog;

namespace Melnotro.Sch.Core.Validation
{
    public class ProjectValidator : IProjectValidator, IProjectValidatorOnDemand
    {
        /// <summary>
        /// Passed to the checker as the limit on violations returned from one run.
        /// </summary>
        private const int MaxReportedViolations = 1000;

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly IViolationsConsumer violationsConsumer;
        /// <summary>
        /// Set by each default run and cleared by the long-running run, so the long checks run at
        /// most once after each default run.
        /// </summary>
        private bool needStartLongRunning;

        public static IReadOnlyList<SchViolationCheckType> DefaultChecksTypes { get; } =
            new List<SchViolationCheckType>
            {
                SchViolationCheckType.eSchematic,
                SchViolationCheckType.eProject,
            };

        public static IReadOnlyList<SchViolationCheckType> LongRunningChecksTypes { get; } =
            new List<SchViolationCheckType>
            {
                SchViolationCheckType.eSchematicLong,
            };

        /// <summary>
        /// Static, so it is resolved once for the type and shared by every instance; it is null
        /// when no provider is resolved or the provider returns no checker.
        /// </summary>
        private static ISchViolationsChecker Checker { get; } = IoCProvider.ResolveOptional<IProjectValidatorProvider>()?.GetChecker();

        public ProjectValidator(IViolationsConsumer violationsConsumer)
        {
            this.violationsConsumer = violationsConsumer;
        }

        private void Start(
            IErrorReportingOptions errorReportingOptions,
            IERCConnectionMatrix ercConnectionMatrix,
            ICompiledData compiledData,
            int projectVersion,
            IViolationsManager violationsManager,
            IReadOnlyList<SchViolationCheckType> checksTypes,
            bool deleteExisting,
            string info)
        {
            var sw = Stopwatch.StartNew();
            var violations = Checker.RunLimitAndOrderByRelevance(
                compiledData,
                checksTypes,
                errorReportingOptions,
                ercConnectionMatrix,
                MaxReportedViolations);
            // The deleteExisting flag goes to the consumer unchanged: true for default runs, false
            // for long-running ones.
            violationsConsumer.Consume(violations, violationsManager, deleteExisting);
            // Elapsed time is formatted as seconds and milliseconds, for example "(V7) (1.234 s)
            // ERC default completed".
            Logger.Info("(V{2}) ({0:s\\.fff} s) ERC {1} completed", sw.Elapsed, info, projectVersion);
        }

        public void Start(ProjectData project, IErrorReportingOptions errorReportingOptions, IERCConnectionMatrix ercConnectionMatrix, ICompiledData compiledData, IViolationsManager violationsManager)
        {
            Start(errorReportingOptions, ercConnectionMatrix, compiledData, project.Version, violationsManager, DefaultChecksTypes, true, "default");
            needStartLongRunning = true;
        }

        public void StartIfNeeded(ProjectData project, IErrorReportingOptions errorReportingOptions, IERCConnectionMatrix ercConnectionMatrix, bool wereErrorLevelsModified, ICompiledData compiledData, IViolationsManager violationsManager)
        {
            // With unchanged error levels nothing runs and the long-running flag keeps its current
            // value.
            if (wereErrorLevelsModified)
            {
                Start(errorReportingOptions, ercConnectionMatrix, compiledData, project.Version, violationsManager, DefaultChecksTypes, true, "default");
                needStartLongRunning = true;
            }
        }

        public void StartLongRunning(ProjectData project, IErrorReportingOptions errorReportingOptions, IERCConnectionMatrix ercConnectionMatrix, ICompiledData compiledData, IViolationsManager violationsManager)
        {
            if (needStartLongRunning)
            {
                Start(errorReportingOptions, ercConnectionMatrix, compiledData, project.Version, violationsManager, LongRunningChecksTypes, false, "long running");
                needStartLongRunning = false;
            }
        }
    }
}
