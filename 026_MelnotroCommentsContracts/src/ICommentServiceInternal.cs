/*
 * Entry point to per-project comment services. It exposes a settable current project with its
 * provider and raises CurrentProjectChanged. It also looks providers up by IProjectInfo or by GUID
 * string, or destroys the provider for a project.
 */
using System;
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Contracts.Events;

namespace Melnotro.Comments.Contracts
{
    public interface ICommentServiceInternal
    {
        public event EventHandler<CurrentProjectChangedArgs> CurrentProjectChanged;

        IProjectInfo CurrentProject { get; set; }

        IProjectCommentServiceInternal CurrentProvider { get; }

        IProjectCommentServiceInternal GetProvider(IProjectInfo project);

        IProjectCommentServiceInternal GetProvider(string projectGuid);

        IProjectCommentServiceInternal GetLoadedProjectCommentService(string managedProjectId);

        void DestroyProvider(IProjectInfo project);
    }
}
