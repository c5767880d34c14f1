using System;
using System.Linq;
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Contracts.Models;
using Melnotro.VersionControl.DomainServices.Properties;
using RT_ClientServerInterface;
using RT_LocalHistory;

namespace Melnotro.VersionControl.DomainServices
{
    /// <summary>
    /// A file's local history as the workspace's local history manager keeps it: the history files of
    /// the file (version and label read from their names, the time theirs), and when asked the
    /// auto-backups of the file in its project's backup folder (named as versions are). A version is
    /// opened and compared from a copy the manager writes, reverted to after the user confirms (the
    /// manager keeps the current file as a version first), labelled with the label the user gives,
    /// deleted; a purge deletes the versions its data selects. Without a local history manager (the
    /// viewer edition) a file has no history.
    /// </summary>
    public class LocalHistoryService : ILocalHistoryService
    {
        private readonly IClient client;
        private readonly IDXPWorkSpace workSpace;
        private readonly IHistoryComparerService historyComparerService;
        private readonly IUIService uiService;

        public LocalHistoryService(IClient client, IDXPWorkSpace workSpace, IHistoryComparerService historyComparerService, IUIService uiService)
        {
            this.client = client;
            this.workSpace = workSpace;
            this.historyComparerService = historyComparerService;
            this.uiService = uiService;
        }

        private ILocalHistoryManager Manager => workSpace.DM_LocalHistoryManager();

        public IEnumerable<LocalHistoryItem> GetHistory(string fileName, bool showAutobackups)
        {
            var manager = Manager;
            if (manager == null)
            {
                return Enumerable.Empty<LocalHistoryItem>();
            }

            var items = Items(manager, manager.GetHistory(fileName), fileName, false).ToList();
            if (showAutobackups)
            {
                items.AddRange(Items(manager, workSpace.DM_GetDocumentFromPath(fileName)?.DM_Project()?.DM_DocumentBackups(), fileName, true));
            }

            return items;
        }

        /// <summary>The files named as versions of the file; a backup of another document is left out.</summary>
        private static IEnumerable<LocalHistoryItem> Items(ILocalHistoryManager manager, IDocumentBackups files, string fileName, bool autobackups)
        {
            for (var i = 0; i < (files?.GetBackupCount() ?? 0); i++)
            {
                string path = files.GetBackup(i), name = null, label = null;
                var version = 0;
                if (manager.GetInfo(path, ref name, ref label, ref version) && string.Equals(name, Path.GetFileName(fileName), StringComparison.OrdinalIgnoreCase))
                {
                    yield return new LocalHistoryItem
                    {
                        Identifier = path,
                        FileName = fileName,
                        Version = version.ToString(),
                        Label = label,
                        Time = File.GetLastWriteTime(path),
                        IsAutobackup = autobackups
                    };
                }
            }
        }

        public void OpenVersion(string fileName, LocalHistoryItem item)
        {
            var versionFileName = GetVersionFileName(fileName, item);
            if (string.IsNullOrEmpty(versionFileName))
            {
                return;
            }

            var document = client.OpenDocumentShowOrHide(client.GetDocumentKindFromDocumentPath(versionFileName), versionFileName, true);
            if (document != null)
            {
                client.ShowDocument(document);
            }
        }

        public string GetVersionFileName(string fileName, LocalHistoryItem item)
        {
            // The copy keeps the document's name (its kind comes from the extension) in a folder of
            // its own per version.
            var folder = Path.Combine(Path.GetTempPath(), "LocalHistory", (item.IsAutobackup ? "Backup" : "Version") + item.Version);
            Directory.CreateDirectory(folder);
            var versionFileName = Path.Combine(folder, Path.GetFileName(fileName));
            if (item.IsAutobackup)
            {
                File.Copy(item.Identifier, versionFileName, true);
                return versionFileName;
            }

            return Manager?.CopyVersion(fileName, int.Parse(item.Version), versionFileName) == true ? versionFileName : null;
        }

        public void Compare(string fileName, LocalHistoryItem item1, LocalHistoryItem item2, bool usePCBCopperDifference)
        {
            historyComparerService.CompareDocument(fileName, GetVersionFileName(fileName, item1), GetVersionFileName(fileName, item2), true, true, usePCBCopperDifference);
        }

        public void Revert(string fileName, LocalHistoryItem item)
        {
            var manager = Manager;
            if (manager == null || !uiService.GetUserConfirmation(string.Format(Resource.RestoreSingleFileConfirmationMessageMask, Path.GetFileName(fileName), Resource.Label_Version)))
            {
                return;
            }

            if (!item.IsAutobackup)
            {
                manager.RevertToVer(fileName, int.Parse(item.Version));
            }
            else if (manager.Add(fileName, string.Empty) >= 0)
            {
                // An auto-backup is no version of the manager's: the file is kept as one first.
                File.Copy(item.Identifier, fileName, true);
            }
        }

        public void DeleteVersions(IEnumerable<LocalHistoryItem> items)
        {
            foreach (var item in items)
            {
                if (item.IsAutobackup)
                {
                    File.Delete(item.Identifier);
                }
                else
                {
                    Manager?.Delete(item.FileName, int.Parse(item.Version), true);
                }
            }
        }

        public bool TryLabelVersion(LocalHistoryItem item)
        {
            var manager = Manager;
            var label = item.Label;
            if (manager == null || item.IsAutobackup || !uiService.GetQueryLabelConfirmation(string.Format(Resource.LabelConfirmationMessage_Newlabel, label), ref label))
            {
                return false;
            }

            return manager.ApplyLabel(item.FileName, int.Parse(item.Version), label);
        }

        /// <summary>
        /// The latest versions to keep stay; of the others, labelled ones go only when the data says
        /// so, and by days those made before the first of the days to keep (a day begins at midnight),
        /// by date those made before it.
        /// </summary>
        public bool TryPurgeHistory(IEnumerable<string> fileNames, PurgeHistoryData purgeData)
        {
            var purged = false;
            foreach (var fileName in fileNames)
            {
                var versions = GetHistory(fileName, false)
                    .OrderByDescending(v => int.Parse(v.Version))
                    .Skip(purgeData.KeepNumberOfVersions)
                    .Where(v => (purgeData.IncludeLabeledVersions || string.IsNullOrEmpty(v.Label)) && IsPurged(v, purgeData));
                foreach (var version in versions.ToList())
                {
                    purged |= Manager.Delete(fileName, int.Parse(version.Version), purgeData.IncludeLabeledVersions);
                }
            }

            return purged;
        }

        private static bool IsPurged(LocalHistoryItem version, PurgeHistoryData purgeData)
        {
            switch (purgeData.PurgeType)
            {
                case PurgeType.ByDays:
                    return version.Time < DateTime.Today.AddDays(1 - purgeData.NumberOfDays);
                case PurgeType.ByDate:
                    return version.Time < purgeData.Date;
                default:
                    return true;
            }
        }
    }
}
