using Changes.Interfaces;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Changes
{
    /// <summary>
    /// Public entry point for comparing projects; it delegates to ChangeManager and
    /// ChangeManagerUtils.
    /// </summary>
    public class ChangeService : IChangeService
    {
        public ChangeService()
        { }

        /// <summary>
        /// Generates a list of changes between project1 and project2.
        /// </summary>
        /// <param name="argProject1">Design with latest changes</param>
        /// <param name="argProject2">Design to compare against</param>
        /// <param name="argUpdateParamOptions">Parameter changes to detect</param>
        public IChangeManager CreateChangeManager(IProject argProject1, IProject argProject2, IUpdateParameterOptions argUpdateParamOptions, bool argDisplayCompilationErrors)
        {
            // A new ChangeManager is created on every call; no state is kept between comparisons.
            IChangeManager lChangeManagerResult = new ChangeManager(argProject1, argProject2, argUpdateParamOptions, argDisplayCompilationErrors);

            return lChangeManagerResult;
        }

        /// <summary>
        /// Same label as ChangeManagerUtils, including the empty string for kinds it does not list.
        /// </summary>
        public string GetModificationTypeDescription(TModificationKind argModificationKind)
        {
            var lModificationTypeString = ChangeManagerUtils.GetModificationTypeDescription(argModificationKind);

            return lModificationTypeString;
        }
    }
}
