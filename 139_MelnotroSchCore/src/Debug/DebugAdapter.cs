/*
 * Process-wide singleton holding debug switches and delay settings that other code reads and sets.
 * Init may load a debug assembly placed beside the executing assembly, create an IDebugAccess from
 * a named type in it and turn integrity checkers on. Reload start and finish calls are forwarded
 * to a SchematicsReloadings tracker only while integrity checkers are enabled. When a project's
 * last tracked reload finishes, a ProjectIntegrityChecker runs on that project's data. ShutDown
 * hands off to the loaded debug access, if there is one.
 */
using System;
using System.Reflection;
using System.IO;
using System.Runtime.Serialization;
using Melnotro.Sch.Core.Design;
using NLog;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Debug
{
    public class DebugAdapter
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly SchematicsReloadings schematicsReloadings = new SchematicsReloadings();

        /// <summary>
        /// Always false, so the branch at the top of Init never enables checkers.
        /// </summary>
        public bool TestMode => false;

        /// <summary>
        /// The constructor is private, so this is the only instance.
        /// </summary>
        public static DebugAdapter Instance { get; } = new DebugAdapter();

        public IDebugAccess Access { get; private set; }

        public bool IntegrityCheckersEnabled { get; set; }

        public bool Model2VerifyEnabled { get; set; }

        /// <summary>
        /// Assigns each object reference a stable numeric id that persists for the process
        /// lifetime.
        /// </summary>
        public ObjectIDGenerator ReferenceMapping { get; } = new ObjectIDGenerator();

        public bool ScrapLoggingEnabled { get; set; } = true;

        public bool DetailedCmdLoggingEnabled { get; set; }

        public bool HitTestLoggingEnabled { get; set; }

        public bool PainterLoggingEnabled { get; set; }

        public int ProjectCompilationDelay { get; set; }

        public int SchematicCompilationDelay { get; set; }

        public int ProjectLoadingDelay { get; set; }

        public bool CompilationDisabled { get; set; }

        public bool EditorRecording { get; set; }

        public bool EditorRecordingMultiple { get; set; }

        private DebugAdapter()
        {
        }

        public void Init(bool ignoreDebugLibrary = false)
        {
            if (TestMode)
            {
                IntegrityCheckersEnabled = true;
            }

            // Returning here leaves Access null, so ShutDown does nothing.
            if (ignoreDebugLibrary)
            {
                return;
            }

            var assemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            // An assembly location can be empty, yielding no directory to search.
            if (string.IsNullOrEmpty(assemblyPath))
            {
                return;
            }

            var debuggerDll = Path.Combine(assemblyPath, "Melnotro.Sch.Debug.dll");
            if (!File.Exists(debuggerDll))
            {
                return;
            }

            try
            {
                // If the type is absent, Access stays null and the checker flag is unchanged.
                var type = Assembly.LoadFrom(debuggerDll).GetType("Melnotro.Sch.Debug.Debug.DebugAccess");
                if (type != null)
                {
                    // The flag is set before creating the instance, so it stays on even if the
                    // constructor throws.
                    IntegrityCheckersEnabled = true;
                    // The cast gives null if the type does not implement IDebugAccess; checkers
                    // remain enabled.
                    Access = Activator.CreateInstance(type) as IDebugAccess;
                    Access?.DebugViewAddLine("Init", LogLevel.Info);
                }
            }
            catch (Exception exception)
            {
                // Failures are logged and swallowed, so startup continues without the debug view.
                Logger.Error("Unable to start the DebugView:");
                Logger.Error(exception);
            }
        }

        public void SchematicReloadingStarted()
        {
            if (IntegrityCheckersEnabled)
            {
                // Reloads not tied to a project are tracked under Layer2Id.Empty.
                schematicsReloadings.SchematicReloadingStarted(Layer2Id.Empty);
            }
        }

        public void SchematicReloadingStarted(Layer2Id projectId)
        {
            if (IntegrityCheckersEnabled)
            {
                schematicsReloadings.SchematicReloadingStarted(projectId);
            }
        }

        public void SchematicReloadingFinished()
        {
            if (IntegrityCheckersEnabled)
            {
                schematicsReloadings.SchematicReloadingFinished(Layer2Id.Empty);
            }
        }

        public void SchematicReloadingFinished(ProjectData projectData)
        {
            if (IntegrityCheckersEnabled)
            {
                schematicsReloadings.SchematicReloadingFinished(projectData.Id);

                // The check waits until no reload of this project is still tracked as running, so
                // it never sees a half-reloaded project.
                if (!schematicsReloadings.IsAnySchematicReloadingInProgress(projectData.Id))
                {
                    var projectIntegrityChecker = new ProjectIntegrityChecker(projectData);
                    projectIntegrityChecker.Check();
                }
            }
        }

        public bool IsAnySchematicReloadingInProgress(Layer2Id projectId)
        {
            // Short-circuits to false when checkers are off, without asking the tracker.
            return IntegrityCheckersEnabled && schematicsReloadings.IsAnySchematicReloadingInProgress(projectId);
        }

        public bool HasAnySchematicReloadingOccurredSince(Layer2Id projectId, DateTime timeToCompareWith)
        {
            return IntegrityCheckersEnabled && schematicsReloadings.HasAnySchematicReloadingOccurredSince(projectId, timeToCompareWith);
        }

        public void ShutDown()
        {
            Access?.ShutDown();
        }
    }
}
