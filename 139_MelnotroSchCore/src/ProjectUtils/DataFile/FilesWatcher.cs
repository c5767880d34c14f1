/*
 * Watches a directory tree for file writes, deletions and renames, and routes each event to a
 * callback chosen by the file's extension. FilesWatcher owns the FileSystemWatcher and passes
 * every event to a single callback as full path, old path and change type. FilesManager supplies
 * its ForwardNotification as that callback and looks up the observer registered for the extension.
 * No events arrive until EnableFilesWatcher is called, and they arrive on the watcher's own
 * threads, so observers run there. If the directory does not exist at construction, no watcher is
 * created, and enabling or disposing does nothing.
 */
using System;
using System.Collections.Generic;
using NLog;
using System.IO;

namespace Melnotro.Sch.Core.ProjectUtils.DataFile
{
    public class FilesManager : IDisposable
    {
        private readonly FilesWatcher filesWatcher;
        /// <summary>
        /// Keys are compared ignoring case and must include the leading dot that Path.GetExtension
        /// returns, e.g. ".SchDoc".
        /// </summary>
        private readonly Dictionary<string, Action<string, string, WatcherChangeTypes>> fileExtensionToNotifyObserver;

        public FilesManager(string mainDirectory, string filesFilter = "*.*")
        {
            filesWatcher = new FilesWatcher(mainDirectory, filesFilter, ForwardNotification);
            fileExtensionToNotifyObserver = new Dictionary<string, Action<string, string, WatcherChangeTypes>>(StringComparer.OrdinalIgnoreCase);
        }

        public void RegisterObserver(string fileExtension, Action<string, string, WatcherChangeTypes> notifyObserver)
        {
            // A second registration for the same extension replaces the earlier observer.
            fileExtensionToNotifyObserver[fileExtension] = notifyObserver;
        }

        public void EnableFilesWatcher()
        {
            filesWatcher.Enable();
        }

        public void ForwardNotification(string fullPath, string oldFullPath, WatcherChangeTypes changeType)
        {
            // A file with no extension yields "", so only an observer registered under the empty
            // key receives it; unmatched extensions are dropped silently.
            var fileExtension = Path.GetExtension(fullPath) ?? string.Empty;
            Action<string, string, WatcherChangeTypes> notifyObserver;
            if (fileExtensionToNotifyObserver.TryGetValue(fileExtension, out notifyObserver))
            {
                notifyObserver.Invoke(fullPath, oldFullPath, changeType);
            }
        }

        public void Dispose()
        {
            filesWatcher.Dispose();
        }
    }

    public class FilesWatcher : IDisposable
    {
        private readonly FileSystemWatcher mainDirectoryWatcher;
        private readonly Action<string, string, WatcherChangeTypes> notifyObserver;

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public FilesWatcher(string mainDirectory, string filesFilter, Action<string, string, WatcherChangeTypes> notifyObserver)
        {
            this.notifyObserver = notifyObserver;
            mainDirectoryWatcher = CreateMainDirectoryWatcher(mainDirectory, filesFilter);
        }

        public void Enable()
        {
            if (mainDirectoryWatcher != null)
            {
                try
                {
                    mainDirectoryWatcher.EnableRaisingEvents = true;
                }
                catch (FileNotFoundException e)
                {
                    // Enabling throws FileNotFoundException when the directory vanished after the
                    // watcher was created; the watcher then stays off and only a warning is
                    // logged.
                    Logger.Warn(e, "Unable to watch directory");
                }
            }
        }

        private FileSystemWatcher CreateMainDirectoryWatcher(string mainDirectory, string filesFilter)
        {
            if (!Directory.Exists(mainDirectory))
            {
                return null;
            }
            var fileSystemWatcher = new FileSystemWatcher(FixProjectDirectoryPath(mainDirectory), filesFilter)
            {
                IncludeSubdirectories = true,
                NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.FileName
            };
            // Created events are not subscribed; Changed and Deleted share one handler, which
            // passes an empty old path.
            fileSystemWatcher.Changed += OnChanged;
            fileSystemWatcher.Deleted += OnChanged;
            fileSystemWatcher.Renamed += OnRenamed;
            return fileSystemWatcher;
        }

        private static string FixProjectDirectoryPath(string mainDirectory)
        {
            // An absolute base path makes the FullPath of every event absolute as well.
            return Path.GetFullPath(mainDirectory);
        }

        private void OnChanged(object source, FileSystemEventArgs args)
        {
            notifyObserver.Invoke(args.FullPath, string.Empty, args.ChangeType);
        }

        private void OnRenamed(object source, RenamedEventArgs args)
        {
            notifyObserver.Invoke(args.FullPath, args.OldFullPath, args.ChangeType);
        }

        public void Dispose()
        {
            if (mainDirectoryWatcher != null)
            {
                // Raising is switched off before the watcher is disposed.
                mainDirectoryWatcher.EnableRaisingEvents = false;
                mainDirectoryWatcher.Dispose();
            }
        }
    }
}
