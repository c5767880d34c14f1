using Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro.Dxp.Interfaces;

using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.Changes
{
    /// <summary>
    /// Guard class for automatically suspending continuous compilation during critical operations
    /// </summary>
    public class ContinuousCompilationSuspendGuard : Disposable
    {
        private string projectFileName;
        private bool suspended;

        /// <summary>
        /// Constructor. Automatically suspends continuous compilation if requested
        /// </summary>
        /// <param name="aProjectFileName">Project file name</param>
        /// <param name="aSuspend">Whether to suspend compilation immediately</param>
        public ContinuousCompilationSuspendGuard(string aProjectFileName, bool aSuspend)
        {
            this.projectFileName = aProjectFileName;
            this.suspended = false;
            
            if (aSuspend)
            {
                Suspend();
            }
        }

        /// <summary>
        /// Dispose method - automatically resumes continuous compilation
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Resume only runs on explicit disposal, never from a finalizer pass.
                Resume();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Suspend continuous compilation
        /// </summary>
        public bool Suspend()
        {
            RT_Workspace.IWorkspace workspace = (EDP.GlobalVars.EDPWorkspace);
            // Repeat calls do nothing while already suspended, and nothing is suspended when no
            // schematic compilator is loaded.
            if (!this.suspended && workspace.DM_IsSchCompilatorLoaded())
            {
                // The flag takes the compilator's result, so a refused suspend leaves the guard
                // unsuspended and Dispose will not resume anything.
                this.suspended = workspace.DM_GetSchCompilator(false).SuspendContinuousCompilation(this.projectFileName);
                // Passing the same flag keeps the workspace form held only while compilation is
                // actually suspended.
                workspace.DM_SuspendWorkspaceForm(this.suspended);
            }
            return this.suspended;
        }

        /// <summary>
        /// Resume continuous compilation
        /// </summary>
        public bool Resume()
        {
            if (this.suspended)
            {
                RT_Workspace.IWorkspace workspace = (EDP.GlobalVars.EDPWorkspace);
                workspace.DM_GetSchCompilator(false).ResumeContinuousCompilation(this.projectFileName);
                // Cleared before the form call so the form is released with false, mirroring the
                // suspend order.
                this.suspended = false;
                workspace.DM_SuspendWorkspaceForm(this.suspended);
            }
            // Always reports success, including when nothing was suspended.
            return true;
        }
    }
}
