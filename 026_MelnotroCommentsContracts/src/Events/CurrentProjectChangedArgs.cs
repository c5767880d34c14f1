/*
 * Event data for ICommentServiceInternal.CurrentProjectChanged, pairing the previous and the new
 * IProjectInfo, both fixed at construction.
 */
using System;

namespace Melnotro.Comments.Contracts.Events
{
    public class CurrentProjectChangedArgs : EventArgs
    {
        public CurrentProjectChangedArgs(IProjectInfo oldProject, IProjectInfo newProject)
        {
            OldProject = oldProject;
            NewProject = newProject;
        }

        public IProjectInfo OldProject { get; }
        public IProjectInfo NewProject { get; }
    }
}
