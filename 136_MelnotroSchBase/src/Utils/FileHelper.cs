namespace Melnotro.Sch.Base.Utils
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using NLog;

    /// <summary>
    /// This file contains a static class for file and folder operations like creating directories, writing and reading files. This file utilizes the built-in
    /// class file for most operations. The difference with the built in classes is that this file also handles file access locks and frequent operations.
    /// </summary>
    public static class FileHelper
    {
        /// <summary>
        /// There is one logger for the class. It records the file errors that are swallowed below.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Creates a directory if doesn't already exist.
        /// </summary>
        /// <param name="rootPath">Full path of the root folder.</param>
        /// <param name="directoryName">Directory name to be created.</param>
        /// <returns>Returns path fo the newly create directory.</returns>
        public static string CreateDirectoryIfNotExists(string rootPath, string directoryName)
        {
            // Path.Combine returns directoryName unchanged when it is already rooted, so rootPath
            // is then ignored.
            string editorFolderPath = Path.Combine(rootPath, directoryName);
            // CreateDirectory does nothing if the folder exists and also creates any missing
            // parent folders. Its return value is not needed.
            _ = Directory.CreateDirectory(editorFolderPath);
            return editorFolderPath;
        }

        /// <summary>
        /// Get file path that was last updated given a work folder/search pattern.
        /// </summary>
        /// <param name="commonDirectory">Work directory.</param>
        /// <param name="searchPattern">Search pattern.</param>
        /// <returns>File path that was last updated.</returns>
        public static string? GetFileLastUpdated(string commonDirectory, string searchPattern)
        {
            // A missing directory gives null rather than an exception.
            if (Directory.Exists(commonDirectory))
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(commonDirectory);
                // The search covers every subfolder and keeps the newest local write time. An
                // empty match set leaves localFile null.
                FileInfo? localFile = directoryInfo.GetFiles(searchPattern, SearchOption.AllDirectories).OrderByDescending(r => r.LastWriteTime).FirstOrDefault();

                if (localFile != null)
                {
                    return localFile.FullName;
                }
            }

            return null;
        }

        /// <summary>
        /// Checks if the directory is a valid path.
        /// </summary>
        /// <param name="path">Directory to be validated.</param>
        /// <param name="allowRelativePaths">Whether relative paths are allowed.</param>
        /// <returns>True if valid path, otherwise false.</returns>
        public static bool IsValidPath(this string path, bool allowRelativePaths = false)
        {
            // Null and empty paths are rejected before GetFullPath, which would throw on them.
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            try
            {
                // Resolves a relative path against the current directory. Invalid characters or
                // formats throw and end up in the catch below.
                path = Path.GetFullPath(path);
                if (allowRelativePaths)
                {
                    return Path.IsPathRooted(path);
                }
                else
                {
                    // The root must hold more than separators. A root made only of slashes or
                    // backslashes trims to empty and counts as invalid.
                    return !string.IsNullOrEmpty(Path.GetPathRoot(path)!.Trim(new char[] { '\\', '/' }));
                }
            }
            catch (Exception)
            {
                // Any failure to resolve the path is reported as invalid rather than thrown.
                return false;
            }
        }

        /// <summary>
        /// Reads file contents from begin to end.
        /// </summary>
        /// <param name="filePath">The name of the file to open for reading.</param>
        /// <returns>Contents of a file or empty.</returns>
        public static string ReadFileSafeAsText(string filePath)
        {
            // A missing file gives empty text without entering the retry loop.
            if (!File.Exists(filePath))
            {
                return string.Empty;
            }

            // Errors are ignored, so a read that still fails after all retries gives empty text
            // rather than throwing.
            return FileAccessSafe(() =>
            {
                return File.ReadAllText(filePath, DXP.Utils.EncodingDefault);
            }, true) ?? string.Empty;
        }

        /// <summary>
        /// Reads file contents from begin to end.
        /// </summary>
        /// <param name="filePath">The name of the file to open for reading.</param>
        /// <returns>Contents of a file or empty.</returns>
        public static string[] ReadFileSafe(this string filePath)
        {
            // A missing file gives an empty array without retrying.
            if (!File.Exists(filePath))
            {
                return [];
            }

            // A read that keeps failing gives an empty array.
            return FileAccessSafe(() =>
            {
                return File.ReadAllLines(filePath, DXP.Utils.EncodingDefault);
            }, true) ?? [];
        }

        /// <summary>
        /// Creates a new file and writes the specified text content to the file.
        /// </summary>
        /// <param name="filePath">The name of the file to write the text into.</param>
        /// <param name="text">The string to write to the file.</param>
        public static void WriteFileSafe(string filePath, string text)
        {
            // The delegate returns true only so that success differs from default(bool). Without
            // it, every write would count as failed and be retried until time ran out.
            FileAccessSafe(() =>
            {
                File.WriteAllText(filePath, text, DXP.Utils.EncodingDefault);
                return true;
            }, true);
        }

        /// <summary>
        /// Writes a collection of strings to a file
        /// </summary>
        /// <param name="filePath">The name of the file to write strings into.</param>
        /// <param name="text">Strings to write to the file.</param>
        public static void WriteFileSafe(string filePath, string[] text)
        {
            // Returns true for the same reason as the single-string write, so a successful write
            // ends the retry loop.
            FileAccessSafe(() =>
            {
                File.WriteAllLines(filePath, text, DXP.Utils.EncodingDefault);
                return true;
            }, true);
        }

        /// <summary>
        /// Deletes the specified file or directory.
        /// </summary>
        /// <param name="filePath">The path of the directory or file to delete.</param>
        public static void DeleteFileSafe(string filePath)
        {
            // File.Delete does not throw for a missing file, so a missing file counts as success.
            // A locked file is retried.
            FileAccessSafe(() =>
            {
                File.Delete(filePath);
                return true;
            }, true);
        }

        /// <summary>
        /// Try to execute a file system task if file is locked by another process it will be retried after a set interval.
        /// </summary>
        /// <typeparam name="T">Value type that is returned by this function.</typeparam>
        /// <param name="action">Action that need to be performed.</param>
        /// <param name="ignoreException">Whether to ignore exception or return the specified type.</param>
        /// <returns>T value.</returns>
        public static T FileAccessSafe<T>(Func<T> action, bool ignoreException = false)
        {
            // The time budget for retries, in milliseconds. It counts only the sleeps, not the
            // time each attempt takes.
            int maxRetryTimeMs = 1000;
            int retryDelay = 10;

            // The delay doubles after each failure: 10, 20, 40, 80, 160, 320, 640. After those
            // sleeps the budget goes 990, 970, 930, 850, 690, 370, -270. That gives at most seven
            // attempts and about 1.27 s of sleep.
            while (maxRetryTimeMs > 0)
            {
                var result = TryFileAccess(action, ignoreException);

                // Success means any non-default result. A delegate that legitimately returns null,
                // 0 or false is treated as a failure and retried.
                if (!EqualityComparer<T>.Default.Equals(result, default!))
                {
                    return result;
                }
                else
                {
                    System.Threading.Thread.Sleep(retryDelay);
                    maxRetryTimeMs -= retryDelay;
                    retryDelay *= 2;
                }
            }

            // When every attempt fails, the caller gets default(T) and is not told about the
            // failure.
            return default!;
        }

        /// <summary>
        /// Try to execute a safe file access for specified delegate function. By default, this will throw any exception. If ignoreException is true it will swallow
        /// file access exceptions and continue. If any other exception is thrown which is not caught this will re-throw.
        /// </summary>
        /// <typeparam name="T">Value type that is returned by this function.</typeparam>
        /// <param name="action">Action that need to be performed.</param>
        /// <param name="ignoreException">Whether to ignore exception or return the specified type.</param>
        /// <returns>T value.</returns>
        private static T TryFileAccess<T>(Func<T> action, bool ignoreException = false)
        {
            try
            {
                return action();
            }
            catch (Exception ex)
            {
                // With ignoreException set, every exception type is swallowed without logging,
                // including ones the switch below would rethrow.
                if (ignoreException)
                {
                    return default!;
                }

                // These expected file system failures are logged and turned into default(T), which
                // makes the caller retry. Any other exception ends the loop by propagating.
                switch (ex)
                {
                    case DirectoryNotFoundException:
                    case FileNotFoundException:
                    // IOException also covers the more specific directory and file-not-found cases
                    // above.
                    case IOException:
                    case UnauthorizedAccessException:
                    case NotSupportedException:
                    case System.Security.SecurityException:
                        Logger.Error(ex);
                        return default!;
                    default:
                        // Plain "throw" keeps the original stack trace.
                        throw;
                }
            }
        }

        /// <summary>
        /// Gets all files in a directory.
        /// </summary>
        /// <param name="path">Folder path.</param>
        /// <param name="searchPattern">(ex. *.doc, asdf*.txt).</param>
        /// <param name="searchOption">(top directory only or all sub-folders).</param>
        /// <returns>Files matched the search pattern.</returns>
        public static string[] GetFilesSafe(string path, string searchPattern, SearchOption searchOption)
        {
            try
            {
                // An invalid path, a missing folder or denied access gives an empty array after
                // logging.
                return Directory.GetFiles(path, searchPattern, searchOption);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return [];
            }
        }

        /// <summary>
        /// Get's last modification time of specified file.
        /// </summary>
        /// <param name="filePath">File path.</param>
        /// <returns>DateTime of last file modification.</returns>
        public static DateTime GetLastWriteTime(string filePath)
        {
            try
            {
                // The time is returned in UTC. FileInfo does not throw for a missing file; it
                // reports a fixed 1601 UTC time instead.
                return new FileInfo(filePath).LastWriteTimeUtc;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                // On failure the time is MaxValue, so the file compares as newer than any real
                // file.
                return DateTime.MaxValue;
            }
        }

        /// <summary>
        /// Get size of specified file.
        /// </summary>
        /// <param name="filePath">File path.</param>
        /// <returns>Size of file in bytes.</returns>
        public static long GetFileSize(string filePath)
        {
            try
            {
                // Length throws for a missing file, so a missing file reports size 0, as an empty
                // one does.
                return new FileInfo(filePath).Length;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return 0L;
            }
        }
    }
}
