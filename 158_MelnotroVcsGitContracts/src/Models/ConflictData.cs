/*
 * Model of one merge conflict: up to three ConflictFile sides (ancestor, ours, theirs), any of
 * which may be null. The path and each side's change kind are computed from which sides are
 * present, and ProposedResolution carries the chosen ConflictResolution.
 */
namespace Melnotro.Vcs.Git.Contracts.Models
{
    public class ConflictData
    {
        public ConflictFile Ancestor { get; }
        public ConflictFile Ours { get; }
        public ConflictFile Theirs { get; }

        /// <summary>
        /// Prefers Ours, then Theirs, then Ancestor; the result is null when all three are null.
        /// </summary>
        public string FilePath
        {
            get
            {
                if (Ours != null)
                {
                    return Ours.FilePath;
                }
                if (Theirs != null)
                {
                    return Theirs.FilePath;
                }
                return Ancestor?.FilePath;
            }
        }

        /// <summary>
        /// Compares presence only, not Sha. For example, an ancestor with ours null gives Deleted,
        /// and both present gives Modified even when their contents are equal.
        /// </summary>
        public FileModificationKind OurModification
        {
            get
            {
                if (Ours != null && Ancestor == null)
                {
                    return FileModificationKind.Added;
                }
                if (Ours == null && Ancestor != null)
                {
                    return FileModificationKind.Deleted;
                }
                if (Ours != null && Ancestor != null)
                {
                    return FileModificationKind.Modified;
                }
                return FileModificationKind.None;
            }
        }

        /// <summary>
        /// Applies the same rules to Theirs; both properties return only None, Added, Deleted or
        /// Modified.
        /// </summary>
        public FileModificationKind TheirModification
        {
            get
            {
                if (Theirs != null && Ancestor == null)
                {
                    return FileModificationKind.Added;
                }
                if (Theirs == null && Ancestor != null)
                {
                    return FileModificationKind.Deleted;
                }
                if (Theirs != null && Ancestor != null)
                {
                    return FileModificationKind.Modified;
                }
                return FileModificationKind.None;
            }
        }

        public ConflictResolution ProposedResolution { get; set; }


        public ConflictData(ConflictFile ancestor, ConflictFile ours, ConflictFile theirs)
        {
            Ancestor = ancestor;
            Ours = ours;
            Theirs = theirs;
        }
    }

    public enum FileModificationKind
    {
        None,
        Added,
        Deleted,
        Modified,
        Invalid,
        Unknown
    }

    /// <summary>
    /// KeepTheirs and KeepOurs alias Theirs (1) and Ours (2). SaveBoth, counted on from KeepOurs,
    /// takes 3 like CurrentFile, and Skip takes 4.
    /// </summary>
    public enum ConflictResolution
    {
        None,
        Theirs,
        Ours,
        CurrentFile,
        KeepTheirs = Theirs,
        KeepOurs = Ours,
        SaveBoth,
        Skip
    }

    public class ConflictFile
    {
        public string Sha { get; }
        public string FilePath { get; }

        public ConflictFile(string sha, string filePath)
        {
            Sha = sha;
            FilePath = filePath;
        }

        public override string ToString()
        {
            // A non-null Sha shorter than seven characters makes Substring throw; a null Sha
            // leaves FilePath followed by a space.
            return FilePath + " " + Sha?.Substring(0, 7);
        }
    }
}
