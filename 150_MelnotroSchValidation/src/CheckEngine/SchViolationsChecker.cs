/*
 * Discovers concrete check classes by reflection and runs the requested ones over a compiled
 * project, returning the violations they report. The constructor splits the types once into
 * ordinary schematic checks, long-running schematic checks and project checks. Each Run creates
 * fresh instances of the requested categories and drops checks whose error kinds would all go
 * unreported. It then walks the project, visiting the same items with every remaining check in
 * turn. Each check is finished and its violations collected only after the whole walk, so a check
 * can build up state across items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Compilation.Model.ElectronicsSystemDesign;
using Melnotro.Sch.Compilation.Utils;
using Melnotro.Sch.Compilation.Validation;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.Validation;
using Melnotro.Sch.Interfaces.Validation;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Validation;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Model.ElectronicsSystemDesign;
using Melnotro.Sch.Validation.Checks;
using Melnotro.Sch.Validation.Checks.GenericChecks;
using NLog;
using Rt_Schematic;
using RT_ClientServerInterface;
using RT_Workspace;
using TErrorKind = RT_Workspace.TErrorKind;

namespace Melnotro.Sch.Validation.CheckEngine
{
    public class SchViolationsChecker : ViolationsCheckerBase, ISchViolationsChecker
    {
        /// <summary>
        /// Scans every type in the executing assembly, so any check class added there under the
        /// checks namespace is picked up without registration.
        /// </summary>
        public SchViolationsChecker() : this(Assembly.GetExecutingAssembly().GetTypes().ToList())
        {
        }

        public SchViolationsChecker(List<Type> types)
        {
            // The namespace test uses StartsWith, so types in sub-namespaces also qualify, while
            // types with no namespace never do.
            var typesNamespace = typeof(ISchViolationCheck).Namespace ?? string.Empty;

            // Non-abstract SchematicViolationCheck types that are not ILongRunningCheck. The next
            // query takes those that are, so each schematic check type lands in exactly one of the
            // two lists.
            schematicChecksTypes = types.Where(t => (t.Namespace?.StartsWith(typesNamespace) ?? false) && !t.IsAbstract &&
                                                    typeof(SchematicViolationCheck).IsAssignableFrom(t) &&
                                                    !typeof(ILongRunningCheck).IsAssignableFrom(t)).ToList();
            schematicLongChecksTypes = types.Where(t => (t.Namespace?.StartsWith(typesNamespace) ?? false) &&
                                                        !t.IsAbstract && typeof(SchematicViolationCheck).IsAssignableFrom(t) &&
                                                        typeof(ILongRunningCheck).IsAssignableFrom(t)).ToList();
            // Project checks are not split by ILongRunningCheck, so any long-running project check
            // still runs under eProject.
            projectChecksTypes = types.Where(t => (t.Namespace?.StartsWith(typesNamespace) ?? false) && !t.IsAbstract &&
                                                  typeof(ProjectViolationCheck).IsAssignableFrom(t)).ToList();
        }

        /// <summary>
        /// Reads reporting options and the ERC connection matrix from the project's own options and
        /// runs ProjectValidator.DefaultChecksTypes.
        /// </summary>
        public List<IViolationBase> Run(ICompiledData compiledData)
        {
            IErrorReportingOptions reportingOptions = compiledData.ProjectOptions.ErrorReporting;
            IERCConnectionMatrix ercConnectionMatrix = compiledData.ProjectOptions.ERCConnectionMatrix;
            return Run(compiledData, ProjectValidator.DefaultChecksTypes, reportingOptions, ercConnectionMatrix);
        }

        public List<IViolationBase> Run(ICompiledData compiledData, IReadOnlyList<SchViolationCheckType> checksTypes, IErrorReportingOptions reportingOptions, IERCConnectionMatrix ercConnectionMatrix)
        {
            List<IViolationBase> violations = new List<IViolationBase>();
            // Only the concrete CompiledData type can be checked; any other ICompiledData
            // implementation raises ArgumentException with its runtime type name as the message.
            if (!(compiledData is CompiledData cp))
            {
                throw new ArgumentException(compiledData.GetType().Name, nameof(compiledData));
            }


            ProjectData project = cp.Project;
            try
            {
                // Results are appended in a fixed order: ordinary schematic checks, then
                // long-running ones, then project checks. Activator.CreateInstance needs a public
                // parameterless constructor, and new instances on each run keep state from leaking
                // between runs.
                if (checksTypes.Contains(SchViolationCheckType.eSchematic))
                {
                    List<SchematicViolationCheck> checks = schematicChecksTypes.Select(t => (SchematicViolationCheck)Activator.CreateInstance(t)).ToList();
                    violations.AddRange(RunSchematicChecks(project, compiledData, checks, reportingOptions, ercConnectionMatrix));
                }

                if(checksTypes.Contains(SchViolationCheckType.eSchematicLong))
                {
                    List<SchematicViolationCheck> checks = schematicLongChecksTypes.Select(t => (SchematicViolationCheck)Activator.CreateInstance(t)).ToList();
                    violations.AddRange(RunSchematicChecks(project, compiledData, checks, reportingOptions, ercConnectionMatrix));
                }

                if (checksTypes.Contains(SchViolationCheckType.eProject))
                {
                    List<ProjectViolationCheck> checks = projectChecksTypes.Select(t => (ProjectViolationCheck)Activator.CreateInstance(t)).ToList();
                    violations.AddRange(RunProjectChecks(project, compiledData, checks, reportingOptions, ercConnectionMatrix));
                }
            }
            catch (Exception ex)
            {
                // The failure is logged and rethrown with its stack trace intact, and any
                // violations already gathered are discarded.
                Logger.Fatal(ex);
                throw;
            }

            return violations;
        }

        public IEnumerable<IViolationBase> RunLimitAndOrderByRelevance(ICompiledData compiledData, IReadOnlyList<SchViolationCheckType> checksTypes, IErrorReportingOptions errorReportingOptions, IERCConnectionMatrix ercConnectionMatrix, int count)
        {
            // Runs every requested check to completion before the base-class helper is given the
            // full list and the count.
            return LimitAndOrderByRelevance(Run(compiledData, checksTypes, errorReportingOptions, ercConnectionMatrix), count);
        }

        private static IEnumerable<IViolationBase> RunSchematicChecks(ProjectData project, ICompiledData compiledData, List<SchematicViolationCheck> schematicChecks, IErrorReportingOptions reportingOptions, IERCConnectionMatrix ercConnectionMatrix)
        {
            List<IViolationBase> violations = new List<IViolationBase>();
            
            // Returns an empty list when the data is not CompiledData. Run has already rejected
            // that case.
            if (compiledData is CompiledData realCompiledData)
            {
                // A check is kept if at least one of its error kinds is reported at some level or
                // belongs to the connection-matrix set. For example, with kinds A (no report) and
                // B (warning), it is kept. If both are no-report and neither is in that set, it is
                // never visited. A check with no error kinds is always dropped, because Any over
                // an empty set is false.
                List<SchematicViolationCheck> schematicChecksToPerform = schematicChecks.Where(check =>
                    check.ErrorKinds.Any(errorKind =>
                        reportingOptions.GetErrorLevelByErrorKind(errorKind) != TErrorLevel.eErrorLevelNoReport
                        || RT_Workspace.Consts.cErrorKindSetUseConnectionMatrix.Contains(errorKind))).ToList();

                Perform(project, realCompiledData, reportingOptions, ercConnectionMatrix, schematicChecksToPerform, violations);
            }

            return violations;
        }
        /// <summary>
        /// Every check sees the compiled data and the project first. Then, for each schematic, it
        /// sees the schematic itself, its unmasked objects and its unmasked connection links, in
        /// that order.
        /// </summary>
        private static void Perform(ProjectData project, CompiledData compiledData, IErrorReportingOptions reportingOptions, IERCConnectionMatrix ercConnectionMatrix, List<SchematicViolationCheck> schematicChecksToPerform, List<IViolationBase> violations)
        {
            foreach (SchematicViolationCheck check in schematicChecksToPerform)
            {
                check.Visit(compiledData);
                check.Visit(project);
            }
            foreach (SchematicData schematic in project.Schematics.Values)
            {
                foreach (SchematicViolationCheck check in schematicChecksToPerform)
                {
                    check.Visit(schematic);
                }

                foreach (SchematicObject schematicObject in schematic.GetObjects())
                {
                    // Masked objects and links are skipped for all checks, so nothing inside a
                    // masked area is examined.
                    if (schematic.IsMasked(schematicObject))
                    {
                        continue;
                    }

                    foreach (SchematicViolationCheck check in schematicChecksToPerform)
                    {
                        // Objects use Accept rather than Visit, so each object's own type selects
                        // the check overload to call.
                        schematicObject.Accept(check);
                    }
                }

                foreach (ConnectionLink connectionLink in schematic.GetConnectionLinks())
                {
                    if (schematic.IsMasked(connectionLink))
                    {
                        continue;
                    }

                    foreach (SchematicViolationCheck check in schematicChecksToPerform)
                    {
                        check.Visit(connectionLink);
                    }
                }
            }

            foreach (SchematicViolationCheck check in schematicChecksToPerform)
            {
                // Finish runs before collection, so violations a check builds only at the end are
                // included. Checks are finished and collected in list order.
                check.Finish();
                CollectCheckViolations(check, violations, reportingOptions, ercConnectionMatrix);
            }
        }

        private static IEnumerable<IViolationBase> RunProjectChecks(ProjectData project, ICompiledData compiledData, List<ProjectViolationCheck> projectChecks, IErrorReportingOptions reportingOptions, IERCConnectionMatrix ercConnectionMatrix)
        {
            List<IViolationBase> violations = new List<IViolationBase>();

            if (compiledData is CompiledData realCompiledData)
            {
                List<ProjectViolationCheck> projectChecksToPerform = projectChecks.Where(check =>
                    check.ErrorKinds.Any(errorKind =>
                        reportingOptions.GetErrorLevelByErrorKind(errorKind) != TErrorLevel.eErrorLevelNoReport
                        || RT_Workspace.Consts.cErrorKindSetUseConnectionMatrix.Contains(errorKind))).ToList();

                Perform(project, reportingOptions, ercConnectionMatrix, projectChecksToPerform, realCompiledData, violations);
            }

            return violations;
        }

        /// <summary>
        /// Each check is first given the project and compiled data together. It then sees, in turn,
        /// all signals, wide signals, harness signals, differential pairs, parts, ESD functions and
        /// ESD interfaces. Finish and collection come last.
        /// </summary>
        private static void Perform(ProjectData project, IErrorReportingOptions reportingOptions, IERCConnectionMatrix ercConnectionMatrix, List<ProjectViolationCheck> projectChecksToPerform, CompiledData compiledData, List<IViolationBase> violations)
        {
            foreach (ProjectViolationCheck check in projectChecksToPerform)
            {
                check.Visit(project, compiledData);
            }

            foreach (SignalInfo signalInfo in compiledData.GetSignals())
            {
                foreach (ProjectViolationCheck check in projectChecksToPerform)
                {
                    check.VisitSignal(signalInfo);
                }
            }

            foreach (SignalInfo wideSignalInfo in compiledData.GetWideSignals())
            {
                foreach (ProjectViolationCheck check in projectChecksToPerform)
                {
                    check.VisitWideSignal(wideSignalInfo);
                }
            }

            foreach (SignalInfo harnessinfo in compiledData.GetHarnessSignals())
            {
                foreach (ProjectViolationCheck check in projectChecksToPerform)
                {
                    check.VisitHarnessSignal(harnessinfo);
                }
            }

            foreach (DifferentialPairInfo differentialPairInfo in compiledData.GetDifferentialPairInfosCollector().GetDifferentialPairInfos())
            {
                foreach (ProjectViolationCheck check in projectChecksToPerform)
                {
                    check.Visit(differentialPairInfo);
                }
            }

            // Parts come grouped under string keys, and every part in every group is visited.
            foreach (KeyValuePair<string, List<IPartInfo>> kvp in compiledData.GetParts())
            {
                foreach (IPartInfo part in kvp.Value)
                {
                    foreach (ProjectViolationCheck check in projectChecksToPerform)
                    {
                        check.Visit(part);
                    }
                }
            }

            // The ESD functions and interfaces are read from the compiled data's
            // electronics-system-design section.
            var esdCompiledData = compiledData.EsdCompiledData;

            foreach (ElectronicsSystemDesignFunctionInfo function in esdCompiledData.Functions)
            {
                foreach (ProjectViolationCheck check in projectChecksToPerform)
                {
                    check.Visit(function);
                }
            }
            foreach (ElectronicsSystemDesignInterfaceInfo esdInterface in esdCompiledData.Interfaces)
            {
                foreach (ProjectViolationCheck check in projectChecksToPerform)
                {
                    check.Visit(esdInterface);
                }
            }         

            foreach (ProjectViolationCheck check in projectChecksToPerform)
            {
                check.Finish();
                CollectCheckViolations(check, violations, reportingOptions, ercConnectionMatrix);
            }
        }
        
        /// <summary>
        /// Shared by all instances and used only to log fatal failures in Run.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The three type lists are filled once by the constructor and read by each Run to create
        /// new check instances.
        /// </summary>
        private readonly List<Type> schematicChecksTypes;

        private readonly List<Type> schematicLongChecksTypes;

        private readonly List<Type> projectChecksTypes;

    }
}
