/*
 * Data types for file history: a FileObject names a file by repository-relative path, a FilePatch
 * records how one commit changed it, and a FilesPatch groups a commit's FilePatch entries.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using LibGit2Sharp;

namespace Melnotro.Vcs.Git.Implementation.LibGit2;

[DebuggerDisplay("{RelativePath}")]
public class FileObject
{
    public FileObject(string relativePath)
    {
        RelativePath = relativePath;
    }

    public string RelativePath { get; }
}

[DebuggerDisplay("{File} ({OldPath}) {ChangeKind}")]
public class FilePatch
{
    public FilePatch(FileObject file, ChangeKind changeKind)
    {
        File = file;
        ChangeKind = changeKind;
    }

    public FileObject File { get; }
    public ChangeKind ChangeKind { get; }

    public string OldPath { get; set; }
    public string NewPath { get; set; }
}

[DebuggerDisplay("{Commit}")]
public class FilesPatch
{
    /// <summary>
    /// Created on the first add; until then FilePatches yields an empty sequence.
    /// </summary>
    private List<FilePatch> filePatches;

    public FilesPatch(Commit commit)
    {
        Commit = commit;
    }

    public Commit Commit { get; }

    public IEnumerable<FilePatch> FilePatches => filePatches ?? Enumerable.Empty<FilePatch>();

    public void AddFilePatch(FilePatch filePatch)
    {
        filePatches ??= new List<FilePatch>();
        filePatches.Add(filePatch);
    }
}
