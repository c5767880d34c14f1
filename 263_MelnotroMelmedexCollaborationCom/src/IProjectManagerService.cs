/*
 * Tracks the current project and document and raises events when they change or a project is
 * closing. It exposes version-control operations: commit, update, adding files, listing files and
 * reading the last revision. Each CurrentProject* method has a counterpart that takes an explicit
 * project full path instead, such as CurrentProjectVcsCommit and ProjectVcsCommit. It also
 * resolves project GUIDs from paths and accepts host notifications.
 */
using System;
using System.Collections.Generic;
using Melnotro.Melmedex.Collaboration.Common.Model;
using Melnotro.SDK;
using DXP;
using RT_ClientServerInterface;

namespace Melnotro.Melmedex.Collaboration.Common;

public interface IProjectManagerService
{
    event EventHandler<ProjectChangedArgs> ProjectChanged;
    event EventHandler<ActiveDocumentChangedArgs> ActiveDocumentChanged;
    event EventHandler<ProjectChangedArgs> ProjectClosing;

    void ProcessNotification(INotification argNotification);
    void RefreshState(bool raiseEventDocumentChanged);

    string CurrentProjectGuid { get; }
    string CurrentProjectFullPath { get; }
    string CurrentDomain { get; }
    string CurrentDocumentKind { get; }
    string CurrentDocumentName { get; }
    /// <summary>
    /// Managed, regular and WIP-shared are separate flags rather than one enum, so more than one
    /// can be reported as true at once.
    /// </summary>
    bool CurrentProjectIsManaged { get; }
    bool CurrentProjectIsRegular { get; }
    bool CurrentProjectIsWipShared { get; }
    string CurrentProjectKind { get; }

    bool CurrentProjectVcsCommit(IList<string> fileNames, string comment);

    void CurrentProjectVcsUpdate();

    IList<string> CurrentProjectGetFiles();

    RevisionInfo CurrentProjectGetLastVcsRevision();

    void CurrentProjectAddFilesToVcs(IList<string> newFiles);

    void ProjectAddFilesToVcs(string projectFullPath, IList<string> newFiles);

    bool ProjectVcsCommit(string projectFullPath, IList<string> fileNames, string comment);

    void ProjectVcsUpdate(string projectFullPath);

    IList<string> ProjectGetFiles(string projectFullPath);

    RevisionInfo ProjectGetLastVcsRevision(string projectFullPath);

    IEnumerable<string> GetProjects(IList<string> projectFiles);

    string GetManagedProjectGuidByFullPath(string projectFullPath);

    void SetCurrentDocument(IServerDocument doc);
}
