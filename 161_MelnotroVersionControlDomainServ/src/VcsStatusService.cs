/*
 * Maps a set of VCS status flags to one resource string. Checks run in a fixed priority order and
 * the first match wins. They cover refreshing, inconsistent, merged and local conflict, then the
 * vcsMissing combinations, then pending delete, add and rename, then version-control membership,
 * and last the lock and checkout flags.
 */
using System.Linq;
using Melnotro.VersionControl.Contracts.Interfaces;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.DomainServices;

public class VcsStatusService : IVcsStatusService
{
    public string GetStatusString(TVCSStatusSet status)
    {
        var statuses = status.GetValues();
        // This is tested before any other flag, so a set that still holds VCSSTATUS_NOSTATUS shows
        // the refreshing text whatever else it holds.
        if (statuses.Contains(TVCSStatus.VCSSTATUS_NOSTATUS))
        {
            return Properties.Resource.RefreshingStatus;
        }
        if (statuses.Contains(TVCSStatus.ePROP_Unknown))
        {
            return Properties.Resource.InconsistentStatus;
        }
        if (statuses.Contains(TVCSStatus.vcsMergedLocally))
        {
            return Properties.Resource.MergedStatus;
        }
        if (statuses.Contains(TVCSStatus.vcsInLocalConflict))
        {
            return Properties.Resource.LocalConflictStatus;
        }
        // Under vcsMissing, a set without vcsNone gives the deleted text. With vcsNone, any of
        // added, deleted, checked out, checked in or renamed gives the conflict text, vcsConflict
        // gives the missing text, and anything else gives out-of-date.
        if (statuses.Contains(TVCSStatus.vcsMissing))
        {
            if (!statuses.Contains(TVCSStatus.vcsNone))
            {
                return Properties.Resource.DeletedStatus;
            }
            if (statuses.Any(s => s == TVCSStatus.vcsAdded||
                                  s == TVCSStatus.vcsDeleted||
                                  s == TVCSStatus.vcsCheckedOut||
                                  s == TVCSStatus.vcsCheckedIn||
                                  s == TVCSStatus.vcsRenamed))
                return Properties.Resource.ConflictStatus;
            
            if (statuses.Any(s=>s == TVCSStatus.vcsConflict))
                return Properties.Resource.MissingStatus;
                
            return Properties.Resource.OutOfDateStatus;
        }
        if (statuses.Contains(TVCSStatus.vcsDeleted))
        {
            return Properties.Resource.ScheduledForDeletionStatus;
        }
        if (statuses.Contains(TVCSStatus.vcsAdded))
        {
            return Properties.Resource.ScheduledForAdditionStatus;
        }
        if (statuses.Contains(TVCSStatus.vcsRenamed))
        {
            return Properties.Resource.RenamedStatus;
        }
        // From here on the set is known to contain vcsNone (under version control).
        if(statuses.All(s=>s != TVCSStatus.vcsNone))
            return Properties.Resource.NotInVersionControlStatus;

        // From here only lock and checkout flags decide the result, apart from vcsCheckedIn below.
        var localStatus = statuses.Where(s => s is TVCSStatus.vcsLocked
            or TVCSStatus.vcsLockedByOther or TVCSStatus.vcsCheckedOut).ToArray();
        if (localStatus.Length == 0)
        {
            // With no lock or checkout flag, vcsCheckedIn alone gives AheadOfServer.
            if (statuses.Contains(TVCSStatus.vcsCheckedIn)) {
                return Properties.Resource.AheadOfServer;
            }
            return Properties.Resource.NoModificationStatus;
        }
        if (localStatus.All(s => s == TVCSStatus.vcsCheckedOut))
        {
            return Properties.Resource.ModifiedStatus;
        }
        if (localStatus.All(s => s == TVCSStatus.vcsLockedByOther))
        {
            return Properties.Resource.LockedBySomeoneElseStatus;
        }
        if (localStatus.All(s => s == TVCSStatus.vcsCheckedOut || s == TVCSStatus.vcsLockedByOther))
        {
            return Properties.Resource.ModifiedAndLockedBySomeoneElseStatus;
        }
        if (localStatus.All(s => s == TVCSStatus.vcsLocked))
        {
            return Properties.Resource.NoModificationStatus;
        }
        // Example: {vcsNone, vcsCheckedOut, vcsLocked} filters to [vcsCheckedOut, vcsLocked],
        // fails every check above and ends here as modified.
        if (localStatus.All(s => s == TVCSStatus.vcsCheckedOut || s == TVCSStatus.vcsLocked))
        {
            return Properties.Resource.ModifiedStatus;
        }
        if (localStatus.All(s => s == TVCSStatus.vcsLockedByOther || s == TVCSStatus.vcsLocked))
        {
            return Properties.Resource.LockedByMeStatus;
        }
        // Reached only when all three lock and checkout kinds are present.
        return Properties.Resource.ModifiedAndLockedByMeStatus;
    }
}
