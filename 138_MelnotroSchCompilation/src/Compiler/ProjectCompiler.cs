/*
 * Turns project data, structure, hierarchies, options, variants, annotations and constraints into
 * a CompiledData object. A call first starts physical progress reporting and applies any debug
 * delay. It then builds the data: seven processors run in a fixed order over one shared
 * CompilationState, then signals are sorted, differential pairs analysed and XNets created.
 * Afterwards it stamps the version, logs the time, compiles the Electronics System Design
 * document, ends progress reporting and optionally runs the layer-3 integrity checker before
 * returning the result.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Melnotro.Dxp.Interfaces;
using Melnotro.Sch.Compilation.Compiler.Processors;
using Melnotro.Sch.Compilation.Compiler.Processors.ElectronicsSystemDesign;
using Melnotro.Sch.Compilation.Compiler.Settings;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Compilation.Model.ElectronicsSystemDesign;
using Melnotro.Sch.Core.Constraints.Interfaces;
using Melnotro.Sch.Core.Debug;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Design.ElectronicsSystemDesign;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Data.Project.Project;
using Melnotro.Sch.Interfaces.Core;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.ModelUtils;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.SignalCreator.ProjectUtils;
using Melnotro.Sch.SignalCreator.Signals;
using Melnotro.Sch.SignalCreator.Signals.ElectronicsSystemDesign;

using EA.EAServer;
using NLog;
using ProjectOptions = Melnotro.Sch.Data.Project.Project.ProjectOptions;

namespace Melnotro.Sch.Compilation.Compiler
{
    /// <summary>
    /// Creates CompiledData observed by layer 3
    /// </summary>
    public static class ProjectCompiler
    {
        /// <summary>
        /// With an explicit static constructor, the runtime cannot run the type initializer early.
        /// It runs the initializer, including Logger creation, exactly when a static member is
        /// first used.
        /// </summary>
        static ProjectCompiler() { }  // to suppress BeforeFieldInit

        /// <summary>
        /// Created by the type initializer, so it exists by the time any public method here runs.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The body is empty. A call only runs the static initialization above; it reaches none of
        /// the compilation types.
        /// </summary>
        public static void Init() { }  // to prevent loading Melnotro.Sch.Compilation.Model

        /// <summary>
        /// Most arguments are passed unchanged into the CompiledData constructor; a subset also
        /// feeds the GlobalSignalsCreator. The returned object has already been through ESD
        /// compilation and, when enabled, integrity checking.
        /// </summary>
        public static CompiledData CreateCompiledData(ProjectData projectData, ProjectStructure projectStructure, ProjectHierarchies hierarchies,
            ProjectOptions projectOptions, IReadOnlyList<ProjectVariant> projectVariants, Annotations annotations, IConstraintsData constraintsData,
            ProjectStructuresDifferences projectStructuresDiffs, IOriginalProjectProvider origProjectProvider,
            IConstraintsDataEditor constraintsDataEditor, ICompilationSettings compilationSettings)
        {
            // The compilation type decides two things: whether progress is reported and which
            // debug delay applies.
            CompilationType compilationType = CompilationTypeUtils.GetCompilationType(projectData);
            if (compilationType == CompilationType.ePhysical)
            {
                // If Access is null, ?. skips the call. The start here and the end below use the
                // same physical-only condition, so they pair up.
                DebugAdapter.Instance.Access?.ProgressStart(ProgressType.eLayer3);
            }

            // Started before the debug delay, so the logged time includes it. For example, a 2 s
            // delay plus 0.3 s of work logs as 2.300.
            Stopwatch stopwatch = Stopwatch.StartNew();

            DebugHandleCompilationDelay(compilationType);

            // One signals creator is shared by all seven processors in BuildCompiledData.
            GlobalSignalsCreator signalsCreator = new GlobalSignalsCreator(projectData, projectStructure, hierarchies, projectOptions, annotations, origProjectProvider);
            CompiledData compiledData = BuildCompiledData(projectData, projectStructure, hierarchies, projectOptions, projectVariants, annotations, constraintsData,
                    projectStructuresDiffs, origProjectProvider, constraintsDataEditor, compilationSettings, signalsCreator);

            // Ties the result to the project data version it was built from. The log lines use the
            // same version.
            compiledData.Version = projectData.Version;
            // The label reads "logical" only when projectData is ProjectDataLogical; otherwise an
            // empty string is inserted.
            Logger.Info("(V{1}) ({0:s\\.fff} s) Project {2} compilation completed", stopwatch.Elapsed, projectData.Version, projectData is ProjectDataLogical ? "logical" : string.Empty);

            // Create Electronics System Design document after all other layer 2 objects, so we can use CrossReferenceUtility for them.
            CompileElectronicsSystemDesignDocument(compiledData);

            // Progress ends after ESD compilation, so the ESD work falls inside the layer-3
            // progress span.
            if (compilationType == CompilationType.ePhysical)
            {
                DebugAdapter.Instance.Access?.ProgressEnd(ProgressType.eLayer3);
            }

            // Runs after progress has ended, on the finished data including ESD results.
            Validate(compiledData, projectData);

            return compiledData;
        }

        /// <summary>
        /// The logical type uses the schematic delay; every other type uses the project delay. The
        /// value counts seconds, so 3 blocks the calling thread for 3000 ms.
        /// </summary>
        private static void DebugHandleCompilationDelay(CompilationType compilationType)
        {
            int delay;
            string delayType;

            if (compilationType == CompilationType.eLogical)
            {
                delay = DebugAdapter.Instance.SchematicCompilationDelay;
                delayType = "Schematic";
            }
            else
            {
                delay = DebugAdapter.Instance.ProjectCompilationDelay;
                delayType = "Project";
            }

            // A zero delay skips both the warning and the sleep.
            if (delay != 0)
            {
                Logger.Warn("{1} compilation delay: {0} s", delay, delayType);
                Thread.Sleep(delay * 1000);
            }
        }


        /// <summary>
        /// Every processor writes into the same compiledData and carries its results in one
        /// CompilationState. Each one sees what the earlier ones left behind, so changing their
        /// order can change what later processors find.
        /// </summary>
        private static CompiledData BuildCompiledData(ProjectData project, ProjectStructure projectStructure, ProjectHierarchies hierarchies, ProjectOptions projectOptions,
            IReadOnlyList<ProjectVariant> projectVariants, Annotations annotations, IConstraintsData constraintsData,
            ProjectStructuresDifferences projectStructuresDiffs, IOriginalProjectProvider origProjectProvider,
            IConstraintsDataEditor constraintsDataEditor, ICompilationSettings compilationSettings, SignalsCreator signalsCreator)
        {
            CompiledData compiledData = new CompiledData(project, projectStructure, hierarchies, projectOptions, projectVariants, annotations,
                constraintsData, projectStructuresDiffs, origProjectProvider, constraintsDataEditor, compilationSettings);

            CompilationState compilationState = new CompilationState();

            new BusLinksProcessor(signalsCreator, compiledData).Process(compilationState);
            new HarnessLinksProcessor(signalsCreator, compiledData).Process(compilationState);
            new PartsProcessor(signalsCreator, compiledData).Process(compilationState);
            new NetLinksProcessor(signalsCreator, compiledData).Process(compilationState);
            new TraceObjectsProcessor(signalsCreator, compiledData).Process(compilationState);
            new HiddenPinsProcessor(signalsCreator, compiledData).Process(compilationState);
            new HarnessEntriesProcessor(signalsCreator, compiledData).Process(compilationState);

            // These run only after all processors have finished, so sorting covers every signal
            // and object they added. Differential-pair analysis and XNet creation then work on the
            // sorted data.
            compiledData.SortSignalsPinsAndObjects();
            compiledData.AnalyzeDifferentialPairs();
            compiledData.CreateXNetsForSignalsImplementingEsd();

            return compiledData;
        }

        /// <summary>
        /// Writes ESD results into compiledData.EsdCompiledData. When the project has no ESD
        /// document, it does nothing and logs nothing.
        /// </summary>
        public static void CompileElectronicsSystemDesignDocument(CompiledData compiledData)
        {
            ElectronicsSystemDesignCompiledData esdCompiledData = compiledData.EsdCompiledData;
            ProjectData project = compiledData.Project;

            ElectronicsSystemDesignDocumentData esdData = project.ElectronicsSystemDesignDocument;
            if (esdData is not null)
            {
                Stopwatch stopwatch = Stopwatch.StartNew();

                // Both ESD processors share one signals creator built from the ESD document.
                // Functional blocks are processed before connection-line links, and each receives
                // the whole compiledData.
                ElectronicsSystemDesignSignalsCreator esdSignalsCreator = new ElectronicsSystemDesignSignalsCreator(esdData);
                FunctionalBlocksProcessor functionalBlocksProcessor = new FunctionalBlocksProcessor(esdSignalsCreator, esdCompiledData);
                functionalBlocksProcessor.Process(compiledData);

                FunctionalConnectionLineLinksProcessor connectionLineLinksProcessor = new FunctionalConnectionLineLinksProcessor(esdSignalsCreator, esdCompiledData);
                connectionLineLinksProcessor.Process(compiledData);

                Logger.Info("(V{1}) ({0:s\\.fff} s) Project ESD compilation completed", stopwatch.Elapsed, project.Version);
            }
        }

        /// <summary>
        /// Does nothing unless integrity checkers are enabled in DebugAdapter. Debug here refers to
        /// Melnotro.Sch.Core.Debug, and the checker is given the project file path along with the
        /// compiled data.
        /// </summary>
        private static void Validate(CompiledData compiledData, ProjectData projectData)
        {
            if (DebugAdapter.Instance.IntegrityCheckersEnabled)
            {
                Debug.Layer3IntegrityChecker integrityChecker = new Debug.Layer3IntegrityChecker(projectData.ProjectFilePath, compiledData);
                integrityChecker.Check();
            }
        }
    }
}
