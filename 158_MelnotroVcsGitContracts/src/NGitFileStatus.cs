/*
 * Bit flags for a file's Git state, so values combine: Modified | Staged is 0x2010. Aliases such
 * as Conflicted, New, Deleted and UnderVCS reuse existing bits. None is 0, so HasFlag(None) is
 * true for every value.
 */
using System;

namespace Melnotro.Vcs.Git.Contracts
{
    [Flags]
    public enum NGitFileStatus
    {
        None = 0,
        Added = 0x1,
        OutOfDate = 0x2,
        Conflicting = 0x4,
        Missing = 0x8,
        Modified = 0x10,
        Removed = 0x20,
        Untracked = 0x40,
        Ignored = 0x80,
        Unaltered = 0x100,
        Updated = 0x200,
        Renamed = 0x400,
        Merged = 0x800,
        Conflicted = Conflicting,
        Conflict = Conflicting,
        New = Added,
        Deleted = Removed,
        UnderVCS = Unaltered,
        Committed = 0x1000,
        Staged = 0x2000,
        NonStaged = 0x4000,
        Locked = 0x8000,
        InvisibleToAppForLocking = 0x10000
    }
}
