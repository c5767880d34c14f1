using System;
using System.Collections.Generic;
using RT_Workspace;

namespace Melnotro.BOM
{
    /// <summary>
    /// Keeps the workspace projects that BOM repositories work on, so that a repository holds a
    /// handle (the project's full path) instead of the host's object: the project kept last under a
    /// path is the one a handle gives back.
    /// </summary>
    public sealed class WorkspaceDocumentKeeper
    {
        private readonly Dictionary<string, IProject> projects = new Dictionary<string, IProject>(StringComparer.OrdinalIgnoreCase);
        private readonly object projectsLock = new object();

        private WorkspaceDocumentKeeper()
        {
        }

        public static WorkspaceDocumentKeeper SingleInstance { get; } = new WorkspaceDocumentKeeper();

        /// <summary>
        /// Identifies a kept project by its full path.
        /// </summary>
        public readonly struct DocumentHandle
        {
            public DocumentHandle(string fullPath)
            {
                FullPath = fullPath;
            }

            public string FullPath { get; }
        }

        /// <summary>
        /// No project gives no handle.
        /// </summary>
        public DocumentHandle? KeepProject(IProject project)
        {
            if (project == null)
                return null;
            var handle = new DocumentHandle(project.DM_ProjectFullPath() ?? string.Empty);
            lock (projectsLock)
            {
                projects[handle.FullPath] = project;
            }
            return handle;
        }

        /// <summary>
        /// Null for no handle or a project no longer kept.
        /// </summary>
        public IProject GetProject(DocumentHandle? handle)
        {
            if (handle == null)
                return null;
            lock (projectsLock)
            {
                return projects.TryGetValue(handle.Value.FullPath, out var project) ? project : null;
            }
        }
    }
}
