using System;

namespace Melnotro.Dxp.Edms.InUseManager.Interfaces
{
    /// <summary>
    /// Disposable, so an owner must dispose it when done.
    /// </summary>
    public interface IConflictWarningsService : IDisposable
    {
        /// <summary>
        /// Ready to use on opening project. Shouldnt request server
        /// </summary>
        bool IsProjectConflictPreventionWarningsEnabledCache(string projectGuid);
        
        void RemoveProjectConflictPreventionWarningsOptionCache(string projectGuid);
        void RefreshProjectConflictPreventionWarningsOption(string projectGuid);
        
        void ProjectUsageNotify(string projectGuid);
    }
}
