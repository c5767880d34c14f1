/*
 * Merges a remote project state update into the last known state and reports what changed.
 * DetectAndApplyChanges covers three cases: nothing on either side, a first update with no prior
 * state, and an update for the same project, which is applied to a clone of the prior state.
 * Document and usage changes are merged only when the project Version differs. Per-document usage
 * lists are reconciled by user guid, and a conflict flag is raised when a new editor appears on a
 * document the current user is editing. A readable change log is built alongside and returned
 * through the out parameter.
 */
namespace Melnotro.Dxp.Edms.InUseManager.Services
{
    using System;
    using System.Linq;
    using System.Text;
    using Melnotro.Dxp.Edms.InUseManager.Model;

    public class RemoteProjectStateChangeDetector
    {
        /// <summary>
        /// Calculate difference between states and return common state.
        /// If there are no local state and update is not null then return update.
        /// If there is local state and update is null then throw.
        /// If there are no state and no updates then return null.
        /// </summary>
        /// <param name="initialState"></param>
        /// <param name="updates"></param>
        /// <param name="currentUserGuid"></param>
        /// <param name="details"></param>
        /// <returns>Common state after applying updates.</returns>
        public static Tuple<RemoteProjectState, RemoteProjectStateChangeReport> DetectAndApplyChanges(RemoteProjectState initialState, RemoteProjectState updates, string currentUserGuid, out string details)
        {
            // details stays null for the empty case; it becomes a full dump for a first state, the
            // change log when the report has changes, and an empty string otherwise.
            details = null;

            if (initialState == null && updates == null)
            {
                return new Tuple<RemoteProjectState, RemoteProjectStateChangeReport>(null, null);
            }

            // An update is required whenever a prior state exists.
            if (updates == null)
                throw new NotSupportedException();

            if (initialState == null)
            {
                // With no prior state, the update itself becomes the result and every document it
                // lists is reported as UsersChanged.
                var report = new RemoteProjectStateChangeReport { ProjectGuid = updates.ProjectGuid };
                foreach (var documentState in updates.DocumentStates)
                {
                    var documentReport = new RemoteDocumentStateChangeReport { RelativePath = documentState.RelativePath };
                    documentReport.ChangeTypes |= ChangeType.UsersChanged;
                    report.DocumentReports.Add(documentReport);
                }

                details = updates.ToDetailedString();
                return new Tuple<RemoteProjectState, RemoteProjectStateChangeReport>(updates, report);
            }
            else if (initialState.ProjectGuid != updates.ProjectGuid)
            {
                throw new ArgumentException("Wrong project guid.", nameof(updates));
            }

            var sb = new StringBuilder();
            sb.AppendLine($"Remotely changed {initialState}:");

            // Changes are written into a clone of initialState, and that merged clone is what the
            // method returns.
            var result = (RemoteProjectState) initialState.Clone();
            var report0 = new RemoteProjectStateChangeReport { ProjectGuid = result.ProjectGuid };
            // Nothing below runs unless the project Version differs, so an update with the same
            // Version yields no changes even if its documents or usages differ.
            if (updates.Version != result.Version)
            {
                sb.AppendLine($"    (*) Version {result.VersionInfoToString()} -> {updates.VersionInfoToString()}");
                result.Version = updates.Version;
                result.VersionDateTime = updates.VersionDateTime;
                // VcsRevision is compared only within a Version change, and it alone sets
                // ProjectVcsRevisionChanged at project level.
                if (result.VcsRevision != updates.VcsRevision)
                {
                    sb.AppendLine($"    (*) VcsRevision {result.VcsInfoToString()} -> {updates.VcsInfoToString()}");
                    result.VcsRevision = updates.VcsRevision;
                    result.VcsRevisionDateTime = updates.VcsRevisionDateTime;
                    report0.ChangeTypes |= ChangeType.ProjectVcsRevisionChanged;
                }

                // Documents are matched by RelativePath; duplicate paths in the current state
                // would make ToDictionary throw.
                if (updates.DocumentStates?.Count > 0)
                {
                    // docs can be removed only from server
                    // it stores changes only, so if this client didn't check doc state then it will not get info about doc version/usages
                    var initialDocsDict = result.DocumentStates.ToDictionary(ds => ds.RelativePath);
                    foreach (var ds in updates.DocumentStates)
                    {
                        var report1 = new RemoteDocumentStateChangeReport { RelativePath = ds.RelativePath };
                        if (!initialDocsDict.TryGetValue(ds.RelativePath, out var cds))
                        {
                            // A document unknown locally is added as a clone with all its usages
                            // and reported as UsersChanged.
                            result.DocumentStates.Add((RemoteDocumentState)ds.Clone());
                            report1.ChangeTypes |= ChangeType.UsersChanged;
                            report0.DocumentReports.Add(report1);

                            sb.AppendLine($"    (+) {ds}");
                            sb.Append($"{ds.ToUsersDetailsString(8)}");
                        }
                        else if (ds.Version != cds.Version)
                        {
                            // A known document is merged only when its Version changed; documents
                            // with an equal Version are skipped and not reported.
                            cds.Version = ds.Version;

                            sb.AppendLine($"    (*) {ds.RelativePath}:");

                            // Computed before any usage is merged, so it reflects whether the
                            // current user was already editing this document locally.
                            var hasEditorInLocalDoc = cds.Usages.FirstOrDefault(e => e.UserGuid == currentUserGuid && e.Action == RemoteUserAction.Edit) != null;
                            // Tracks local usages not yet matched by the update; whatever remains
                            // after the loop is removed. Duplicate user guids here would make
                            // ToDictionary throw.
                            var usershDictLocalDoc = cds.Usages.ToDictionary(u => u.UserGuid);

                            // check new users
                            foreach (var newUsage in ds.Usages)
                            {
                                var indexInInitialUsers = cds.Usages.FindIndex(u => u.UserGuid == newUsage.UserGuid);
                                var currentUsage = indexInInitialUsers >= 0 ? cds.Usages[indexInInitialUsers] : null;
                                if (currentUsage == null)
                                {
                                    cds.Usages.Add((RemoteUsageInfo)newUsage.Clone());
                                    report1.ChangeTypes |= ChangeType.UsersChanged;
                                    // Example: the current user holds Edit locally and a new user
                                    // arrives with Edit, so the document gets both UsersChanged
                                    // and ConflictEditorAppeared.
                                    if (hasEditorInLocalDoc && newUsage.Action == RemoteUserAction.Edit)
                                        report1.ChangeTypes |= ChangeType.ConflictEditorAppeared;
                                    sb.AppendLine($"            (+) {newUsage}");
                                }
                                else
                                {
                                    if (!currentUsage.Equals(newUsage))
                                    {
                                        report1.ChangeTypes |= ChangeType.UsersChanged;
                                        cds.Usages.RemoveAt(indexInInitialUsers);
                                        // Replacing at the same index keeps the order of the usage
                                        // list.
                                        cds.Usages.Insert(indexInInitialUsers, (RemoteUsageInfo)newUsage.Clone());
                                        // A conflict is flagged only when the action itself
                                        // switched to Edit; a changed usage that was already Edit
                                        // does not raise it again.
                                        if (currentUsage.Action != newUsage.Action && hasEditorInLocalDoc && newUsage.Action == RemoteUserAction.Edit)
                                            report1.ChangeTypes |= ChangeType.ConflictEditorAppeared;
                                        sb.AppendLine($"            (*) {newUsage.UserGuid} [{currentUsage.Action}] -> [{newUsage.Action}]");
                                    }

                                    // remove processed
                                    usershDictLocalDoc.Remove(currentUsage.UserGuid);
                                }
                            }

                            if (usershDictLocalDoc.Count > 0)
                            {
                                report1.ChangeTypes |= ChangeType.UsersChanged;

                                // not scanned users should be removed
                                foreach (var user in usershDictLocalDoc.Values)
                                {
                                    // Removal is by reference; each remaining value is an object
                                    // still in cds.Usages, since matched usages were taken out of
                                    // the dictionary first.
                                    cds.Usages.Remove(user);
                                    sb.AppendLine($"            (-) {user}");
                                }
                            }

                            // do not add empty docs
                            if(report1.ChangeTypes != ChangeType.None)
                                report0.DocumentReports.Add(report1);
                        }
                    }
                }
            }

            // When the report shows no changes, details is empty and the collected log is dropped,
            // though the merged clone is still returned.
            details = report0.HasChanges ? sb.ToString() : string.Empty;
            return new Tuple<RemoteProjectState, RemoteProjectStateChangeReport>(result, report0);
        }
    }
}
