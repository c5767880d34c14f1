using System;
using System.Linq;
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Contracts.Interfaces.Background;
using Melnotro.VersionControl.Contracts.Models;
using RT_ClientServerInterface;

namespace Melnotro.VersionControl.DomainServices
{
    /// <summary>
    /// A file's time line: its local history (the local history service's versions, and auto-backups
    /// when asked) joined with the file's revisions in its version-control project, read through the
    /// project's provider (the background service), in time order. A local version is a row of kind
    /// Revision (opened, reverted to, compared, labelled and deleted by the local history service), an
    /// auto-backup one of kind SavedFile (opened, reverted to, compared), a repository revision one of
    /// kind HistoryFile named by its revision (compared from the copy the provider writes; checked out
    /// when the working copy stands at it).
    /// </summary>
    public class CombinedHistoryService : ICombinedHistoryService
    {
        private readonly IClient client;
        private readonly ILocalHistoryService localHistoryService;
        private readonly IVcsProjectService vcsProjectService;
        private readonly IVcsBackgroundService backgroundService;
        private readonly IHistoryComparerService historyComparerService;

        public CombinedHistoryService(IClient client, ILocalHistoryService localHistoryService, IVcsProjectService vcsProjectService,
            IVcsBackgroundService backgroundService, IHistoryComparerService historyComparerService)
        {
            this.client = client;
            this.localHistoryService = localHistoryService;
            this.vcsProjectService = vcsProjectService;
            this.backgroundService = backgroundService;
            this.historyComparerService = historyComparerService;
        }

        public void FillHistory(string fileName, ICollection<ICombinedHistoryItemWrapper<HistoryItemBase>> items, bool showAutobackups)
        {
            var rows = localHistoryService.GetHistory(fileName, showAutobackups)
                .Select(item => new Row(item.IsAutobackup ? HistoryType.SavedFile : HistoryType.Revision, item, false))
                .Concat(Revisions(fileName))
                .OrderBy(row => row.Time)
                .ToList();
            foreach (var gone in items.Where(item => !rows.Any(row => row.Is(item))).ToList())
            {
                items.Remove(gone);
            }

            foreach (var row in rows.Where(row => !items.Any(row.Is)))
            {
                items.Add(row);
            }
        }

        private IEnumerable<Row> Revisions(string fileName)
        {
            var project = vcsProjectService.GetVcsProjectFromPath(fileName);
            var revisions = project == null ? null : backgroundService.GetRevisions(project, fileName);
            for (var i = 0; i < (revisions?.GetCount() ?? 0); i++)
            {
                var revision = revisions.GetItems(i);
                yield return new Row(HistoryType.HistoryFile, new RevisionsHistoryItem
                {
                    Identifier = revision.GetRevision(),
                    Revision = revision.GetRevision(),
                    Time = DateTime.FromOADate(revision.GetDateTime()),
                    Author = revision.GetUserName(),
                    Comment = revision.GetComment(),
                    IsCheckOut = revision.GetCheckedOut()
                }, revision.GetCheckedOut());
            }
        }

        /// <summary>The row's contents under the file's name: a local version's copy, or the revision's.</summary>
        private string FileOf(string fileName, ICombinedHistoryItemWrapper<HistoryItemBase> item) =>
            item.HistoryItem is LocalHistoryItem local
                ? localHistoryService.GetVersionFileName(fileName, local)
                : historyComparerService.GetRevisionFileName(vcsProjectService.GetVcsProjectFromPath(fileName), ((RevisionsHistoryItem)item.HistoryItem).Revision, fileName);

        public void OpenVersion(string fileName, ICombinedHistoryItemWrapper<HistoryItemBase> item)
        {
            var versionFileName = FileOf(fileName, item);
            var document = string.IsNullOrEmpty(versionFileName) ? null : client.OpenDocumentShowOrHide(client.GetDocumentKindFromDocumentPath(versionFileName), versionFileName, true);
            if (document != null)
            {
                client.ShowDocument(document);
            }
        }

        public void Compare(string fileName, ICombinedHistoryItemWrapper<HistoryItemBase> item1, ICombinedHistoryItemWrapper<HistoryItemBase> item2, bool usePCBCopperDifference)
        {
            historyComparerService.CompareDocument(fileName, FileOf(fileName, item1), FileOf(fileName, item2), true, true, usePCBCopperDifference);
        }

        /// <summary>Reverts to a local version or auto-backup (the time line offers no revert to a repository revision).</summary>
        public void LocalRevert(string fileName, ICombinedHistoryItemWrapper<HistoryItemBase> item)
        {
            if (item.HistoryItem is LocalHistoryItem local)
            {
                localHistoryService.Revert(fileName, local);
            }
        }

        public void DeleteVersion(IEnumerable<ICombinedHistoryItemWrapper<HistoryItemBase>> items)
        {
            localHistoryService.DeleteVersions(items.Select(item => item.HistoryItem).OfType<LocalHistoryItem>().ToList());
        }

        public bool TryLabelVersion(ICombinedHistoryItemWrapper<HistoryItemBase> item) =>
            item.HistoryItem is LocalHistoryItem local && localHistoryService.TryLabelVersion(local);

        private sealed class Row : ICombinedHistoryItemWrapper<HistoryItemBase>
        {
            public Row(HistoryType historyType, HistoryItemBase historyItem, bool isCheckOut)
            {
                HistoryType = historyType;
                HistoryItem = historyItem;
                IsCheckOut = isCheckOut;
            }

            public HistoryType HistoryType { get; }

            public HistoryItemBase HistoryItem { get; }

            public DateTime Time => HistoryItem.Time;

            public bool IsCheckOut { get; }

            /// <summary>The same version as the row: of its kind, name, time and check-out state.</summary>
            public bool Is(ICombinedHistoryItemWrapper<HistoryItemBase> item) =>
                item.HistoryType == HistoryType && item.Time == Time && item.IsCheckOut == IsCheckOut &&
                string.Equals(item.HistoryItem?.Identifier, HistoryItem.Identifier, StringComparison.OrdinalIgnoreCase);
        }
    }
}
