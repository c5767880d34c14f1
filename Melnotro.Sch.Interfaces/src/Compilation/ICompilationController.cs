namespace Melnotro.Sch.Interfaces.Compilation
{
    /// <summary>
    /// Suspends and resumes the continuous compilation of a schematic project, by project path.
    /// </summary>
    public interface ICompilationController
    {
        /// <returns>true when this call suspended the compilation (not suspended before).</returns>
        bool SuspendCompilation(string projectFullPath);

        /// <returns>true when this call let the compilation run again.</returns>
        bool ResumeCompilation(string projectFullPath);

        bool IsSuspended(string projectFullPath);
    }
}
