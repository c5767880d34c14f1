/*
 * Keeps an in-memory clipboard of file and folder items and copies them into a destination folder
 * on paste. Copy replaces the list and Paste walks it in order, sending each item to the file or
 * folder routine, then empties the list. Name clashes are resolved by prepending the duplicate
 * prefix until a free name is found, and folder errors are reported through the UI service rather
 * than thrown.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Contracts.Interfaces.CopyPaste;
using Melnotro.VersionControl.Contracts.Interfaces.Notification;
using Melnotro.VersionControl.Contracts.Models.CopyPaste;
using Melnotro.VersionControl.Contracts.Models.Helpers;
using Melnotro.VersionControl.DomainServices.Properties;
using RT_ClientServerInterface;

namespace Melnotro.VersionControl.DomainServices.CopyPaste
{
    using System;

    public class CopyPasteService : ICopyPasteService
    {
        private const string DuplicateItemSuffix = "Copy Of ";

        private readonly IClient client;
        private readonly IFileSystemService fileSystemService;
        private readonly INotificationService notificationService;
        private readonly IUIService uiService;

        /// <summary>
        /// Replaced wholesale by Copy and emptied after a completed Paste, so a second Paste
        /// without a new Copy does nothing.
        /// </summary>
        private List<ICopyPasteItem> copyPasteList;

        public CopyPasteService(
            IClient client,
            INotificationService notificationService,
            IFileSystemService fileSystemService,
            IUIService uiService)
        {
            this.client = client;
            this.notificationService = notificationService;
            this.fileSystemService = fileSystemService;
            this.uiService = uiService;
            this.copyPasteList = new List<ICopyPasteItem>();
        }

        public void Copy(IEnumerable<ICopyPasteItem> items)
        {
            copyPasteList = items.ToList();
        }

        /// <summary>
        /// The read-only wrapper views the current list object; after a later Copy, an earlier
        /// wrapper still shows the old list.
        /// </summary>
        public IReadOnlyCollection<ICopyPasteItem> GetCopyPasteList()
        {
            return this.copyPasteList.AsReadOnly();
        }

        /// <summary>
        /// An item of unknown type throws after the earlier items were already pasted, and the list
        /// is then not cleared.
        /// </summary>
        public void Paste(string destinationFolder)
        {
            foreach (var pasteItem in copyPasteList)
            {
                switch (pasteItem.ItemType)
                {
                    case CopyPasteItemType.File:
                        PasteFile(pasteItem, destinationFolder);
                        break;
                    case CopyPasteItemType.Folder:
                        PasteFolder(pasteItem, destinationFolder);
                        break;
                    default:
                        throw new InvalidOperationException($"Unknown paste item type {pasteItem.ItemType}");
                }
            }

            copyPasteList.Clear();
        }

        private void PasteFile(ICopyPasteItem pasteItem, string destinationFolder)
        {
            var fileInfo = new FileInfo(pasteItem.FullPath);
            var targetPath = Path.Combine(destinationFolder, fileInfo.Name);

            // The prefix is prepended again on each clash. Example: a.txt becomes "Copy Of a.txt",
            // then "Copy Of Copy Of a.txt".
            while (fileSystemService.IsFileExists(targetPath))
            {
                targetPath = Path.Combine(destinationFolder, DuplicateItemSuffix + Path.GetFileName(targetPath));
            }

            fileSystemService.CopyFile(fileInfo.FullName, targetPath);
        }

        private void PasteFolder(ICopyPasteItem item, string destinationFolder)
        {
            var sourceFolder = new DirectoryInfo(item.FullPath);
            var destinationDirInfo = new DirectoryInfo(destinationFolder);

            // Pasting a folder into the folder it came from shows an error and skips only this
            // item; the loop in Paste continues.
            if (FileHelpers.IsSameFolder(sourceFolder.FullName, destinationDirInfo.FullName))
            {
                uiService.ShowError(Resource.CopyPasteService_SamePasteSource, "Error");
                return;
            }

            var folderName = sourceFolder.Name;
            var targetPath = Path.Combine(destinationFolder, folderName);

            // Same naming rule as for files, checked against existing directories.
            while (fileSystemService.IsDirectoryExists(targetPath))
            {
                folderName = DuplicateItemSuffix + folderName;
                targetPath = Path.Combine(destinationFolder, folderName);
            }

            try
            {
                fileSystemService.CopyDirectory(sourceFolder, targetPath);
            }
            catch (PathTooLongException)
            {
                this.uiService.ShowError(Resource.CopyPasteService_PathTooLong, "Error");
            }
        }
    }
}
