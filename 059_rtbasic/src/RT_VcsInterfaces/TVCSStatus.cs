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
        VCSSTATUS_NOSTATUS,
        // The SVN provider's (323): the file is ignored by version control.
        eVcsStatus_Ignored,
        VCSStatus_Versioned = vcsCheckedIn,
        VCSStatus_Added = vcsAdded,
        VCSStatus_Modified = vcsModified,
        VCSStatus_Missing = vcsMissing,
        VCSStatus_Conflict = vcsConflict,
        VCSStatus_CheckedOut = vcsCheckedOut,
        VCSStatus_Locked = vcsLocked,
        VCSStatus_Deleted = vcsDeleted,
        VCSStatus_Out_of_date = vcsOutOfDate,
        VCSStatus_OldRev = vcsOutOfDate,
        vcsStatusConflicted = vcsConflict,
        VCSStatus_NotControlled = vcsNone,
        // The ActiveBOM server's (004) name: the file is in the repository (checked in).
        VCS_IN_DB = vcsCheckedIn,
    }
}
