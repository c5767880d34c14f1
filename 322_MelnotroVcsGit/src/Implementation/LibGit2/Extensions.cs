/*
 * Extension helpers over a LibGit2Sharp repository: a rename-following commit walk, remote and
 * branch lookups, author display, and conversion of NGitFileStatus flags to a TVCSStatusSet. Both
 * public commit queries choose a log, either the filtered local one or a remote branch's, and feed
 * it to one private walker. The walker keeps a commit-to-path map, which DetermineParentPaths and
 * ParentPath fill for each parent before the walker reads it. The other methods are independent
 * lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Vcs.Git.Contracts;
using DXP;
using LibGit2Sharp;

namespace Melnotro.Vcs.Git.Implementation.LibGit2
{
    internal static class Extensions
    {
        /// <summary>
        /// Parent paths are recorded while their child is visited, so the walk follows renames only
        /// when the filter orders children before their parents.
        /// </summary>
        public static IEnumerable<Commit> QueryCommitsBy(this IRepository repo, string path, CommitFilter filter, bool includeMergeCommits)
        {
            return QueryCommitsBy(repo, repo.Commits.QueryBy(filter), path, includeMergeCommits);
        }

        public static IEnumerable<Commit> RemoteQueryCommitsBy(this IRepository repo, string path, bool includeMergeCommits)
        {
            // Uses the upstream of the current head, falling back to the first remote branch
            // found; an upstream not fetched yet, or no remote branch, yields an empty history.
            Branch remote = repo.Head.TrackedBranch ?? repo.Branches.FirstOrDefault(b => b.IsRemote);
            if (remote?.Tip is null)
                return Enumerable.Empty<Commit>();

            return QueryCommitsBy(repo, remote.Commits, path, includeMergeCommits);
        }

        /// <summary>
        /// Yields the commits in the log that changed the file, keeping in map the path each parent
        /// held it under so older commits are looked up by their old name. A merge is yielded once
        /// per differing parent, so callers can see it more than once. With includeMergeCommits
        /// false, merges are not yielded but still record their parents' paths.
        /// </summary>
        private static IEnumerable<Commit> QueryCommitsBy(IRepository repo, ICommitLog commitLog, string path, bool includeMergeCommits)
        {
            Dictionary<Commit, string> map = new Dictionary<Commit, string>();

            foreach (Commit currentCommit in commitLog)
            {
                // A commit not yet reached as a parent, like the first one walked, uses the
                // starting path.
                string currentPath = map.Keys.Count > 0 && map.TryGetValue(currentCommit, out string value) ? value : path;
                TreeEntry currentTreeEntry = currentCommit.Tree[currentPath];

                // Skips just this commit when the file is absent under the tracked path; the walk
                // goes on so other branches of history are still returned.
                if (currentTreeEntry is null)
                    continue;

                int parentsCount = currentCommit.Parents.Count();
                // A root commit that holds the file is where the file first appeared, so it is
                // yielded without any comparison.
                if (parentsCount == 0)
                    yield return currentCommit;
                else
                {
                    // Must run before the loop below, whose map[parentCommit] would throw for a
                    // parent without an entry.
                    DetermineParentPaths(repo, currentCommit, currentPath, map);

                    if (includeMergeCommits || parentsCount == 1)
                    {
                        foreach (Commit parentCommit in currentCommit.Parents)
                        {
                            string parentPath = map[parentCommit];
                            TreeEntry parentTreeEntry = parentCommit.Tree[parentPath];

                            // The same blob under the same path in the parent means no change. A
                            // different blob, a missing file or an older name each yield, so a
                            // rename counts as a change even with identical content.
                            if (parentTreeEntry is null || parentTreeEntry.Target.Id != currentTreeEntry.Target.Id || parentPath != currentPath)
                                yield return currentCommit;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only parents without an entry get one, so the first child walked decides a shared
        /// parent's path and later children do not overwrite it.
        /// </summary>
        private static void DetermineParentPaths(IRepository repo, Commit currentCommit, string currentPath, IDictionary<Commit, string> map)
        {
            foreach (Commit parentCommit in currentCommit.Parents.Where(parentCommit => !map.ContainsKey(parentCommit)))
                map.Add(parentCommit, ParentPath(repo, currentCommit, currentPath, parentCommit));
        }

        /// <summary>
        /// When the diff, limited to currentPath, reports that entry as Renamed, the parent knew
        /// the file by OldPath: a child Board2.pcb renamed from Board.pcb gives Board.pcb.
        /// Otherwise the path is unchanged.
        /// </summary>
        private static string ParentPath(IRepository repo, Commit currentCommit, string currentPath, Commit parentCommit)
        {
            using TreeChanges res = repo.Diff.Compare<TreeChanges>(parentCommit.Tree, currentCommit.Tree, new[] { currentPath });
            TreeEntryChanges change = res.FirstOrDefault(c => c.Path == currentPath);
            return change is not null && change.Status == ChangeKind.Renamed
                ? change.OldPath
                : currentPath;
        }

        /// <summary>
        /// Tries the remote named by the head's RemoteName first, then the first configured remote;
        /// returns null when no remote is configured.
        /// </summary>
        public static Remote GetDefaultRemote(this IRepository repository)
        {
            return repository.Network.Remotes.FirstOrDefault(r => r.Name == repository.Head.RemoteName)
                ?? repository.Network.Remotes.FirstOrDefault();
        }

        /// <summary>
        /// Null when there is no remote, or when no remote branch of it has an
        /// UpstreamBranchCanonicalName equal to the head's canonical name.
        /// </summary>
        public static Branch GetRemoteBranch(this IRepository repository)
        {
            var remote = GetDefaultRemote(repository);
            if (remote is null)
                return null;

            return repository.Branches.FirstOrDefault(
                b => b.IsRemote &&
                     b.RemoteName == remote.Name &&
                     b.UpstreamBranchCanonicalName == repository.Head.CanonicalName);
        }

        public static Branch GetCurrentLocalBranch(this IRepository repository)
        {
            return repository.Branches.FirstOrDefault(b => !b.IsRemote && b.IsCurrentRepositoryHead);
        }

        public static string AuthorOrEmail(this Commit commit)
        {
            return string.IsNullOrEmpty(commit.Author.Name) ? commit.Author.Email : commit.Author.Name;
        }

        /// <summary>
        /// Flags map independently, so several statuses can combine. Ignored or
        /// InvisibleToAppForLocking yields an empty set without vcsNone. Any other input gets
        /// vcsNone plus its matches: Modified|Staged, for example, gives vcsNone, vcsCheckedIn and
        /// vcsCheckedOut.
        /// </summary>
        public static TVCSStatusSet ToVcsStatusSet(this NGitFileStatus gitStatus)
        {
            var vcseStatusSet = new TVCSStatusSet();
            if (gitStatus.HasFlag(NGitFileStatus.Ignored) || gitStatus.HasFlag(NGitFileStatus.InvisibleToAppForLocking))
                return vcseStatusSet;

            vcseStatusSet.Set(TVCSStatus.vcsNone);
            if (gitStatus.HasFlag(NGitFileStatus.Added))
                vcseStatusSet.Set(TVCSStatus.vcsAdded);
            if (gitStatus.HasFlag(NGitFileStatus.Missing))
                vcseStatusSet.Set(TVCSStatus.vcsMissing);
            if (gitStatus.HasFlag(NGitFileStatus.Conflicted))
                vcseStatusSet.Set(TVCSStatus.vcsConflict);
            if (gitStatus.HasFlag(NGitFileStatus.Modified))
            {
                vcseStatusSet.Set(TVCSStatus.vcsCheckedIn);
                vcseStatusSet.Set(TVCSStatus.vcsCheckedOut);
            }
            if (gitStatus.HasFlag(NGitFileStatus.Staged))
                vcseStatusSet.Set(TVCSStatus.vcsCheckedIn);
            if (gitStatus.HasFlag(NGitFileStatus.OutOfDate))
                vcseStatusSet.Set(TVCSStatus.vcsLocked);
            if (gitStatus.HasFlag(NGitFileStatus.Locked))
                vcseStatusSet.Set(TVCSStatus.vcsLockedByOther);
            // Untracked with Staged adds vcsAdded; with NonStaged and no Staged it adds
            // vcsRenamed; Untracked alone adds nothing.
            if (gitStatus.HasFlag(NGitFileStatus.Untracked))
            {
                if (gitStatus.HasFlag(NGitFileStatus.Staged))
                    vcseStatusSet.Set(TVCSStatus.vcsAdded);
                else if (gitStatus.HasFlag(NGitFileStatus.NonStaged))
                    vcseStatusSet.Set(TVCSStatus.vcsRenamed);
            }
            if (gitStatus.HasFlag(NGitFileStatus.Deleted))
                vcseStatusSet.Set(TVCSStatus.vcsDeleted);
            return vcseStatusSet;
        }

        /// <summary>
        /// Uses the project's own flag when GetProject returns one, else the design vault's create
        /// kind; false when neither exists.
        /// </summary>
        public static bool IsSharedWithMe(this IVcsProject vcsProject)
        {
            var project = vcsProject.GetProject();
            if (project is null)
            {
                var designVault = vcsProject.DesignVault();
                if (designVault is null)
                    return false;
                return designVault.GetCreateKindKind() == TCreateKind.eCreateKind_SharedWithMe;
            }

            return project.DM_IsSharedWithMe();
        }
    }
}
