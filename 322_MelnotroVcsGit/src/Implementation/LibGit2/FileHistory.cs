/*
 * Lists the revisions of one file as RevisionInfo records and offers static searches that pick a
 * single commit out of a caller-supplied sequence. Each enumeration calls GetFileHistory afresh.
 * That method walks local history through the path-following QueryCommitsBy, or the whole log when
 * HEAD lacks the file and it is not new. It then adds the remote branch's history, dedupes by
 * commit id and sorts newest first. Each public Find* method wraps a private search that scans
 * commits in sequence order and converts the first hit with CreateRevisionInfo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Vcs.Git.Extensions;
using LibGit2Sharp;

namespace Melnotro.Vcs.Git.Implementation.LibGit2
{
    public class FileHistory : IEnumerable<RevisionInfo>
    {
        private readonly Repository repository;
        private readonly string relativePath;
        /// <summary>
        /// Passed to the commit walk; when false, merge commits are left out of the history.
        /// </summary>
        private readonly bool includeMergeCommits;

        public FileHistory(Repository repository, string relativePath, bool includeMergeCommits = true)
        {
            this.repository = repository;
            this.relativePath = relativePath;
            this.includeMergeCommits = includeMergeCommits;
        }

        private static TreeEntry FindEntryByPath(Tree tree, string relativePath)
        {
            return tree[relativePath];
        }

        /// <summary>
        /// Depth-first search over the whole tree that checks each entry before descending into it.
        /// Returns the first entry, blob or subtree, whose target SHA equals oid, or null.
        /// </summary>
        private static TreeEntry FindEntryByOid(Tree tree, string oid)
        {
            foreach (var treeEntry in tree)
            {
                if (treeEntry.Target.Sha == oid)
                    return treeEntry;

                var subTree = treeEntry.Target as Tree;
                if (subTree is not null)
                {
                    var assetsEntry = FindEntryByOid(subTree, oid);
                    if (assetsEntry != null)
                        return assetsEntry;
                }
            }
            return null;
        }

        /// <summary>
        /// Same depth-first search, but skips a match whose path equals newPath ignoring case after
        /// ToUnixPathSeparator, so it finds the same content stored under another path.
        /// </summary>
        private static TreeEntry FindRenamedEntry(Tree tree, string oid, string newPath)
        {
            foreach (var treeEntry in tree)
            {
                if (treeEntry.Target.Sha == oid && !string.Equals(treeEntry.Path.ToUnixPathSeparator(), newPath, StringComparison.OrdinalIgnoreCase))
                    return treeEntry;

                var subTree = treeEntry.Target as Tree;
                if (subTree is not null)
                {
                    var found = FindRenamedEntry(subTree, oid, newPath);
                    if (found != null)
                        return found;
                }
            }
            return null;
        }

        private static Commit FindFirstCommitInSequenceBySha(IEnumerable<Commit> commits, string sha)
        {
            if (string.IsNullOrEmpty(sha))
                return null;

            if (commits == null)
                return null;

            return commits.FirstOrDefault(c => c.Sha == sha);
        }

        /// <summary>
        /// Finds the commit that introduced content oid anywhere in its tree: the first commit in
        /// the sequence that holds it and is a root, or whose non-null parents all lack it.
        /// Example: oid X is absent in C1 and present in C2 and C3. C3 is rejected because its
        /// parent C2 has X, and C2 is accepted.
        /// </summary>
        private static Commit FindFirstCommitInSequenceByOid(IEnumerable<Commit> commits, string oid)
        {
            if (string.IsNullOrEmpty(oid))
                return null;

            if (commits == null)
                return null;

            return commits.FirstOrDefault(c =>
            {
                string thisOid = FindEntryByOid(c.Tree, oid)?.Target?.Sha;
                if (thisOid == null)
                    return false;

                var parents = c.Parents;
                if (parents == null)
                    return thisOid != null;

                lock (parents) // Avoid "The revision walker is being consumed from another thread" exception
                {
                    if (!parents.Any()) // This is a root commit
                        return thisOid != null;

                    string prevOid = null;
                    foreach (var prevCommit in parents)
                    {
                        if (prevCommit == null)
                            continue;

                        prevOid = FindEntryByOid(prevCommit.Tree, oid)?.Target?.Sha;
                        if (prevOid != null)
                            break;
                    }
                    // True only when no parent holds oid; the loop stops at the first parent that
                    // has it.
                    return prevOid == null;
                }
            });
        }

        /// <summary>
        /// Returns the first commit in which the file at relativePath changed. It holds the file
        /// and is either a root or has a blob that differs from at least one non-null parent's; a
        /// parent lacking the file counts as different. Commits whose parents all hold the
        /// identical blob are skipped.
        /// </summary>
        private static Commit FindFirstCommitInSequenceByPath(IEnumerable<Commit> commits, string relativePath)
        {
            if (string.IsNullOrEmpty(relativePath))
                return null;

            relativePath = relativePath.ToUnixPathSeparator();

            if (commits == null)
                return null;

            return commits.FirstOrDefault(c =>
            {
                string thisOid = FindEntryByPath(c.Tree, relativePath)?.Target?.Sha;
                if (thisOid == null)
                    return false;

                var parents = c.Parents;
                if (parents == null)
                    return thisOid != null;

                lock (parents) // Avoid "The revision walker is being consumed from another thread" exception
                {
                    if (!parents.Any()) // This is a root commit
                        return thisOid != null;

                    foreach (var prevCommit in parents)
                    {
                        if (prevCommit == null)
                            continue;

                        string prevOid = FindEntryByPath(prevCommit.Tree, relativePath)?.Target?.Sha;
                        if (thisOid != prevOid)
                            return true;
                    }
                    return false;
                }
            });
        }

        /// <summary>
        /// Finds the first commit that holds newPath while a non-null parent lacks that path but
        /// stores the same blob elsewhere, and sets oldPath to that parent entry's path. Root
        /// commits and commits without the file never match. foundOldPath carries the result out of
        /// the lambda because a lambda cannot assign an out parameter. oldPath is cleared first so
        /// every early return leaves it null.
        /// </summary>
        private static Commit FindFirstRenamingCommitInSequence(IEnumerable<Commit> commits, string newPath, out string oldPath)
        {
            oldPath = null;

            if (string.IsNullOrEmpty(newPath))
                return null;

            newPath = newPath.ToUnixPathSeparator();
            string foundOldPath = null;
            // The whole tree of each parent is scanned, including subfolders.
            var commit = commits?.FirstOrDefault(c =>
            {
                string thisOid = FindEntryByPath(c.Tree, newPath)?.Target?.Sha;
                if (thisOid == null)
                    return false;

                var parents = c.Parents;
                if (parents == null)
                    return false;

                lock (parents) // Avoid "The revision walker is being consumed from another thread" exception
                {
                    if (!parents.Any()) // This is a root commit
                        return false;

                    foreach (var prevCommit in parents)
                    {
                        // A parent that still holds the file at this path did not rename it.
                        if (prevCommit == null || FindEntryByPath(prevCommit.Tree, newPath) != null)
                            continue;

                        var prevCommitTreeEntry = FindRenamedEntry(prevCommit.Tree, thisOid, newPath);
                        if (prevCommitTreeEntry != null)
                        {
                            foundOldPath = prevCommitTreeEntry.Path;
                            return true;
                        }
                    }
                    return false;
                }
            });
            oldPath = foundOldPath;
            return commit;
        }

        /// <summary>
        /// The public Find* methods pass checkedOut through to the RevisionInfo and return null
        /// when the search finds no commit.
        /// </summary>
        public static RevisionInfo FindFirstRevisionInSequenceByPath(IEnumerable<Commit> commits, string relativePath, bool checkedOut)
        {
            var commit = FindFirstCommitInSequenceByPath(commits, relativePath);
            if (commit == null)
                return null;

            return CreateRevisionInfo(commit, checkedOut);
        }

        public static RevisionInfo FindFirstRevisionInSequenceByOid(IEnumerable<Commit> commits, bool checkedOut, string oid)
        {
            var commit = FindFirstCommitInSequenceByOid(commits, oid);
            if (commit == null)
                return null;

            return CreateRevisionInfo(commit, checkedOut);
        }

        public static RevisionInfo FindFirstRenamingRevisionInSequence(IEnumerable<Commit> commits, string newPath, bool checkedOut, out string oldPath)
        {
            var commit = FindFirstRenamingCommitInSequence(commits, newPath, out oldPath);
            if (commit == null)
                return null;

            return CreateRevisionInfo(commit, checkedOut);
        }

        public static RevisionInfo FindRevisionInSequence(IEnumerable<Commit> commits, string sha, bool checkedOut)
        {
            var commit = FindFirstCommitInSequenceBySha(commits, sha);
            if (commit == null)
                return null;

            return CreateRevisionInfo(commit, checkedOut);
        }

        /// <summary>
        /// Author time is converted to local time, and the author name falls back to the e-mail
        /// through AuthorOrEmail.
        /// </summary>
        public static RevisionInfo CreateRevisionInfo(Commit commit, bool checkedOut)
        {
            return new RevisionInfo(commit.Sha, commit.AuthorOrEmail(), commit.Message, commit.Author.When.LocalDateTime, checkedOut);
        }

        /// <summary>
        /// GetFileHistory runs on every GetEnumerator call, so each enumeration rebuilds the
        /// history from the repository.
        /// </summary>
        public IEnumerator<RevisionInfo> GetEnumerator()
        {
            return GetFileHistory().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private IEnumerable<RevisionInfo> GetFileHistory()
        {
            // Keyed by commit id, so a commit reached more than once appears only once; this
            // covers a merge yielded per parent and a commit in both local and remote history. The
            // first insert wins, so local entries keep checkedOut true.
            var commitsMap = new Dictionary<ObjectId, RevisionInfo>();

            // Null when HEAD's tree has no entry at relativePath, for example a file not committed
            // on this branch.
            var entryObject = repository.Head[relativePath]?.Target;
            // Topological order visits children before parents, which lets the rename-following
            // walk record a parent's path before reaching that parent.
            var filter = new CommitFilter { SortBy = CommitSortStrategies.Topological };
            if (entryObject != null)
            {
                foreach (var commit in repository
                    .QueryCommitsBy(relativePath, filter, includeMergeCommits))
                {
                    if (commitsMap.ContainsKey(commit.Id))
                        continue;
                    commitsMap.Add(commit.Id, CreateRevisionInfo(commit, true));
                }
            }
            else // Check for possible staged file
            {
                var stagedFileStatus = FileStatus.Nonexistent;
                if (!string.IsNullOrEmpty(relativePath)) // Otherwise we get "Pathname cannot be null or empty" exception
                {
                    try
                    {
                        stagedFileStatus = repository.RetrieveStatus(relativePath);
                    }
                    catch (AmbiguousSpecificationException)
                    {
                        // LibGit2Sharp can't be good at file renaming:
                        // Ambiguous specification: A file with the 'Foo.pcb' path exists. A branch named 'origin/Foo.pcb' exists too.
                        // Please specify which one you are trying to retrieve the status from.
                        stagedFileStatus = FileStatus.Nonexistent;
                    }
                }

                // When HEAD lacks the file and its status shows it is not new in the index or the
                // working tree, every commit in the log is listed. A Nonexistent status, including
                // the one set after the ambiguity exception, takes this branch. A staged or
                // untracked new file gets no local history.
                if (!stagedFileStatus.HasFlag(FileStatus.NewInIndex) &&
                    !stagedFileStatus.HasFlag(FileStatus.NewInWorkdir))
                {
                    foreach (var commit in repository.Commits.QueryBy(filter))
                        commitsMap.Add(commit.Id, CreateRevisionInfo(commit, true));
                }
            }

            if (!string.IsNullOrEmpty(relativePath)) // Otherwise we get "Pathname cannot be null or empty" exception
            {
                // Remote history is added with checkedOut false, and only for commits not already
                // found locally. RemoteQueryCommitsBy yields nothing when no usable remote branch
                // exists.
                foreach (var commit in repository.RemoteQueryCommitsBy(relativePath, includeMergeCommits))
                {
                    if (commitsMap.ContainsKey(commit.Id))
                        continue;

                    commitsMap.Add(commit.Id, CreateRevisionInfo(commit, false));
                }
            }

            // Sorted newest first by author date converted to local time.
            return commitsMap.Values.OrderByDescending(h => h.DateTime);
        }
    }
}
