using System;
using System.Collections.Generic;
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Contracts.Interfaces.Background;
using Melnotro.VersionControl.Contracts.Models;
using RT_ClientServerInterface;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.DomainServices
{
    /// <summary>
    /// The revisions of a file in its version-control project, as the storage manager's history
    /// lists them (each names the file it is a revision of), opened or compared from the copies the
    /// provider writes of them.
    /// </summary>
    public class RevisionsHistoryService : IRevisionsHistoryService
    {
        private readonly IClient client;
        private readonly IVcsBackgroundService backgroundService;
        private readonly IHistoryComparerService historyComparerService;

        public RevisionsHistoryService(IClient client, IVcsBackgroundService backgroundService, IHistoryComparerService historyComparerService)
        {
            this.client = client;
            this.backgroundService = backgroundService;
            this.historyComparerService = historyComparerService;
        }

        /// <summary>Adds the file's revisions in the provider's order; the time is an OLE automation date.</summary>
        public void FillRevisions(IVcsProject currentProject, string fileName, ICollection<RevisionsHistoryItem> revisionsHistoryItems)
        {
            var revisions = backgroundService.GetRevisions(currentProject, fileName);
            for (var i = 0; i < (revisions?.GetCount() ?? 0); i++)
            {
                var revision = revisions.GetItems(i);
                revisionsHistoryItems.Add(new RevisionsHistoryItem
                {
                    Identifier = fileName,
                    Revision = revision.GetRevision(),
                    Time = DateTime.FromOADate(revision.GetDateTime()),
                    Author = revision.GetUserName(),
                    Comment = revision.GetComment(),
                    IsCheckOut = revision.GetCheckedOut()
                });
            }
        }

        /// <summary>The revision's copy opened and shown; nothing when the provider wrote none.</summary>
        public void OpenRevision(IVcsProject currentProject, RevisionsHistoryItem revisionsHistoryItem)
        {
            var revisionFileName = historyComparerService.GetRevisionFileName(currentProject, revisionsHistoryItem.Revision, revisionsHistoryItem.Identifier);
            if (string.IsNullOrEmpty(revisionFileName))
            {
                return;
            }

            var document = client.OpenDocumentShowOrHide(client.GetDocumentKindFromDocumentPath(revisionFileName), revisionFileName, true);
            if (document != null)
            {
                client.ShowDocument(document);
            }
        }

        public void Compare(IVcsProject currentProject, RevisionsHistoryItem revisionsHistoryItem1, RevisionsHistoryItem revisionsHistoryItem2, bool usePCBCopperDifference)
        {
            var documentPath = revisionsHistoryItem1.Identifier;
            historyComparerService.CompareDocument(documentPath,
                historyComparerService.GetRevisionFileName(currentProject, revisionsHistoryItem1.Revision, documentPath),
                historyComparerService.GetRevisionFileName(currentProject, revisionsHistoryItem2.Revision, revisionsHistoryItem2.Identifier),
                true, true, usePCBCopperDifference);
        }

        // Nothing in this version calls it.
        public void PopulateRevisions(IVcsProject currentProject, string fileName, ICollection<RevisionsHistoryItem> revisionsHistoryItems) =>
            throw new NotSupportedException();
    }
}
