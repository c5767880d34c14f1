using System;
using System.Runtime.InteropServices;

namespace RT_VcsInterfaces
{
    /// <summary>
    /// Version-control status of one file; TVCSStatusSet holds several.
    /// </summary>
    public enum TVCSStatus : byte
    {
        vcsNone,
        vcsNew,
        vcsAdded,
        vcsModified,
        vcsMissing,
        vcsConflict,
        vcsInLocalConflict,
        vcsMergedLocally,
        vcsCheckedIn,
        vcsCheckedOut,
        vcsLocked,
        vcsLockedByOther,
        vcsRenamed,
        vcsDeleted,
        vcsOutOfDate,
        ePROP_Unknown,
    }
}
