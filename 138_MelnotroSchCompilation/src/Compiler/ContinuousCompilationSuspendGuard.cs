using System;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Compilation;

namespace Melnotro.Sch.Compilation.Compiler
{
    /// <summary>
    /// Suspends a project's continuous compilation for a scope (using), resuming it on Dispose.
    /// </summary>
    public sealed class ContinuousCompilationSuspendGuard : IDisposable
    {
        private readonly string projectFullPath;

        public ContinuousCompilationSuspendGuard(string projectFullPath)
        {
            this.projectFullPath = projectFullPath;
            IoCProvider.Resolve<ICompilationController>().SuspendCompilation(projectFullPath);
        }

        public void Dispose()
        {
            IoCProvider.Resolve<ICompilationController>().ResumeCompilation(projectFullPath);
        }
    }
}
