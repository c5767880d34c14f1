/*
 * Reduces a VCS status set to one document status, checked in priority order: Missing first, then
 * Modified (split by OldRev into modified-out-of-date or local modification), then OldRev alone as
 * outdated, else up to date. Example: {Modified, OldRev} gives ModifiedOutOfDate, {Missing,
 * Modified} gives Missing.
 */
using System.Diagnostics.CodeAnalysis;
using Melnotro.VersionControl.Contracts.Models;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.DomainServices.Helpers
{
    public static class DocumentVcsStatusHelper
    {
        public static DocumentVcsStatus GetDocumentVCSStatus(TVCSStatusSet statusSet)
        {
            if (statusSet.ContainsValue(TVCSStatus.VCSStatus_Missing))
            {
                return DocumentVcsStatus.Missing;
            }

            if (statusSet.ContainsValue(TVCSStatus.VCSStatus_Modified))
            {
                if (statusSet.ContainsValue(TVCSStatus.VCSStatus_OldRev))
                {
                    return DocumentVcsStatus.ModifiedOutOfDate;
                }

                return DocumentVcsStatus.LocalModification;
            }

            if (statusSet.ContainsValue(TVCSStatus.VCSStatus_OldRev))
            {
                return DocumentVcsStatus.Outdated;
            }

            return DocumentVcsStatus.UpToDate;
        }
    }
}
