/*
 * Compares local snapshots of a project's document usage and converts between local state, remote
 * state and the in-use service DTOs. LocalProjectStateChangesToDto diffs two local snapshots into
 * a ProjectUsage plus readable details text, and uses AddDocumentState to sort each document into
 * the list for its action. CreateUpdateProjectStateRequest pairs local documents with the versions
 * last known remotely, and DtoToRemoteProjectStates maps service ProjectState DTOs into
 * RemoteProjectState objects. Documents are identified by OriginalRelativePath, which is matched
 * against remote RelativePath.
 */
using Melnotro.Dxp.Edms.InUseManager.Model;
using Melnotro.Sdk.DxpAppServer.Contracts.InUseService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Melnotro.Dxp.Edms.InUseManager.Services
{
    public static class DtoConverter
    {
        /// <summary>
        /// A null initialState means the project was just opened, a null newState means it was
        /// closed, and two snapshots produce a diff; at least one must be non-null, since the Guid
        /// falls back to newState.ProjectGuid.
        /// </summary>
        public static ProjectUsage LocalProjectStateChangesToDto(
            LocalProjectState initialState,
            LocalProjectState newState,
            out string details)
        {
            // All four lists start empty so that AddDocumentState and the later Add calls can
            // append to them directly.
            ProjectUsage projectUsage = new ProjectUsage
            {
                Guid = initialState?.ProjectGuid ?? newState.ProjectGuid,
                EditedDocuments = new List<string>(),
                ViewedDocuments = new List<string>(),
                ObservedDocuments = new List<string>(),
                ClosedDocuments = new List<string>()
            };
            details = string.Empty;

            // INITIAL STATE
            if (initialState == null)
            {
                // record new state
                details = newState.ToDetailedString();
                // Every document of the opened project is recorded under its current action;
                // documents with action None end up in no list.
                newState.DocumentStates.ForEach(d => AddDocumentState(projectUsage, d));
                return projectUsage;
            }

            // FINAL STATE
            if (newState == null)
            {
                // record closing
                StringBuilder sb = new();
                sb.AppendLine($"Locally closed {initialState}");

                List<LocalDocumentState> editReadOnlyDocs = new();
                List<LocalDocumentState> closeDocs = new();
                foreach (LocalDocumentState docState in initialState.DocumentStates)
                {
                    // The old path appears in the text only when the document was renamed, that
                    // is, when its original and current paths differ.
                    string oldPath = (docState.OriginalRelativePath == docState.RelativePath) ? null : $" (old path: '{docState.OriginalRelativePath}')";

                    // Because && binds tighter than ||, Edit counts as a close only when
                    // VcsModified is false. For example, Edit with VcsModified false goes to
                    // closeDocs, while Edit with VcsModified true goes to the edited list. Observe
                    // matches neither branch and is left out of both lists.
                    if (docState.UserAction == LocalDocumentAction.None
                        || docState.UserAction == LocalDocumentAction.View
                        || docState.UserAction == LocalDocumentAction.EditReadOnly
                        || docState.UserAction == LocalDocumentAction.Edit && !docState.VcsModified)
                    {
                        // ignore modifications, treat as close
                        closeDocs.Add(docState);
                        sb.AppendLine($"    {docState.RelativePath}: [{docState.UserAction} -> Close] {oldPath}");
                    }
                    else if (docState.UserAction == LocalDocumentAction.Edit)
                    {
                        // Only edited documents that still have VCS modifications are reported as
                        // edited when the project closes.
                        editReadOnlyDocs.Add(docState);
                        sb.AppendLine($"    {docState.RelativePath}: [{docState.UserAction}] {oldPath}");
                    }
                }

                details = sb.ToString();
                // These lists replace the empty ones, so on close ViewedDocuments and
                // ObservedDocuments stay empty.
                projectUsage.EditedDocuments = editReadOnlyDocs.Select(s => s.OriginalRelativePath).ToList();
                projectUsage.ClosedDocuments = closeDocs.Select(s => s.OriginalRelativePath).ToList();

                return projectUsage;
            }

            // CHANGES STATE
            {
                // Set whenever any difference is found; if it stays false, details stays empty and
                // the returned lists stay empty too.
                bool isChange = false;
                StringBuilder sb = new();

                // record project level info
                bool isProjectLevelChange = (initialState.IsReadOnly == newState.IsReadOnly) && initialState.IsReadOnly;
                sb.AppendLine($"Locally changed {initialState.ProjectName} [{initialState.ProjectGuid}]{(isProjectLevelChange ? " (ReadOnly)" : string.Empty)}");

                if (initialState.IsReadOnly != newState.IsReadOnly)
                {
                    isChange = true;
                    sb.AppendLine($"    {IsReadOnlyToString(initialState.IsReadOnly)} -> {IsReadOnlyToString(newState.IsReadOnly)}");
                }

                // record initial document states
                Dictionary<string, LocalDocumentAction> initialDocStates = initialState.DocumentStates.TryToDictionary(s => s.OriginalRelativePath, state => state.UserAction);

                // record doc states, documents that are already in the InUse list
                foreach (LocalDocumentState docState in newState.DocumentStates)
                {
                    // Documents are matched by original path, so a renamed document still counts
                    // as the same one.
                    if (initialDocStates.TryGetValue(docState.OriginalRelativePath, out LocalDocumentAction initialAction))
                    {
                        // action changed
                        if (initialAction != docState.UserAction)
                        {
                            isChange = true;
                            string relativePath = (docState.OriginalRelativePath == docState.RelativePath) ? null : $"(old path: '{docState.OriginalRelativePath}')";
                            sb.AppendLine($"    {docState.RelativePath}: [{initialAction} -> {docState.UserAction}] {relativePath}");
                            // A changed document is reported under its new action. For example,
                            // View -> Edit adds its path to EditedDocuments, while a change to
                            // None marks a change but adds no path.
                            AddDocumentState(projectUsage, docState);
                        }
                    }
                    else
                    {
                        // new action
                        isChange = true;
                        AddDocumentState(projectUsage, docState);
                        sb.AppendLine($"    {docState}");
                    }
                }

                // record doc states, documents that are no longer in the InUse list
                Dictionary<string, LocalDocumentAction> newDocStates = newState.DocumentStates.TryToDictionary(s => s.OriginalRelativePath, state => state.UserAction);
                // Any path that was in the initial snapshot but is missing from the new one is
                // reported as closed under its original path.
                foreach (string initialDocPath in initialDocStates.Keys)
                {
                    // removed action
                    if (!newDocStates.ContainsKey(initialDocPath))
                    {
                        isChange = true;
                        projectUsage.ClosedDocuments.Add(initialDocPath);
                        sb.AppendLine($"    {initialDocPath} [{initialDocStates[initialDocPath]} -> Closed]");
                    }
                }

                // When nothing differs, the details text is dropped, so the header line alone is
                // never returned.
                details = isChange ? sb.ToString() : string.Empty;

                return projectUsage;
            }

            // Local helper used only for the read-only transition line.
            string IsReadOnlyToString(bool isReadOnly) => isReadOnly ? "ReadOnly" : "ReadWrite";
        }

        /// <summary>
        /// When remoteProjectState is null, the project and all its document versions go out as
        /// null, meaning no version is known yet.
        /// </summary>
        public static ProjectStateRequest CreateUpdateProjectStateRequest(RemoteProjectState remoteProjectState, LocalProjectState localProjectState)
        {
            var request = new ProjectStateRequest
            {
                Guid = localProjectState.ProjectGuid,
                LatestKnownVersion = remoteProjectState?.Version,
                Documents = new()
            };

            foreach (var docState in localProjectState.DocumentStates)
            {
                // Finds the remote document whose RelativePath equals the local original path; if
                // none is found, that document's version stays null.
                var remoteDocState = remoteProjectState?.DocumentStates.FirstOrDefault(d => d.RelativePath == docState.OriginalRelativePath);
                request.Documents.Add(new DocumentStateRequest
                {
                    RelativePath = docState.OriginalRelativePath,
                    LatestKnownVersion = remoteDocState?.Version,
                });
            }

            return request;
        }

        /// <summary>
        /// getProjectName is called once per DTO to fill in the name, which the DTO does not carry.
        /// </summary>
        public static List<RemoteProjectState> DtoToRemoteProjectStates(List<ProjectState> projectStateDtos, Func<string, string> getProjectName)
        {
            var projectStates = new List<RemoteProjectState>();
            foreach (var projecState in projectStateDtos)
            {
                // A missing guid aborts the whole conversion, and projects already converted in
                // this call are discarded.
                if (string.IsNullOrEmpty(projecState.Guid))
                {
                    throw new Exception("Project guid is not set.");
                }

                var remoteProjectState = new RemoteProjectState
                {
                    ProjectGuid = projecState.Guid,
                    ProjectName = getProjectName(projecState.Guid),
                    VcsRevision = projecState.VcsRevision,
                    VcsRevisionDateTime = projecState.VcsRevisionDateTime,
                    Version = projecState.Version,
                    VersionDateTime = projecState.VersionDateTime
                };

                // When Documents is null, the project gets no document entries.
                if (projecState.Documents != null)
                {
                    foreach (var projecDocumentState in projecState.Documents)
                    {
                        var remoteDocState = new RemoteDocumentState
                        {
                            Version = projecDocumentState.Version,
                            RelativePath = projecDocumentState.RelativePath,
                            Usages = projecDocumentState.Usages?.Select(dto => new RemoteUsageInfo
                            {
                                Action = (RemoteUserAction)dto.Action,
                                UserGuid = dto.UserGuid,
                                LastUpdatedAt = dto.LastUpdatedAt?.ToLocalTime()
                            }).ToList() ?? new()
                        };
                        remoteProjectState.DocumentStates.Add(remoteDocState);
                    }
                }
                projectStates.Add(remoteProjectState);
            }

            return projectStates;
        }

        /// <summary>
        /// Appends the document's original path to the list that matches its action. EditReadOnly
        /// is treated as viewing; None and any value not listed add nothing.
        /// </summary>
        internal static void AddDocumentState(ProjectUsage projectUsage, LocalDocumentState documentState)
        {
            switch (documentState.UserAction)
            {
                case LocalDocumentAction.None:
                    break;
                case LocalDocumentAction.Edit:
                    projectUsage.EditedDocuments.Add(documentState.OriginalRelativePath);
                    break;
                case LocalDocumentAction.View:
                case LocalDocumentAction.EditReadOnly:
                    projectUsage.ViewedDocuments.Add(documentState.OriginalRelativePath);
                    break;
                case LocalDocumentAction.Observe:
                    projectUsage.ObservedDocuments.Add(documentState.OriginalRelativePath);
                    break;
            }
        }
    }
}
