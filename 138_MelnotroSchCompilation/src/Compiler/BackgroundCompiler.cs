/*
 * Runs compilations as thread-pool continuations chained one after another, so only one runs at a
 * time. A pending flag merges requests until the queued run starts. The run holds a lock, checks
 * the compiled version, builds structure, hierarchies and compiled data, sets the new adapter on
 * the container, runs plugins and notifications, then records the version.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Adapters;
using Melnotro.Sch.Compilation.Compiler.Plugins.PostCompile;
using Melnotro.Sch.Compilation.Compiler.Plugins.PreCompile;
using Melnotro.Sch.Compilation.Compiler.Settings;
using Melnotro.Sch.Compilation.Interfaces;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Interfaces.Compilation;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.SignalCreator.ProjectUtils;
using NLog;

namespace Melnotro.Sch.Compilation.Compiler
{
    /// <summary>
    /// Compiles a project container's project data off the caller's thread when a compilation is
    /// requested: project structure, hierarchies, pre-compiler plugins, compiled data, the project
    /// adapter's compile (handed to the container), post-compiler plugins, then the compile
    /// notifications registered for that project version. Requests made while a compilation runs
    /// are merged into one more run; a suspended project (ICompilationController) is not compiled.
    /// </summary>
    public class BackgroundCompiler : ICompiler, IDisposable
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly ProjectContainer projectContainer;
        private readonly IReadOnlyList<IPreCompilerPlugin> preCompilerPlugins;
        private readonly IReadOnlyList<IPostCompilerPlugin> postCompilerPlugins;
        private readonly object syncRoot = new object();
        /// <summary>
        /// Tail of the chain: each request appends a continuation to it, and CompileIfNeeded can
        /// wait on it.
        /// </summary>
        private Task compilationTask = Task.CompletedTask;
        private bool compilationPending;
        private bool stopped;
        /// <summary>
        /// Version of the project data that the last completed compilation used; 0 until the first
        /// one.
        /// </summary>
        private int compiledVersion;
        /// <summary>
        /// Structure of the last completed compilation, compared with the new one to produce the
        /// diffs; null before the first.
        /// </summary>
        private ProjectStructure lastProjectStructure;

        public static void Init() { }  // loads the type early, as the other Init calls of LogBugFixExecutor

        public BackgroundCompiler(ProjectContainer projectContainer, IEnumerable<IPreCompilerPlugin> preCompilerPlugins, IEnumerable<IPostCompilerPlugin> postCompilerPlugins)
        {
            this.projectContainer = projectContainer;
            // The plugin lists are copied here, which fixes the order they run in.
            this.preCompilerPlugins = preCompilerPlugins.ToList();
            this.postCompilerPlugins = postCompilerPlugins.ToList();
        }

        public bool ContainsPostCompilerPlugin(string name)
        {
            return postCompilerPlugins.Any(plugin => plugin.Name == name);
        }

        public void RequestCompilation(string info)
        {
            Logger.Info("(V{0}) Compilation requested: {1}", ProjectData.Version, info);
            lock (syncRoot)
            {
                // A request while a run is already queued adds nothing, because the queued run
                // reads the newest project data when it starts.
                if (stopped || compilationPending)
                    return;
                compilationPending = true;
                // ContinueWith without options runs even after a faulted predecessor, so one
                // failing compilation does not block later ones; the default scheduler puts the
                // run on the thread pool.
                compilationTask = compilationTask.ContinueWith(_ => CompileIfNeeded(false, false), TaskScheduler.Default);
            }
        }

        /// <summary>
        /// Compiles now when the project data changed since the last compilation; waits for a running
        /// background compilation first when asked to.
        /// </summary>
        public void CompileIfNeeded(bool populateMessagesManager, bool waitForRunning)
        {
            // The wait happens outside the lock, which a running compilation holds. Wait rethrows,
            // wrapped in an AggregateException, the exception of a faulted last run.
            if (waitForRunning)
                compilationTask.Wait();
            lock (syncRoot)
            {
                compilationPending = false;
                // Example: with compiledVersion 5, data at version 5 and an adapter set, the run
                // is skipped; version 6, or no adapter yet, compiles. A project suspended through
                // ICompilationController is skipped whatever its version.
                if (stopped || (compiledVersion == ProjectData.Version && projectContainer.ProjectAdapter != null)
                    || IoCProvider.Resolve<ICompilationController>().IsSuspended(ProjectData.ProjectFilePath))
                    return;
                // Compile runs under the lock, so RequestCompilation and Stop wait for it to end.
                Compile();
                if (populateMessagesManager)
                    projectContainer.ProjectAdapter?.PopulateMessagesManager(false);
            }
        }

        private ProjectData ProjectData => projectContainer.ProjectWatcher.GetProjectData();

        private void Compile()
        {
            ProjectData projectData = ProjectData;
            // The version is captured before the steps run. If the data changes during
            // compilation, its version no longer matches compiledVersion, and the next check
            // compiles again.
            int version = projectData.Version;
            var projectOptions = projectContainer.ProjectOptions;
            var globalSettings = IoCProvider.Resolve<IGlobalSettingsProvider>().GlobalSettings;

            var projectStructure = new ProjectStructureBuilder(projectData.Schematics, projectOptions).Build();
            var projectStructuresDiffs = lastProjectStructure == null
                ? default
                : ProjectStructuresComparator.Compare(lastProjectStructure, projectStructure, projectData.Schematics, projectData.Schematics);
            var hierarchies = HierarchyBuilder.Build(projectData, projectStructure, projectOptions, projectContainer.Annotations);

            // The project's variants, when the host handed none over, are those its file holds.
            if (projectContainer.Variants == null)
            {
                var (currentVariant, variants) = Data.Project.Project.PrjPcbReader.Create(projectData.ProjectFilePath).Read().GetProjectVariants();
                projectContainer.SetProjectVariants(variants.Select(variant => new ProjectVariant(variant)).ToList(), currentVariant, projectData.ProjectFilePath, requestCompilation: false);
            }
            var preCompileResult = new PreCompilerPluginsResult(hierarchies, projectContainer.Variants, projectContainer.Annotations);
            var preCompileInput = new PreCompilerPluginsInput(projectData, projectStructure, hierarchies, projectOptions, projectContainer.Variants,
                projectContainer.Annotations, projectStructuresDiffs, projectContainer, globalSettings);
            // Pre-compiler plugins run in list order and share one result object. Its hierarchies,
            // variants and annotations, not the ones built above, go into the compiled data.
            foreach (var plugin in preCompilerPlugins)
                plugin.Execute(preCompileInput, preCompileResult);
            RunNotifications(version, CompileNotificationType.ePreCompile);

            var compiledData = ProjectCompiler.CreateCompiledData(projectData, projectStructure, preCompileResult.Hierarchies, projectOptions,
                preCompileResult.ProjectVariants, preCompileResult.Annotations, projectContainer.ConstraintsData, projectStructuresDiffs,
                projectContainer, projectContainer, new CompilationSettings(globalSettings));
            var projectAdapter = new ProjectAdapter(compiledData);
            projectAdapter.DoCompile();
            projectContainer.SetProjectAdapter(projectAdapter);
            projectContainer.TryUpdateProjectState(ProjectState.eLoaded);
            // The host's queries waiting for the first compilation go on.
            projectData.Synchronization.CompilationDataReady();

            var postCompileInput = new PostCompilerPluginsInput(projectContainer.ConstraintsData, projectAdapter, projectContainer);
            foreach (var plugin in postCompilerPlugins)
                plugin.Execute(postCompileInput);

            // These two are set only after every step succeeded, so an exception leaves the old
            // version in place and the next check compiles again.
            lastProjectStructure = projectStructure;
            compiledVersion = version;
            RunNotifications(version, CompileNotificationType.ePostCompile);
        }

        private void RunNotifications(int version, CompileNotificationType type)
        {
            // The actions handed back for this version and type run in order, on the compiling
            // thread and inside the lock.
            foreach (var action in projectContainer.TakeCompilationNotifications(version, type))
                action();
        }

        /// <summary>
        /// No compilation starts after Stop; a running one ends normally.
        /// </summary>
        public void Stop()
        {
            lock (syncRoot)
            {
                // Since Compile holds syncRoot, setting the flag waits for a running compilation
                // to end; queued runs then return at the stopped check.
                stopped = true;
            }
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
