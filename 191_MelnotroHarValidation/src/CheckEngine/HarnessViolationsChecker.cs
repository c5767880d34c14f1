/*
 * Finds concrete check classes by reflection, creates fresh instances for each run and drives them
 * over a project. For each requested category it drops checks whose error kinds are all set to
 * no-report. Each remaining check first sees the project, then each diagram or drawing followed by
 * its placeable and non-canvas objects, and Finish is called at the end. Checks gather data while
 * they visit and report in Finish, so every document must be walked before Finish and the
 * collection of violations. The total can then be capped and ordered by relevance.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Validation.CheckEngine;
using Melnotro.Har.Validation.Checks;
using Melnotro.Sch.Interfaces.Validation;
using RT_Workspace;
using SCHInterfaces;
using System.Reflection;
using Melnotro.Har.Core.UDM.Adapters;
using Melnotro.Sch.Layer2Base.Validation;
using Melnotro.Har.Core.Validation;
using Melnotro.Har.Validation.Checks.LayoutDrawing;
using Melnotro.Har.Validation.Checks.WiringDiagram;

namespace Melnotro.Har.Validation.CheckEngine
{
    /// <summary>
    /// Runs Harness Checks and Generates Harness Violations
    /// </summary>
    public class HarnessViolationsChecker : ViolationsCheckerBase, IHarnessViolationsChecker
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Both type lists are filtered once in the constructor and reused by every Run.
        /// </summary>
        private readonly List<Type> wiringDiagramChecksTypes;
        private readonly List<Type> layoutDrawingChecksTypes;

        /// <summary>
        /// By default every type in this assembly is scanned.
        /// </summary>
        public HarnessViolationsChecker() : this(Assembly.GetExecutingAssembly().GetTypes().ToList())
        {
        }

        public HarnessViolationsChecker(IReadOnlyList<Type> checksTypes)
        {
            // Types whose namespace starts with this prefix qualify, so nested namespaces such as
            // the LayoutDrawing and WiringDiagram check folders match too; types with no namespace
            // are excluded by the null fallback to false.
            var checkNamespace = typeof(IHarnessViolationCheck).Namespace ?? string.Empty;
            // Abstract bases are excluded, and IsAssignableFrom accepts subclasses at any depth,
            // so one type could land in both lists only if it derived from both bases.
            wiringDiagramChecksTypes = checksTypes.Where(type => (type.Namespace?.StartsWith(checkNamespace) ?? false) && !type.IsAbstract && typeof(HarnessWiringDiagramViolationCheck).IsAssignableFrom(type)).ToList();
            layoutDrawingChecksTypes = checksTypes.Where(type => (type.Namespace?.StartsWith(checkNamespace) ?? false) && !type.IsAbstract && typeof(HarnessLayoutDrawingViolationCheck).IsAssignableFrom(type)).ToList();
        }

        /// <summary>
        /// This method takes a harness project collection, a list of available ERC tests, and run them on the harness project collection.
        /// ERC tests are filtered if there is no reason to run them depending on the errror kinds provided and their respective levels
        /// </summary>
        /// <param name="projectAdapter">The project adapter</param>
        /// <param name="checksTypes">The list of checks to perform</param>
        /// <param name="errorReportingOptions">The error reporting options</param>
        public IEnumerable<IViolationBase> Run(ProjectAdapter projectAdapter,
                                               IReadOnlyList<HarnessViolationCheckType>? checksTypes,
                                               IErrorReportingOptions errorReportingOptions,
                                               int? limitOfViolations)
        {
            // The limit is applied after every check has run, so the full set is always produced
            // first.
            if (limitOfViolations.HasValue)
            {
                var unlimited = Run(projectAdapter, checksTypes, errorReportingOptions);

                return LimitAndOrderByRelevance(unlimited, limitOfViolations.Value);
            }

            return Run(projectAdapter, checksTypes, errorReportingOptions);
        }

        #region Private methods

        /// <summary>
        /// Wiring diagram checks run before layout drawing checks, so their violations come first
        /// in the returned list.
        /// </summary>
        private IEnumerable<IViolationBase> Run(ProjectAdapter projectAdapter,
            IReadOnlyList<HarnessViolationCheckType>? checksTypes,
            IErrorReportingOptions errorReportingOptions)
        {
            var violations = new List<IViolationBase>();

            try
            {
                if (checksTypes.Contains(HarnessViolationCheckType.eWiringDiagram))
                {
                    // Activator.CreateInstance needs a public parameterless constructor; new
                    // instances per run keep state gathered by one run out of the next.
                    var wiringDiagramChecks = wiringDiagramChecksTypes.Select(t => (HarnessWiringDiagramViolationCheck)Activator.CreateInstance(t));
                    violations.AddRange(RunWiringDiagramChecks(wiringDiagramChecks, projectAdapter, errorReportingOptions));
                }

                if (checksTypes.Contains(HarnessViolationCheckType.eLayoutDrawing))
                {
                    var layoutDrawingChecks = layoutDrawingChecksTypes.Select(t => (HarnessLayoutDrawingViolationCheck)Activator.CreateInstance(t));
                    violations.AddRange(RunLayoutDrawingChecks(layoutDrawingChecks, projectAdapter, errorReportingOptions));
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown unchanged, and violations gathered so far
                // are discarded.
                Logger.Fatal(ex);
                throw;
            }

            return violations;
        }

        private IEnumerable<IViolationBase> RunWiringDiagramChecks(IEnumerable<HarnessWiringDiagramViolationCheck> wiringDiagramChecks, ProjectAdapter projectAdapter, IErrorReportingOptions errorReportingOptions)
        {
            // A check is kept if any of its error kinds has a level other than no-report; for
            // example, with kinds A at no-report and B at warning, it still runs. A check with no
            // error kinds is dropped because Any on an empty set is false.
            var wiringDiagramChecksToRun = wiringDiagramChecks.Where(wiringDiagramCheck => wiringDiagramCheck.ErrorKinds.Any(errorKind => errorReportingOptions.GetErrorLevelByErrorKind(errorKind) != RT_ClientServerInterface.TErrorLevel.eErrorLevelNoReport)).ToList();
            
            return RunWiringDiagramChecks(wiringDiagramChecksToRun, projectAdapter, errorReportingOptions);
        }

        private IEnumerable<IViolationBase> RunWiringDiagramChecks(IReadOnlyList<HarnessWiringDiagramViolationCheck> wiringDiagramChecksToRun, ProjectAdapter projectAdapter, IErrorReportingOptions errorReportingOptions)
        {
            var violations = new List<IViolationBase>();

            // Project-level data (the project, its multipart components and compound wires) goes
            // to one check at a time, before any document is walked.
            foreach (var wiringDiagramCheck in wiringDiagramChecksToRun)
            {
                var project = projectAdapter.Project;
                wiringDiagramCheck.Visit(project);

                foreach (var multipartComponent in project.MultipartComponentCollector.GetMultipartComponents())
                {
                    wiringDiagramCheck.Visit(multipartComponent);
                }

                foreach (var compoundWire in project.PartialWiresCollector.GetCompoundWires())
                {
                    wiringDiagramCheck.Visit(compoundWire);
                }
            }

            // For each document, every check sees the document itself before its objects.
            foreach (var wiringDiagramAdapter in projectAdapter.GetWiringDiagramAdapters())
            {
                var harnessWiringDiagram = wiringDiagramAdapter.Document;
                
                foreach (var wiringDiagramCheck in wiringDiagramChecksToRun)
                {
                    wiringDiagramCheck.Visit(harnessWiringDiagram);
                }

                // Objects form the outer loop and checks the inner one, so each object is offered
                // to every check before the next object.
                foreach (var placeableObject in harnessWiringDiagram.GetPlaceableObjects())
                {
                    foreach (var wiringDiagramCheck in wiringDiagramChecksToRun)
                    {
                        placeableObject.Accept(wiringDiagramCheck);
                    }
                }

                foreach (var coreNonCanvasObject in harnessWiringDiagram.GetCoreNonCanvasObjects())
                {
                    foreach (var wiringDiagramCheck in wiringDiagramChecksToRun)
                    {
                        coreNonCanvasObject.Accept(wiringDiagramCheck);
                    }
                }
            }

            // Finish runs only after all documents are walked, so a check can compare data
            // gathered across all of them.
            foreach (var wiringDiagramCheck in wiringDiagramChecksToRun)
            {
                wiringDiagramCheck.Finish();
                CollectCheckViolations(wiringDiagramCheck, violations, errorReportingOptions, null);
            }

            return violations;
        }

        private IEnumerable<IViolationBase> RunLayoutDrawingChecks(IEnumerable<HarnessLayoutDrawingViolationCheck> layoutDrawingChecks, ProjectAdapter projectAdapter, IErrorReportingOptions errorReportingOptions)
        {
            var layoutDrawingChecksToRun = layoutDrawingChecks.Where(layoutDrawingCheck => layoutDrawingCheck.ErrorKinds.Any(errorKind => errorReportingOptions.GetErrorLevelByErrorKind(errorKind) != RT_ClientServerInterface.TErrorLevel.eErrorLevelNoReport)).ToList();

            return RunLayoutDrawingChecks(layoutDrawingChecksToRun, projectAdapter, errorReportingOptions);
        }

        private IEnumerable<IViolationBase> RunLayoutDrawingChecks(IReadOnlyList<HarnessLayoutDrawingViolationCheck> layoutDrawingChecksToRun, ProjectAdapter projectAdapter, IErrorReportingOptions errorReportingOptions)
        {
            var violations = new List<IViolationBase>();

            foreach (var layoutDrawingCheck in layoutDrawingChecksToRun)
            {
                // Layout drawing checks get only the project here, without the multipart-component
                // and compound-wire walk used for wiring diagrams.
                layoutDrawingCheck.Visit(projectAdapter.Project);
            }

            foreach (var layoutDrawingAdapter in projectAdapter.GetLayoutDrawingAdapters())
            {
                var harnessLayoutDrawing = layoutDrawingAdapter.Document;

                foreach (var layoutDrawingCheck in layoutDrawingChecksToRun)
                {
                    // The adapter must reach each check before its objects so that
                    // GetLayoutDrawingAdapterForObject can find it.
                    layoutDrawingCheck.Visit(layoutDrawingAdapter);
                }

                foreach (var placeableObject in harnessLayoutDrawing.GetPlaceableObjects())
                {
                    foreach (var layoutDrawingCheck in layoutDrawingChecksToRun)
                    {
                        placeableObject.Accept(layoutDrawingCheck);
                    }
                }

                foreach (var coreNonCanvasObject in harnessLayoutDrawing.GetCoreNonCanvasObjects())
                {
                    foreach (var layoutDrawingCheck in layoutDrawingChecksToRun)
                    {
                        coreNonCanvasObject.Accept(layoutDrawingCheck);
                    }
                }
            }

            // Every check finishes and contributes its violations in list order.
            foreach (var layoutDrawingCheck in layoutDrawingChecksToRun)
            {
                layoutDrawingCheck.Finish();
                CollectCheckViolations(layoutDrawingCheck, violations, errorReportingOptions, null);
            }

            return violations;
        }

        #endregion Private methods
    }
}
