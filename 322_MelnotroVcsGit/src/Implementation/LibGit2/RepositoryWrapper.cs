using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Vcs.Git.Properties;
using LibGit2Sharp;

namespace Melnotro.Vcs.Git.Implementation.LibGit2;

/// <summary>
/// Owns a LibGit2Sharp Repository opened at the given path; dispose it to release the repository
/// handle.
/// </summary>
public class RepositoryWrapper : IDisposable
{
    private readonly string repositoryPath;
    private readonly Repository repository;

    public RepositoryWrapper(string repositoryPath)
    {
        this.repositoryPath = repositoryPath;
        repository = new Repository(repositoryPath);
    }

    public void Dispose()
    {
        repository?.Dispose();
    }

    /// <summary>
    /// Blobs become files; trees are walked recursively; other entry types, such as submodule
    /// links, are skipped.
    /// </summary>
    private IEnumerable<FileObject> GetFiles(TreeEntry entry)
    {
        if (entry.TargetType == TreeEntryTargetType.Blob)
        {
            yield return new FileObject(entry.Path);
        }
        else if (entry.TargetType == TreeEntryTargetType.Tree)
        {
            foreach (var file in GetFiles((Tree)entry.Target))
            {
                yield return file;
            }
        }
    }

    private IEnumerable<FileObject> GetFiles(Tree tree)
    {
        foreach (var entry in tree)
        {
            foreach (var file in GetFiles(entry))
            {
                yield return file;
            }
        }
    }

    public IEnumerable<FileObject> GetFiles()
    {
        // Lists files in the HEAD commit's tree, not the working directory, so unstaged additions
        // do not appear.
        return GetFiles(repository.Head.Tip.Tree);
    }

    /// <summary>
    /// Returns commits newest first, each holding patches for the requested files only. Path
    /// matching ignores case, and duplicate paths in the input make ToDictionary throw.
    /// </summary>
    public IEnumerable<FilesPatch> GetFilesHistory(IEnumerable<FileObject> files)
    {
        var files_pathList = files.ToDictionary(f => f.RelativePath, StringComparer.OrdinalIgnoreCase);

        var result = new List<FilesPatch>();

        // LibGit2 uses right-to-left traversal, by passing right boundary commit to build left boundary
        // That's exactly opposite to what we want
        // Another alternative is libgit2 diff, which uses left-to-right commit traversal, build RHS, then do reverse diff
        // Since .net version tracks file list however during traversal using ambiguity resolving, 
        // it suites poorly in such case: file list accumulated during whole repo traversal
        // if we reverse history from RHS, file list at each step will be accurate

        var options = new CommitFilter { SortBy = CommitSortStrategies.Reverse | CommitSortStrategies.Topological };
        Commit[] querySource = repository.Commits.QueryBy(options).ToArray();

        // Walks from newest to oldest, so each rename re-keys the tracked file to its older path
        // before older commits are diffed.
        for (int i = querySource.Length - 1; i >= 0; i--)
        {
            var commit = querySource[i];
            // The commit's first parent is used for the diff; a root commit
            // is diffed against an empty tree, so all its files appear as added.
            Commit parent = commit.Parents.FirstOrDefault();

            var csPatch = new FilesPatch(commit);
            // A commit is included even when none of the tracked files changed in it; its
            // FilePatches is then empty.
            result.Add(csPatch);

            using (var patch = repository.Diff.Compare<Patch>(parent?.Tree, commit.Tree))
            {
                foreach (var entry in patch)
                {
                    if (files_pathList.TryGetValue(entry.Path, out var file))
                    {
                        csPatch.AddFilePatch(new FilePatch(file, entry.Status) { OldPath = entry.OldPath, NewPath = entry.Path });

                        if (entry.Status == ChangeKind.Renamed)
                        {
                            files_pathList.Remove(entry.Path);
                            files_pathList.Add(entry.OldPath, file);
                        }
                    }
                }
            }
        }

        // The list was built newest first, so reversing it gives oldest first.
        return result.Reverse<FilesPatch>();
    }

    public void SwitchTo(Commit commit)
    {
        Commands.Checkout(repository, commit);
        // Moves the ref HEAD points to onto the commit after checkout, so HEAD stays attached and
        // the branch is rewound.
        repository.Refs.UpdateTarget(repository.Refs.Head, commit.Id.Sha);
    }

    public void Rename(string path, string newPath)
    {
        Commands.Move(repository, path, newPath);
    }

    public void Stage(string path)
    {
        Commands.Stage(repository, path);
    }

    public void Commit(string message, Signature author, Signature committer)
    {
        repository.Commit(message, author, committer);
    }

    public void Reset(ResetMode resetMode)
    {
        repository.Reset(resetMode);
    }

    public string GetAbsoluteFilePath(string relativePath)
    {
        // Converts git's forward slashes into Windows separators.
        return Path.Combine(repositoryPath, relativePath.Replace('/', '\\'));
    }
}
