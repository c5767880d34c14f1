using System.Linq;
using Melnotro.VersionControl.Contracts.Interfaces;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.DomainServices;

public class VcsStatusService : IVcsStatusService
{
    /// <summary>
    /// Checks run in priority order and the first match wins, so reordering them changes the text
    /// shown for sets that hold several states at once.
    /// </summary>
    public string GetStatusString(TVCSStatusSet status)
    {
        var statuses = status.GetValues();
        if (statuses.Contains(TVCSStatus.vcsStatus__CheckingForUpdates))
        {
            return Properties.Resource.RefreshingStatus;
        }
        if (statuses.Contains(TVCSStatus.vcs_Status__Updating))
        {
            return Properties.Resource.InconsistentStatus;
        }
        if (statuses.Contains(TVCSStatus.vcs_Status__Importing))
        {
            return Properties.Resource.MergedStatus;
        }
        if (statuses.Contains(TVCSStatus.vcs_Status__MergeIsNeeded))
        {
            return Properties.Resource.LocalConflictStatus;
        }
        // Missing is decided before the server-side scheduling checks below, so a missing file
        // never reports Needs Removal, Scheduled for addition or Moved to commit.
        if (statuses.Contains(TVCSStatus.VCSStatus__Missing))
        {
            if (!statuses.Contains(TVCSStatus.vcsStatus__NotInVersionControl))
            {
                return Properties.Resource.DeletedStatus;
            }
            if (statuses.Any(s => s == TVCSStatus.vcs_Status__MovedToCommit||
                                  s == TVCSStatus.vcs_Status__DeleteOnServer||
                                  s == TVCSStatus.vcsStatus__OutOfDate||
                                  s == TVCSStatus.vcs_Status__NewVersionAdded||
                                  s == TVCSStatus.vcs_Status__Reinstated))
                return Properties.Resource.ConflictStatus;
            
            if (statuses.Any(s=>s == TVCSStatus.VCSStatus__MissingWithConflict))
                return Properties.Resource.MissingStatus;
                
            return Properties.Resource.OutOfDateStatus;
        }
        if (statuses.Contains(TVCSStatus.vcs_Status__DeleteOnServer))
        {
            return Properties.Resource.ScheduledForDeletionStatus;
        }
        if (statuses.Contains(TVCSStatus.vcs_Status__MovedToCommit))
        {
            return Properties.Resource.ScheduledForAdditionStatus;
        }
        if (statuses.Contains(TVCSStatus.vcs_Status__Reinstated))
        {
            return Properties.Resource.RenamedStatus;
        }
        // From here on the set is known to contain vcsStatus__NotInVersionControl.
        if(statuses.All(s=>s != TVCSStatus.vcsStatus__NotInVersionControl))
            return Properties.Resource.NotInVersionControlStatus;

        // Only the two lock states and out-of-date decide the remaining text; any other state in
        // the set is ignored from here.
        var localStatus = statuses.Where(s => s is TVCSStatus.vcsStatus__LockedByMe
            or TVCSStatus.vcsStatus__LockedBySomeoneElse or TVCSStatus.vcsStatus__OutOfDate).ToArray();
        // With none of those three present, NewVersionAdded alone decides between AheadOfServer
        // and no modification.
        if (localStatus.Length == 0)
        {
            if (statuses.Contains(TVCSStatus.vcs_Status__NewVersionAdded)) {
                return Properties.Resource.AheadOfServer;
            }
            return Properties.Resource.NoModificationStatus;
        }
        // These checks go from single states to pairs, so a narrower match always wins; for
        // example {OutOfDate, LockedByMe} fails the earlier checks and stops at the
        // OutOfDate-or-LockedByMe pair.
        if (localStatus.All(s => s == TVCSStatus.vcsStatus__OutOfDate))
        {
            return Properties.Resource.ModifiedStatus;
        }
        if (localStatus.All(s => s == TVCSStatus.vcsStatus__LockedBySomeoneElse))
        {
            return Properties.Resource.LockedBySomeoneElseStatus;
        }
        if (localStatus.All(s => s == TVCSStatus.vcsStatus__OutOfDate || s == TVCSStatus.vcsStatus__LockedBySomeoneElse))
        {
            return Properties.Resource.ModifiedAndLockedBySomeoneElseStatus;
        }
        if (localStatus.All(s => s == TVCSStatus.vcsStatus__LockedByMe))
        {
            return Properties.Resource.NoModificationStatus;
        }
        if (localStatus.All(s => s == TVCSStatus.vcsStatus__OutOfDate || s == TVCSStatus.vcsStatus__LockedByMe))
        {
            return Properties.Resource.ModifiedStatus;
        }
        if (localStatus.All(s => s == TVCSStatus.vcsStatus__LockedBySomeoneElse || s == TVCSStatus.vcsStatus__LockedByMe))
        {
            return Properties.Resource.LockedByMeStatus;
        }
        // Reached only when all three of LockedByMe, LockedBySomeoneElse and OutOfDate are
        // present.
        return Properties.Resource.ModifiedAndLockedByMeStatus;
    }
}
