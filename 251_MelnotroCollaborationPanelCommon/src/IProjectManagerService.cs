/*
 * Contract for tracking the host's current project and document, and for version-control
 * operations on projects. Subscribers learn of changes through ProjectChanged,
 * ActiveDocumentChanged, ProjectClosing and LicensesDetailsChanged. ProcessNotification feeds host
 * notifications in, and RefreshState re-reads state on request. Most VCS operations come in pairs:
 * a CurrentProject form that acts on the current project, and a form that takes a project full
 * path.
 */
using System;
using System.Collections.Generic;
using DXP;
using RT_ClientServerInterface;
using DXPCore;

namespace Melnotro.CollaborationPanel.Common
{
    public interface IProjectManagerService
    {
        event EventHandler<ProjectChangedArgs> ProjectChanged;
        event EventHandler<ActiveDocumentChangedArgs> ActiveDocumentChanged;
        event EventHandler<ProjectChangedArgs> ProjectClosing;
        event EventHandler LicensesDetailsChanged;

        void ProcessNotification(INotification argNotification);
        /// <summary>
        /// The flag's name ties it to the ActiveDocumentChanged event.
        /// </summary>
        void RefreshState(bool raiseEventDocumentChanged);

        /// <summary>
        /// Current project guid.
        /// </summary>
        string CurrentProjectGuid { get; }

        /// <summary>
        /// Current project full path.
        /// </summary>
        string CurrentProjectFullPath { get; }

        string CurrentDomain { get; }

        string CurrentDocumentKind { get; }

        string CurrentDocumentName { get; }

        bool CurrentProjectIsManaged { get; }

        bool CurrentProjectIsRegular { get; }

        bool CurrentProjectIsWipShared { get; }

        string CurrentProjectKind { get; }

        /// <summary>
        /// Unlike the update call, the commit returns a bool, so callers can check its outcome.
        /// </summary>
        bool CurrentProjectVcsCommit(IList<string> fileNames, string comment);

        void CurrentProjectVcsUpdate();

        IList<string> CurrentProjectGetFiles();

        RevisionInfo CurrentProjectGetLastVcsRevision();

        void CurrentProjectAddFilesToVcs(IList<string> newFiles);
        /// <summary>
        /// These path-taking forms mirror the CurrentProject methods above.
        /// </summary>
        void ProjectAddFilesToVcs(string projectFullPath, IList<string> newFiles);
        bool ProjectVcsCommit(string projectFullPath, IList<string> fileNames, string comment);
        void ProjectVcsUpdate(string projectFullPath);
        IList<string> ProjectGetFiles(string projectFullPath);
        RevisionInfo ProjectGetLastVcsRevision(string projectFullPath);
        IEnumerable<string> GetProjects(IList<string> projectFiles);
        string GetManagedProjectGuidByFullPath(string projectFullPath);
    }
}
