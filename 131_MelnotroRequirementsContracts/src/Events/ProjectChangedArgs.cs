using System;

using RT_CommonInterfaces;

namespace Melnotro.Requirements.Contracts.Events
{
    /// <summary>
    /// GenericProjectModelChanged event arguments class.
    /// </summary>
    public class ProjectChangedArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectChangedArgs"/> class.
        /// </summary>
        /// <param name="newProject">Current project.</param>
        public ProjectChangedArgs(Models.IProjectInfo newProject)
        {
            // No null check; a null project is passed to handlers as given.
            NewProject = newProject;
        }

        /// <summary>
        /// Gets current project.
        /// </summary>
        public Models.IProjectInfo NewProject { get; }
    }
}
