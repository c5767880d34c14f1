/*
 * Answers folder-browsing queries from the local file system. An empty path lists the ready
 * drives, and any other path lists its visible subfolders sorted by name without regard to case; a
 * path can also be expanded into its chain of ancestors. Two shared converters turn drives and
 * folders into DTOs, and a drive's label and sizes are read only when it is ready.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;

namespace Melnotro.ProjectDialogs.WinFS
{
    /// <summary>
    /// The folders of this computer: the drives at the top (an empty path), a folder's subfolders
    /// (hidden and system ones left out), and the chain of folders from a path's root down to it.
    /// </summary>
    internal class LocalFoldersProvider : ILocalFoldersProvider
    {
        public IEnumerable<LocalFolder> GetSubfolders(string folderPath)
        {
            if (string.IsNullOrEmpty(folderPath))
                return DriveInfo.GetDrives().Where(d => d.IsReady).Select(ToDrive).ToList();
            try
            {
                return new DirectoryInfo(folderPath).EnumerateDirectories()
                    .Where(d => (d.Attributes & (FileAttributes.Hidden | FileAttributes.System)) == 0)
                    .OrderBy(d => d.Name, StringComparer.CurrentCultureIgnoreCase)
                    .Select(ToFolder)
                    .ToList();
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return Enumerable.Empty<LocalFolder>();
            }
        }

        /// <summary>The path's root, then each folder down to the path itself.</summary>
        public IEnumerable<LocalFolder> GetFoldersFromRoot(string folderPath)
        {
            var chain = new List<LocalFolder>();
            // Walks up through Parent and inserts each folder at the front, so the root comes
            // first: C:\a\b gives the drive C:\, then C:\a, then C:\a\b. Only the parentless top
            // becomes a drive, and the path is not checked for existence.
            for (var dir = new DirectoryInfo(folderPath); dir != null; dir = dir.Parent)
                chain.Insert(0, dir.Parent == null ? ToDrive(new DriveInfo(dir.FullName)) : ToFolder(dir));
            return chain;
        }

        private static LocalFolder ToFolder(DirectoryInfo dir) => new LocalFolder
        {
            Path = dir.FullName,
            Name = dir.Name,
            LastModified = dir.LastWriteTime
        };

        private static LocalDrive ToDrive(DriveInfo drive)
        {
            var ready = drive.IsReady;
            return new LocalDrive
            {
                Path = drive.RootDirectory.FullName,
                Name = ready && !string.IsNullOrEmpty(drive.VolumeLabel) ? $"{drive.VolumeLabel} ({drive.Name.TrimEnd('\\', '/')})" : drive.Name,
                FullName = drive.Name,
                DriveType = drive.DriveType.ToString(),
                FreeSpace = ready ? drive.AvailableFreeSpace.ToString() : string.Empty,
                TotalSize = ready ? drive.TotalSize.ToString() : string.Empty,
                LastModified = drive.RootDirectory.LastWriteTime
            };
        }
    }
}
