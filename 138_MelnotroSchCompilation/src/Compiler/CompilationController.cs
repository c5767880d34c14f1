using System;
using System.Collections.Concurrent;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Compilation;

namespace Melnotro.Sch.Compilation.Compiler
{
    /// <summary>
    /// The continuous compilation's suspends, one SuspendController a project (a single resume
    /// clears nested suspends). A project's background compiler does not compile while it is
    /// suspended; the resume that lets it run again requests the compilation it skipped.
    /// </summary>
    public class CompilationController : ICompilationController
    {
        private readonly ConcurrentDictionary<string, SuspendController> suspendControllers = new ConcurrentDictionary<string, SuspendController>(StringComparer.OrdinalIgnoreCase);

        private SuspendController GetSuspendController(string projectFullPath)
        {
            return suspendControllers.GetOrAdd(projectFullPath ?? string.Empty, path => new SuspendController(path));
        }

        public bool SuspendCompilation(string projectFullPath)
        {
            return GetSuspendController(projectFullPath).Suspend();
        }

        public bool ResumeCompilation(string projectFullPath)
        {
            var suspendController = GetSuspendController(projectFullPath);
            if (!suspendController.IsSuspended() || !suspendController.Resume())
                return false;
            (IoCProvider.ResolveOptional<ISchDynamicCompilatorExt>() as DynamicCompilerChangesWatcher)?.RequestCompilation(projectFullPath, "CC.ResumeCompilation");
            return true;
        }

        public bool IsSuspended(string projectFullPath)
        {
            return suspendControllers.TryGetValue(projectFullPath ?? string.Empty, out var suspendController) && suspendController.IsSuspended();
        }
    }
}
