/*
 * Uploads a project's catalogs, BOMs and custom objects, found under a configuration folder, to a
 * web service. It then waits until the attached files have left that folder's attachment
 * subfolders and the tracked upload requests have settled. SendData starts a fresh session: it
 * writes the configuration, the per-item file lists and the link mapping into an UploaderBackup
 * subfolder, then calls RunUploaderSession. RestoreSession reads that same backup back in and
 * resumes from it. RunUploaderSession builds or reloads the shared data status, authorizes, and
 * runs CustomObjectsProcess and then MetadataProcess through CommandManager queues. Collected
 * request ids are saved per folder so InternalMonitor can wait on them before it fires
 * OnFileProcessed and removes the locker file.
 */
using SelsaRix.UploaderWcfServiceLibrary.Session;
using SelsaRix.GarmeTia;
using SelsaRix.UploaderStorage;
using SelsaRix.UploaderWcfServiceLibrary.Db;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using SelsaRix.InternalLogger;

namespace SelsaRix.UploaderWcfServiceLibrary
{
    /// <summary>
    /// Отправляет в SelsaRix через API каталоги, BOM и пользовательские объекты проекта из папки конфигурации
    /// и ожидает завершения отправки присоединенных файлов.
    /// </summary>
    public class MetadataUploader
    {
        #region FieldsProperties

        /// <summary>
        /// Called by InternalMonitor once for each tracked active file after waiting ends. It is
        /// invoked null-conditionally, so leaving it unset only skips the notifications.
        /// </summary>
        public Action<Db.UploadFile> OnFileProcessed;

        /// <summary>
        /// Passed unchanged to CommandManager whenever catalog and custom-object commands are
        /// queued. This class never calls it itself.
        /// </summary>
        public Func<UploadFilesRequest, bool> SendFiles;

        /// <summary>
        /// Static, so one cancellation affects every instance. It is checked between stages of both
        /// sessions, inside the per-item loops and in the monitor loop, and each check ends that
        /// stage early. This class only reads it.
        /// </summary>
        public static bool IsCancelled = false;

        /// <summary>
        /// Shared data-status JSON under the common application data folder. SendData empties it at
        /// the start of a fresh session and SaveDataStatus rewrites it. RunUploaderSession reloads
        /// it when resuming, and DisposeMappingData spares it while deleting the other JSON files
        /// there.
        /// </summary>
        public static string PathToDataStatus = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SelsaRix", "dataStatus.json");

        /// <summary>
        /// Holds one .txt file per configuration folder, named by Utils.Base64Encode of the folder
        /// path, with pending request ids joined by ", ". InternalMonitor deletes that folder's
        /// file once the locker has been removed.
        /// </summary>
        public static string PathToMetadataUploaderBackup = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SelsaRix", "MetadataUploaderBackup");

        #endregion

        #region PrivateFieldsProperties

        /// <summary>
        /// Substring searched for in the locker path. When the configuration folder path contains
        /// it, InternalMonitor also clears the mapping JSON files.
        /// </summary>
        private const string workspaceManagerHandle = "WorkspaceService";

        /// <summary>
        /// Marker file that SendData creates in the configuration folder.
        /// GetPathToConfigurationFolder picks the folder whose locker was written most recently,
        /// and InternalMonitor deletes the locker at the end of a session.
        /// </summary>
        private const string lockerFile = "locker";

        /// <summary>
        /// Subfolder of the configuration folder that holds the backup files. RunUploaderSession
        /// takes its parent as the folder containing Metadata.
        /// </summary>
        private const string uploaderBackupFolder = "UploaderBackup";

        /// <summary>
        /// Saved configuration inside the backup folder, with the password stored protected. It is
        /// deleted after any session in which at least one of the two processes succeeds.
        /// </summary>
        private const string uploaderConfigFile = "UploaderConfiguration.json";

        /// <summary>
        /// Saved link mapping. It is written only when the mapping has pairs, and it is excluded
        /// when RestoreSession lists the per-item backups.
        /// </summary>
        private const string linkMappingFile = "LinkMapping.json";

        /// <summary>
        /// Relative to the configuration folder. Every file here is one BOM to upload, and
        /// MetadataProcess checks the folder again afterwards, so any file still present marks the
        /// run as incomplete.
        /// </summary>
        private const string pathBoms = @"Metadata\Boms";

        /// <summary>
        /// Every file here is one catalog. A file still present after the upload makes
        /// MetadataProcess return false.
        /// </summary>
        private const string pathCatalogs = @"Metadata\Catalogs";

        /// <summary>
        /// Every file here is one custom object. A file still present after the upload makes
        /// CustomObjectsProcess return false.
        /// </summary>
        private const string pathCustomObjects = @"Metadata\Custom objects";

        /// <summary>
        /// Key used by MetadataProcess when the configured service URL contains "apidev". That test
        /// is made first.
        /// </summary>
        private const string pusherDevAppKey = "<pusher-dev-app-key>";

        /// <summary>
        /// Key used when the URL contains "apistage" but not "apidev".
        /// </summary>
        private const string pusherStageAppKey = "<pusher-stage-app-key>";

        /// <summary>
        /// Fallback key for any URL that contains neither marker.
        /// </summary>
        private const string pusherProdAppKey = "<pusher-prod-app-key>";

        /// <summary>
        /// Event name handed to CommandManager.InitPusherService together with the chosen key and
        /// the encoded login.
        /// </summary>
        private const string pusherEventName = "class com.selsarix.bomimport.domain.event.ImportEvent";

        /// <summary>
        /// Static, so SendData and RestoreSession on any instance do their preparation and upload
        /// one at a time. The monitoring wait runs after the lock is released, so a second session
        /// can start while an earlier one is still monitoring.
        /// </summary>
        private static object sessionLocker = new object();

        /// <summary>
        /// Guards reads of dataStatus.data from the two parallel loops in MetadataProcess.
        /// </summary>
        private static object internalLocker = new object();

        private const string drawingFolder = "Drawing";

        private const string thumbnailFolder = "Thumbnail";

        private const string windowsReferenceFolder = "WindowsReference";

        private const string view3DfileFolder = "View3Dfile";

        /// <summary>
        /// Names of the configuration folder's attachment subfolders. While any of them holds a
        /// file, InternalMonitor keeps waiting. RestoreSession uses the same count to decide
        /// whether monitoring alone is worth starting.
        /// </summary>
        private readonly List<string> fileFolders = new List<string>() { drawingFolder, thumbnailFolder, windowsReferenceFolder, view3DfileFolder };

        /// <summary>
        /// Attached files per item, keyed by file name without extension. Catalogs and custom
        /// objects look up their files by base name, so a key must match that file's base name to
        /// be used. The parameterised constructor replaces this dictionary, and RestoreSession adds
        /// to it, where Dictionary.Add throws on a duplicate key.
        /// </summary>
        private readonly Dictionary<string, UploadFile[]> uploadFiles = new Dictionary<string, UploadFile[]>();

        /// <summary>
        /// Upload settings. RunUploaderSession uploads nothing and returns false while this is
        /// null.
        /// </summary>
        private UploadConfiguration configuration;

        /// <summary>
        /// Link mapping later handed to CommandManager.AddCommandLinks. It stays null when none was
        /// given or restored.
        /// </summary>
        private UploaderLink uploaderLink;

        /// <summary>
        /// Status of every item in the session. It is rewritten to PathToDataStatus by
        /// SaveDataStatus, including through the provider given to CommandManager.
        /// </summary>
        private UploadDataStatus dataStatus;

        #endregion

        #region PublicMethods

        /// <summary>
        /// Leaves configuration and the link mapping null and uploadFiles empty. RestoreSession
        /// fills them from the backup folder, whereas SendData reads configuration straight away
        /// and so needs the other constructor.
        /// </summary>
        public MetadataUploader()
        { }

        /// <summary>
        /// Keeps a reference to the caller's dictionary; it does not copy it.
        /// </summary>
        public MetadataUploader(UploadConfiguration configuration, Dictionary<string, UploadFile[]> uploadFiles, Dictionary<string, List<string>> linkMapping)
        {
            this.configuration = configuration;

            this.uploadFiles = uploadFiles;

            // A null mapping leaves uploaderLink null, so SendData writes no link file.
            if (linkMapping != null)
            {
                this.uploaderLink = new UploaderLink { linkPairs = linkMapping };
            }
        }

        /// <summary>
        /// Восстановить сессию
        /// </summary>
        public void RestoreSession()
        {
            // Runs on the thread pool and returns at once. Exceptions inside the locked part are
            // caught and logged, so the caller gets no result. The lock covers reading the backup
            // and uploading; the monitor wait runs after it.
            Task.Run(async () =>
                {
                    var pathToConfigurationFolder = string.Empty;

                    var result = true;

                    var requestIds = new List<string>();

                    lock (sessionLocker)
                    {
                        try
                        {
                            // Without the extra search only a folder holding a locker counts,
                            // which is a session SendData began and InternalMonitor has not yet
                            // closed.
                            pathToConfigurationFolder = GetPathToConfigurationFolder(additionalSearch: false);

                            var pathToUploaderFolder = !string.IsNullOrEmpty(pathToConfigurationFolder) ? Path.Combine(pathToConfigurationFolder, uploaderBackupFolder) : string.Empty;

                            if (!string.IsNullOrEmpty(pathToUploaderFolder))
                            {
                                InternalLogger.Log.Info($"MetadataUploader. RestoreSession. Path to the configuration folder: {pathToConfigurationFolder}");

                                var jsonContent = string.Empty;

                                var pathToUploaderConfig = Path.Combine(pathToUploaderFolder, uploaderConfigFile);

                                if (File.Exists(pathToUploaderConfig))
                                {
                                    using (var fileStream = new FileStream(pathToUploaderConfig, FileMode.Open, FileAccess.Read, FileShare.Read))
                                    {
                                        using (var streamReader = new StreamReader(fileStream))
                                        {
                                            jsonContent = streamReader.ReadToEnd();
                                        }
                                    }

                                    // The saved password is Base64 of data protected for the
                                    // current Windows user. Unprotect therefore only works under
                                    // the account that saved it; otherwise it throws, and the
                                    // catch below ends the restore with false.
                                    this.configuration = JSONSerializaer.Deserialize<UploadConfiguration>(jsonContent);

                                    if (!string.IsNullOrEmpty(this.configuration.selsaRixPassword))
                                    {
                                        this.configuration.selsaRixPassword = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(this.configuration.selsaRixPassword), null, DataProtectionScope.CurrentUser));
                                    }
                                }

                                var pathToLinkMapping = Path.Combine(pathToUploaderFolder, linkMappingFile);

                                if (File.Exists(pathToLinkMapping))
                                {
                                    using (var fileStream = new FileStream(pathToLinkMapping, FileMode.Open, FileAccess.Read, FileShare.Read))
                                    {
                                        using (var streamReader = new StreamReader(fileStream))
                                        {
                                            jsonContent = streamReader.ReadToEnd();
                                        }
                                    }

                                    this.uploaderLink = JSONSerializaer.Deserialize<UploaderLink>(jsonContent);
                                }
                                else
                                {
                                    // Clearing the path keeps the filter below from excluding
                                    // anything by it, and RunUploaderSession then finds no link
                                    // file to delete.
                                    pathToLinkMapping = string.Empty;
                                }

                                // Every other file in the backup folder is a per-item file list
                                // named after its item. For example, a backup "Wall.json" becomes
                                // the key "Wall".
                                foreach (var file in new DirectoryInfo(pathToUploaderFolder).GetFiles().Where(file => !file.FullName.Equals(pathToUploaderConfig) && !file.FullName.Equals(pathToLinkMapping)).Select(filteredFile => filteredFile.FullName))
                                {
                                    var fileName = Path.GetFileNameWithoutExtension(file);

                                    using (var fileStream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
                                    {
                                        using (var streamReader = new StreamReader(fileStream))
                                        {
                                            jsonContent = streamReader.ReadToEnd();
                                        }
                                    }

                                    // If uploadFiles already holds this key, Add throws and the
                                    // whole restore ends through the catch with false.
                                    this.uploadFiles.Add(fileName, JSONSerializaer.Deserialize<UploaderBackup>(jsonContent).files.ToArray());
                                }

                                if (IsCancelled)
                                {
                                    return;
                                }

                                // Ids from the earlier session are kept in
                                // PathToMetadataUploaderBackup, so the monitor can still wait for
                                // them even when nothing is uploaded again.
                                var pathToDataStatus = Path.Combine(PathToMetadataUploaderBackup, Utils.Base64Encode(pathToConfigurationFolder) + ".txt");

                                if (File.Exists(pathToDataStatus))
                                {
                                    // The file holds ids joined by ", ". Empty entries are
                                    // dropped, so "a, b" gives [a, b] and an empty file adds
                                    // nothing.
                                    requestIds.AddRange(File.ReadAllText(pathToDataStatus).Split(new string[] { ", " }, StringSplitOptions.RemoveEmptyEntries));
                                }

                                // True when any attachment subfolder still holds a file, so there
                                // is something for the monitor to wait for.
                                var isMonitorNeeded = new DirectoryInfo(pathToConfigurationFolder).GetDirectories().Where(directory => fileFolders.Contains(directory.Name)).Sum(folder => folder.GetFiles().Length) > 0;

                                // If anything was restored, the upload resumes with the saved
                                // status (updateDataStatus false). If nothing was restored, the
                                // monitor still runs as long as attachment files remain; otherwise
                                // the session ends without monitoring.
                                if (this.configuration != null || uploaderLink != null || uploadFiles.Count > 0)
                                {
                                    result = RunUploaderSession(pathToUploaderFolder, pathToUploaderConfig, pathToLinkMapping, out var reqIds, updateDataStatus: false);

                                    // Merges saved and new ids without duplicates. For example,
                                    // saved [a, b] and new [b, c] give [a, b, c].
                                    requestIds = requestIds.Concat(reqIds).ToList().Distinct().ToList();
                                }
                                else if (isMonitorNeeded)
                                {
                                    result = true;
                                }
                                else
                                {
                                    result = false;
                                }
                            }
                            else
                            {
                                InternalLogger.Log.Warn("MetadataUploader. RestoreSession. Can't find the path to the configuration folder");

                                result = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            InternalLogger.Log.Error(ex, $"MetadataUploader. RestoreSession. {ex.Message}");

                            result = false;
                        }
                        finally
                        {
                            // Runs even after the early return or an exception, so ids gathered so
                            // far are saved for a later restore. An empty list leaves any existing
                            // id file untouched.
                            if (requestIds.Count > 0)
                            {
                                if (!Directory.Exists(PathToMetadataUploaderBackup))
                                {
                                    Directory.CreateDirectory(PathToMetadataUploaderBackup);
                                }

                                File.WriteAllText(Path.Combine(PathToMetadataUploaderBackup, Utils.Base64Encode(pathToConfigurationFolder) + ".txt"), string.Join(", ", requestIds));
                            }
                        }
                    }

                    // The locker path is rebuilt from the folder because the restore never created
                    // it. After a cancel-return the result is still true, so the monitor starts
                    // but returns at its first cancel check.
                    if (result)
                    {
                        await InternalMonitor(pathToConfigurationFolder, Path.Combine(pathToConfigurationFolder, lockerFile), requestIds);
                    }
                });
        }

        /// <summary>
        /// Отправить пакет данных
        /// </summary>
        public void SendData()
        {
            // Like RestoreSession, this returns at once. configuration must be set, because its
            // folderPath is read before any error handling.
            Task.Run(async () =>
            {
                var pathToConfigurationFolder = configuration.folderPath;

                var pathToLocker = string.Empty;

                var result = true;

                var requestIds = new List<string>();

                lock (sessionLocker)
                {
                    // Initializes logging into a BackgroundUploader folder under common
                    // application data before anything else in the locked section.
                    Log.Init(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SelsaRix", "BackgroundUploader"), 0);

                    try
                    {
                        // File.Create replaces any previous status with an empty file, so a fresh
                        // session never sees stale entries. RunUploaderSession then writes a new
                        // status because updateDataStatus is true.
                        File.Create(path: PathToDataStatus).Close();

                        if (string.IsNullOrEmpty(pathToConfigurationFolder))
                        {
                            // With no folder configured, this falls back to the folder with the
                            // newest locker or, failing that, the one with the newest settings
                            // file.
                            pathToConfigurationFolder = GetPathToConfigurationFolder(additionalSearch: true);
                        }

                        if (!string.IsNullOrEmpty(pathToConfigurationFolder))
                        {
                            InternalLogger.Log.Info($"MetadataUploader. SendData. Path to the configuration folder: {pathToConfigurationFolder}");

                            pathToLocker = Path.Combine(pathToConfigurationFolder, lockerFile);

                            // The locker marks this folder as mid-session.
                            // GetPathToConfigurationFolder finds it on restore, and
                            // InternalMonitor deletes it when monitoring completes.
                            File.Create(pathToLocker).Close();

                            var pathToUploaderFolder = Path.Combine(pathToConfigurationFolder, uploaderBackupFolder);

                            if (!Directory.Exists(pathToUploaderFolder))
                            {
                                Directory.CreateDirectory(pathToUploaderFolder);
                            }

                            var pathToUploaderConfig = Path.Combine(pathToUploaderFolder, uploaderConfigFile);

                            // FileMode.Truncate below needs an existing file, so an empty one is
                            // created first. The same step precedes the item backups and the link
                            // file.
                            if (!File.Exists(pathToUploaderConfig))
                            {
                                File.Create(pathToUploaderConfig).Close();
                            }

                            // The password is protected for the current user only while the
                            // configuration is serialized. It is unprotected again straight after
                            // writing, so the in-memory configuration keeps the plain value used
                            // for login.
                            if (!string.IsNullOrEmpty(configuration.selsaRixPassword))
                            {
                                configuration.selsaRixPassword = Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(configuration.selsaRixPassword), null, DataProtectionScope.CurrentUser));
                            }

                            var uploaderConfig = JSONSerializaer.Serialize(configuration);

                            using (var fileStream = new FileStream(pathToUploaderConfig, FileMode.Truncate, FileAccess.Write, FileShare.Write))
                            {
                                using (var streamWriter = new StreamWriter(fileStream))
                                {
                                    streamWriter.Write(uploaderConfig);
                                }
                            }

                            if (!string.IsNullOrEmpty(configuration.selsaRixPassword))
                            {
                                configuration.selsaRixPassword = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(configuration.selsaRixPassword), null, DataProtectionScope.CurrentUser));
                            }

                            // One backup per item with attached files; for example, the key "Wall"
                            // becomes Wall.json. RestoreSession reads these back by file name.
                            foreach (var uploadFile in uploadFiles)
                            {
                                var pathToBackupFile = Path.Combine(pathToUploaderFolder, $"{uploadFile.Key}.json");

                                if (!File.Exists(pathToBackupFile))
                                {
                                    File.Create(pathToBackupFile).Close();
                                }

                                var uploaderBackup = JSONSerializaer.Serialize(new UploaderBackup { files = uploadFile.Value.ToList() });

                                using (var fileStream = new FileStream(pathToBackupFile, FileMode.Truncate, FileAccess.Write, FileShare.Write))
                                {
                                    using (var streamWriter = new StreamWriter(fileStream))
                                    {
                                        streamWriter.Write(uploaderBackup);
                                    }
                                }
                            }

                            var pathToLinkFile = string.Empty;

                            // With no mapping, pathToLinkFile stays empty. A mapping with no pairs
                            // gets a path but no file is written.
                            if (uploaderLink != null)
                            {
                                pathToLinkFile = Path.Combine(pathToUploaderFolder, linkMappingFile);

                                if (uploaderLink.linkPairs.Count > 0)
                                {
                                    if (!File.Exists(pathToLinkFile))
                                    {
                                        File.Create(pathToLinkFile).Close();
                                    }

                                    var linkMapping = JSONSerializaer.Serialize(uploaderLink);

                                    using (var fileStream = new FileStream(pathToLinkFile, FileMode.Truncate, FileAccess.Write, FileShare.Write))
                                    {
                                        using (var streamWriter = new StreamWriter(fileStream))
                                        {
                                            streamWriter.Write(linkMapping);
                                        }
                                    }
                                }
                            }

                            // Cancelling here leaves the backup files and the locker in place for
                            // a later RestoreSession.
                            if (IsCancelled)
                            {
                                return;
                            }

                            // updateDataStatus true makes RunUploaderSession build a new status
                            // from the Metadata folders instead of reading the saved one.
                            result = RunUploaderSession(pathToUploaderFolder, pathToUploaderConfig, pathToLinkFile, out var requestIdArray, updateDataStatus: true);

                            requestIds = requestIdArray;
                        }
                        else
                        {
                            InternalLogger.Log.Warn("MetadataUploader. SendData. Can't find the path to the configuration folder");

                            result = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        InternalLogger.Log.Error(ex, $"MetadataUploader. SendData. {ex.Message}");

                        result = false;
                    }
                    finally
                    {
                        // Same persistence as in RestoreSession, keyed by this folder's encoded
                        // path, so a restore can find these ids.
                        if (requestIds.Count > 0)
                        {
                            if (!Directory.Exists(PathToMetadataUploaderBackup))
                            {
                                Directory.CreateDirectory(PathToMetadataUploaderBackup);
                            }

                            File.WriteAllText(Path.Combine(PathToMetadataUploaderBackup, Utils.Base64Encode(pathToConfigurationFolder) + ".txt"), string.Join(", ", requestIds));
                        }
                    }
                }

                // A false result skips the wait. The locker therefore stays, and a later
                // RestoreSession finds this folder again.
                if (result)
                {
                    await InternalMonitor(pathToConfigurationFolder, pathToLocker, requestIds);
                }
            });
        }

        /// <summary>
        /// Получить путь к папке конфигурации
        /// </summary>
        /// <param name="additionalSearch">Если true, то при отсутствии папки с файлом блокировки выполнить поиск папки с файлом настроек</param>
        private string GetPathToConfigurationFolder(bool additionalSearch = true)
        {
            // Any exception, such as an unreadable directory, yields an empty string, which both
            // callers treat as no folder found.
            try
            {
                // Goes from the common application data folder to its parent's Users folder and
                // takes the first profile that has the roaming application folder. Only that
                // profile is searched, even if others have the folder too.
                var user = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)).Parent
                    .GetDirectories().FirstOrDefault(directory => directory.Name.Equals("Users"))?
                    .GetDirectories().FirstOrDefault(directory => Directory.Exists(Path.Combine(directory.FullName, @"AppData\Roaming\SelsaRix")));

                if (user == null)
                {
                    return string.Empty;
                }

                var directories = new DirectoryInfo(Path.Combine(user.FullName, @"AppData\Roaming\SelsaRix")).GetDirectories();

                // Among that folder's subfolders, picks the one whose locker has the latest write
                // time. For example, lockers written at 10:00 and 10:05 select the 10:05 folder.
                // The result is null when no locker exists.
                var pathToConfigurationFolder = directories.Where(cadConfiguration => cadConfiguration.GetFiles().Any(file => file.Name.Equals(lockerFile)))
                    .Select(filteredCadConfiguration => filteredCadConfiguration.GetFiles().FirstOrDefault(file => file.Name.Equals(lockerFile)))
                    .OrderByDescending(file => file.LastWriteTime).FirstOrDefault()?.Directory.FullName;

                if (additionalSearch && string.IsNullOrEmpty(pathToConfigurationFolder))
                {
                    // Same choice by latest write time, but over files carrying the settings name
                    // with any extension. Null becomes an empty string here.
                    pathToConfigurationFolder = directories.Where(cadConfiguration => cadConfiguration.GetFiles().Any(file => Path.GetFileNameWithoutExtension(file.Name).Equals("SelsaRixSettings")))
                    .Select(filteredCadConfiguration => filteredCadConfiguration.GetFiles().FirstOrDefault(file => Path.GetFileNameWithoutExtension(file.Name).Equals("SelsaRixSettings")))
                    .OrderByDescending(file => file.LastWriteTime).FirstOrDefault()?.Directory.FullName ?? string.Empty;
                }

                return pathToConfigurationFolder;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Uploads one configuration folder's metadata. It returns true when at least one of the
        /// custom-object and metadata processes succeeds, and then deletes the saved config and
        /// link files. Request ids are added only after both processes return, so an exception
        /// leaves the list empty. Cancellation, a missing configuration or an exception all give
        /// false.
        /// </summary>
        private bool RunUploaderSession(string pathToUploaderFolder, string pathToUploaderConfig, string pathToLinkFile, out List<string> requestIds, bool updateDataStatus = true)
        {
            requestIds = new List<string>();

            try
            {
                // The Metadata folders sit beside the backup folder, inside its parent
                // configuration folder.
                var pathToDirectoryBoms = Path.Combine(new DirectoryInfo(pathToUploaderFolder).Parent.FullName, pathBoms);

                var boms = Enumerable.Empty<string>();

                if (Directory.Exists(pathToDirectoryBoms))
                {
                    // GetFiles runs here, so the list of paths is fixed now. Files removed later
                    // are still enumerated by the processes.
                    boms = new DirectoryInfo(pathToDirectoryBoms).GetFiles().Select(fileInfo => fileInfo.FullName);
                }

                var pathToDirectoryCatalogs = Path.Combine(new DirectoryInfo(pathToUploaderFolder).Parent.FullName, pathCatalogs);

                var catalogs = Enumerable.Empty<string>();

                if (Directory.Exists(pathToDirectoryCatalogs))
                {
                    catalogs = new DirectoryInfo(pathToDirectoryCatalogs).GetFiles().Select(fileInfo => fileInfo.FullName);
                }

                var pathToDirectoryCustomObjects = Path.Combine(new DirectoryInfo(pathToUploaderFolder).Parent.FullName, pathCustomObjects);

                var customObjects = Enumerable.Empty<string>();

                if (Directory.Exists(pathToDirectoryCustomObjects))
                {
                    customObjects = new DirectoryInfo(pathToDirectoryCustomObjects).GetFiles().Select(fileInfo => fileInfo.FullName);
                }

                // A fresh session builds the status from the files on disk. A resumed one reloads
                // the saved status and only rebuilds it when that yields null.
                if (updateDataStatus)
                {
                    this.dataStatus = new UploadDataStatus
                    {
                        selsaRixUrl = this.configuration.selsaRixUrl,
                        bomType = this.configuration.bomType,
                        data = new List<UploadDataInfo>()
                    };

                    InitializeDataStatus(boms, catalogs, customObjects);
                }
                else
                {
                    var jsonContent = string.Empty;

                    // Opens with ReadWrite sharing, matching SaveDataStatus, so this read does not
                    // block other handles to the status file.
                    using (var fileStream = new FileStream(PathToDataStatus, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
                    {
                        using (var streamReader = new StreamReader(fileStream))
                        {
                            jsonContent = streamReader.ReadToEnd();
                        }
                    }

                    this.dataStatus = JSONSerializaer.Deserialize<UploadDataStatus>(jsonContent);

                    // No usable saved status, so one is rebuilt from disk the same way as for a
                    // new session, and that rebuild also saves it.
                    if (this.dataStatus == null)
                    {
                        this.dataStatus = new UploadDataStatus
                        {
                            selsaRixUrl = this.configuration.selsaRixUrl,
                            bomType = this.configuration.bomType,
                            data = new List<UploadDataInfo>()
                        };

                        InitializeDataStatus(boms, catalogs, customObjects);
                    }
                }

                if (IsCancelled)
                {
                    return false;
                }

                // Without a configuration nothing is uploaded and the method falls through to
                // false.
                if (this.configuration != null)
                {
                    var api = new SelsaRixWebService(this.configuration.selsaRixLogin, this.configuration.selsaRixPassword, this.configuration.selsaRixUrl);

                    // Tries an existing token first. If it is not valid, a stored password leads
                    // to a full login; otherwise the token is refreshed.
                    api.GetToken(isForceLogin: false);

                    if (!api.IsTokenValid())
                    {
                        if (!string.IsNullOrEmpty(configuration.selsaRixPassword))
                        {
                            api.Autorize(this.configuration.selsaRixLogin, this.configuration.selsaRixPassword, this.configuration.selsaRixUrl, $"Name: MetadataUploader, Version: {Utils.GetExtractorVersion()}");
                        }
                        else
                        {
                            api.RefreshAccessToken(this.configuration.selsaRixUrl);
                        }
                    }

                    // Gives CommandManager a callback that writes this instance's dataStatus to
                    // PathToDataStatus.
                    CommandManager.SetDataStatusProvider(() => SaveDataStatus());

                    // Both processes always run, even if the first fails, because their results
                    // are combined only afterwards.
                    var customObjectProcess = CustomObjectsProcess(customObjects, api, dataStatus, pathToUploaderFolder, pathToUploaderConfig, pathToLinkFile, out var customObjectRequestIds);

                    var metadataProcess = MetadataProcess(catalogs, boms, api, dataStatus, pathToUploaderFolder, pathToUploaderConfig, pathToLinkFile, out var metadataRequestIds);

                    // Ids from both processes are merged without duplicates.
                    requestIds.AddRange(customObjectRequestIds.Concat(metadataRequestIds).Distinct().ToArray());

                    // Only when both fail is the session a failure. If either succeeded, the saved
                    // config and link mapping are deleted; per-item backup files are not touched
                    // here.
                    if (!customObjectProcess && !metadataProcess)
                    {
                        return false;
                    }

                    if (File.Exists(pathToLinkFile))
                    {
                        File.Delete(pathToLinkFile);
                    }

                    if (File.Exists(pathToUploaderConfig))
                    {
                        File.Delete(pathToUploaderConfig);
                    }

                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                InternalLogger.Log.Error(ex, $"MetadataUploader. RunUploaderSession. {ex.Message}");

                return false;
            }
        }

        /// <summary>
        /// Отправить кастомные объекты проекта.
        /// </summary>
        /// <param name="customObjects">Список путей к файлам с кастомными объектами проекта.</param>
        /// <param name="api">Объект для работы с SelsaRix WebApi.</param>
        /// <param name="dataStatus">Объект статуса данных.</param>
        /// <param name="pathToUploaderFolder">Путь к папке, в которой находятся файлы для отправки.</param>
        /// <param name="pathToUploaderConfig">Путь к файлу настроек конфигурации</param>
        /// <param name="pathToLinkFile">Путь к файлу с мэппингом связей между объектами.</param>
        /// <param name="customObjectRequestIds">Идентификаторы запросов на отправку файлов.</param>
        /// <returns>Возвращает true, если отправка кастомных объектов прошла без сбоев, в противном случае возвращает false.</returns>
        private bool CustomObjectsProcess(IEnumerable<string> customObjects, SelsaRixWebService api, UploadDataStatus dataStatus, string pathToUploaderFolder, string pathToUploaderConfig, string pathToLinkFile, out List<string> customObjectRequestIds)
        {
            // Returns false early when there is nothing to send. Otherwise it queues a command per
            // custom object, waits, and retries once for items whose backup file remains. Success
            // means no Project backup file and no file in the custom objects folder is left.
            customObjectRequestIds = new List<string>();

            // With no custom-object files and no Project entries in the status, this returns
            // false, so this process alone does not count as success. With no files but existing
            // Project entries, the loop is skipped and the checks below still run.
            if (!customObjects.Any())
            {
                if (!dataStatus.data.Any(d => d.type == DataType.Project))
                {
                    return false;
                }
            }

            foreach (var pathToCustomObject in customObjects)
            {
                if (IsCancelled)
                {
                    return false;
                }

                // Skips paths CommandManager already reports a command for.
                if (!CommandManager.CommandExists(pathToCustomObject))
                {
                    // The status entry is matched by full path and the Project type.
                    var customObject = dataStatus.data.FirstOrDefault(d => d.name.Equals(pathToCustomObject) && d.type == DataType.Project);

                    var customObjectName = Path.GetFileNameWithoutExtension(pathToCustomObject);

                    // Attached files are looked up by base name; for example, "Custom
                    // objects\Door.json" uses the key "Door". With no entry, an empty array is
                    // passed.
                    var files = uploadFiles.ContainsKey(customObjectName) ? uploadFiles[customObjectName] : new UploadFile[0];

                    CommandManager.AddCommandCustomObject(api, configuration, customObject, files, pathToUploaderFolder, SendFiles);
                }
            }

            // Blocks until the queued commands finish, then collects the request ids
            // CommandManager reports as ready.
            CommandManager.WaitUntilCompleted();

            customObjectRequestIds.AddRange(CommandManager.GetReadyRequestIds());

            if (IsCancelled)
            {
                return false;
            }

            // Backup files, other than the config and link mapping, whose name equals the file
            // name of a Project status entry count as not yet sent. For example, the status entry
            // "...\Custom objects\Door.json" matches the backup "Door.json".
            var remainingUploaderFiles = new DirectoryInfo(pathToUploaderFolder).GetFiles().Where(file => !file.FullName.Equals(pathToUploaderConfig) && !file.FullName.Equals(pathToLinkFile)).Where(remainingFile => dataStatus.data.Any(item => item.type == DataType.Project && new FileInfo(item.name).Name.Equals(remainingFile.Name))).ToList();

            // Lazy query, evaluated on each Any call below, so it reflects which custom-object
            // source files exist at that moment.
            var existingCustomObjects = dataStatus.data.Where(d => d.type == DataType.Project && File.Exists(d.name));

            if (remainingUploaderFiles.Count > 0)
            {
                try
                {
                    InternalLogger.Log.Warn($"MetadataUploader. CustomObjectsProcess. Attempt to send files one more time.");

                    remainingUploaderFiles.ForEach(remainingUploaderFile =>
                    {
                        InternalLogger.Log.Warn($"MetadataUploader. CustomObjectsProcess. Remaining file: {remainingUploaderFile.Name}");

                        var customObjectName = Path.GetFileNameWithoutExtension(remainingUploaderFile.Name);

                        // A second command is queued only when no existing custom-object file has
                        // that base name, so items whose source file is still on disk are not
                        // queued again.
                        if (!existingCustomObjects.Any(existingCustomObject => Path.GetFileNameWithoutExtension(existingCustomObject.name).Equals(customObjectName)))
                        {
                            var newCustomObject = dataStatus.data.FirstOrDefault(d => Path.GetFileNameWithoutExtension(d.name).Equals(customObjectName) && d.type == DataType.Project);

                            var files = uploadFiles.ContainsKey(customObjectName) ? uploadFiles[customObjectName] : new UploadFile[0];

                            CommandManager.AddCommandCustomObject(api, configuration, newCustomObject, files, pathToUploaderFolder, SendFiles);
                        }
                    });

                    CommandManager.WaitUntilCompleted();

                    customObjectRequestIds.AddRange(CommandManager.GetReadyRequestIds());
                }
                catch (Exception ex)
                {
                    InternalLogger.Log.Error(ex, $"MetadataUploader. CustomObjectsProcess. {ex.Message}");
                }
            }

            // Recomputed after the retry. The result is false if any Project backup remains or any
            // file is left in the custom objects folder.
            remainingUploaderFiles = new DirectoryInfo(pathToUploaderFolder).GetFiles().Where(file => !file.FullName.Equals(pathToUploaderConfig) && !file.FullName.Equals(pathToLinkFile)).Where(remainingFile => dataStatus.data.Any(item => item.type == DataType.Project && new FileInfo(item.name).Name.Equals(remainingFile.Name))).ToList();

            var remainingUploaderCustomObjects = new FileInfo[0];

            var pathToDirectoryCustomObjects = Path.Combine(new DirectoryInfo(pathToUploaderFolder).Parent.FullName, pathCustomObjects);

            if (Directory.Exists(pathToDirectoryCustomObjects))
            {
                remainingUploaderCustomObjects = new DirectoryInfo(pathToDirectoryCustomObjects).GetFiles();
            }

            if (remainingUploaderFiles.Count > 0 || remainingUploaderCustomObjects.Length != 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Отправить метаданные проекта (каталоги и BOM)
        /// </summary>
        /// <param name="catalogs">Список путей к файлам с каталогами проекта.</param>
        /// <param name="boms">Список путей к файлам с BOM проекта.</param>
        /// <param name="api">Объект для работы с SelsaRix WebApi.</param>
        /// <param name="dataStatus">Объект статуса данных.</param>
        /// <param name="pathToUploaderFolder">Путь к папке с загруженными файлами.</param>
        /// <param name="pathToLinkFile">Путь к файлу с мэппингом связей между объектами.</param>
        /// <param name="metadataRequestIds">Идентификаторы запросов на отправку файлов.</param>
        /// <returns>Возвращает true, если отправка метаданных прошла без сбоев, в противном случае возвращает false.</returns>
        private bool MetadataProcess(IEnumerable<string> catalogs, IEnumerable<string> boms, SelsaRixWebService api, UploadDataStatus dataStatus, string pathToUploaderFolder, string pathToUploaderConfig, string pathToLinkFile, out List<string> metadataRequestIds)
        {
            // Returns false early when there is nothing to send. Otherwise it queues catalogs and
            // BOMs in parallel, waits, then queues links and views, and retries remaining catalogs
            // once. Success requires no catalog backup left, no BOM in Created state and both
            // source folders empty.
            metadataRequestIds = new List<string>();

            // With no catalog or BOM files and no matching status entries, the result is false.
            // With entries but no files, the loops do nothing and the later stages still run.
            if (!catalogs.Any() && !boms.Any())
            {
                if (!dataStatus.data.Any(item => item.type == DataType.Catalog || item.type == DataType.BOM))
                {
                    return false;
                }
            }

            try
            {
                // The key is chosen by URL: "apidev" first, then "apistage", else the production
                // key. The second argument is Base64 of a fixed prefix joined to the login.
                CommandManager.InitPusherService(
                    configuration.selsaRixUrl.Contains("apidev") ? pusherDevAppKey : (configuration.selsaRixUrl.Contains("apistage") ? pusherStageAppKey : pusherProdAppKey),
                    Convert.ToBase64String(Encoding.UTF8.GetBytes($"selsarix-{configuration.selsaRixLogin}")),
                    pusherEventName);

                // Catalog and BOM commands are queued from two parallel loops. A return on cancel
                // only ends its own loop; the other continues until it also sees the flag.
                Parallel.Invoke(
                    () => {
                        foreach (var pathToCatalog in catalogs)
                        {
                            if (IsCancelled)
                            {
                                return;
                            }

                            if (!CommandManager.CommandExists(pathToCatalog))
                            {
                                UploadDataInfo dataInfo;

                                // Status lookups are locked because both loops read
                                // dataStatus.data at the same time.
                                lock (internalLocker)
                                {
                                    dataInfo = dataStatus.data.FirstOrDefault(c => c.name.Equals(pathToCatalog) && c.type == DataType.Catalog);
                                }

                                var catalogName = Path.GetFileNameWithoutExtension(pathToCatalog);

                                // Same base-name lookup as for custom objects; a catalog without
                                // an entry gets an empty array.
                                var files = uploadFiles.ContainsKey(catalogName) ? uploadFiles[catalogName] : new UploadFile[0];

                                CommandManager.AddCommandCatalog(api, configuration, dataInfo, files, pathToUploaderFolder, SendFiles);
                            }
                        }
                    },
                    () => {
                        foreach (var pathToBom in boms)
                        {
                            if (IsCancelled)
                            {
                                return;
                            }

                            if (!CommandManager.CommandExists(pathToBom))
                            {
                                UploadDataInfo dataInfo;

                                lock (internalLocker)
                                {
                                    dataInfo = dataStatus.data.FirstOrDefault(b => b.name.Equals(pathToBom) && b.type == DataType.BOM);
                                }

                                // BOMs are queued without attached files or SendFiles, unlike
                                // catalogs.
                                CommandManager.AddCommandBom(api, configuration, dataInfo);
                            }
                        }
                    });

                // Waits for all catalog and BOM commands before the links and views stage. Request
                // ids are collected after this wait and after the catalog retry, not after links
                // and views.
                CommandManager.WaitUntilCompleted();

                metadataRequestIds.AddRange(CommandManager.GetReadyRequestIds());

                if (IsCancelled)
                {
                    return false;
                }

                // Links and views are queued in parallel from the same dataStatus. Links receive
                // uploaderLink as it stands, which may be null.
                Parallel.Invoke(
                    () => {
                        CommandManager.AddCommandLinks(api, this.uploaderLink, dataStatus);
                    },
                    () => {
                        CommandManager.AddCommandViews(api, configuration, dataStatus);
                    });

                CommandManager.WaitUntilCompleted();

                if (IsCancelled)
                {
                    return false;
                }

                // Catalog backups whose names match a Catalog status entry's file name are treated
                // as not yet sent, just as for custom objects.
                var remainingUploaderFiles = new DirectoryInfo(pathToUploaderFolder).GetFiles().Where(file => !file.FullName.Equals(pathToUploaderConfig) && !file.FullName.Equals(pathToLinkFile)).Where(remainingFile => dataStatus.data.Any(item => item.type == DataType.Catalog && new FileInfo(item.name).Name.Equals(remainingFile.Name))).ToList();

                var existingCatalogs = dataStatus.data.Where(d => d.type == DataType.Catalog && File.Exists(d.name));

                if (remainingUploaderFiles.Count > 0)
                {
                    try
                    {
                        InternalLogger.Log.Warn($"MetadataUploader. MetadataProcess. Attempt to send files one more time.");

                        remainingUploaderFiles.ForEach(remainingUploaderFile =>
                        {
                            InternalLogger.Log.Warn($"MetadataUploader. MetadataProcess. Remaining file: {remainingUploaderFile.Name}");

                            var catalogName = Path.GetFileNameWithoutExtension(remainingUploaderFile.Name);

                            // A catalog is queued again only when no existing catalog file has
                            // that base name.
                            if (!existingCatalogs.Any(existingCatalog => Path.GetFileNameWithoutExtension(existingCatalog.name).Equals(catalogName)))
                            {
                                var newCatalog = dataStatus.data.FirstOrDefault(d => Path.GetFileNameWithoutExtension(d.name).Equals(catalogName) && d.type == DataType.Catalog);

                                var files = uploadFiles.ContainsKey(catalogName) ? uploadFiles[catalogName] : new UploadFile[0];

                                CommandManager.AddCommandCatalog(api, configuration, newCatalog, files, pathToUploaderFolder, SendFiles);
                            }
                        });

                        CommandManager.WaitUntilCompleted();

                        metadataRequestIds.AddRange(CommandManager.GetReadyRequestIds());
                    }
                    catch (Exception ex)
                    {
                        InternalLogger.Log.Error(ex, $"MetadataUploader. MetadataProcess. {ex.Message}");
                    }
                }

                remainingUploaderFiles = new DirectoryInfo(pathToUploaderFolder).GetFiles().Where(file => !file.FullName.Equals(pathToUploaderConfig) && !file.FullName.Equals(pathToLinkFile)).Where(remainingFile => dataStatus.data.Any(item => item.type == DataType.Catalog && new FileInfo(item.name).Name.Equals(remainingFile.Name))).ToList();

                // BOMs still in the Created state count as unfinished.
                var remainingUploaderBoms = dataStatus.data.Where(package => package.type == DataType.BOM).Count(filteredPackage => filteredPackage.state == DataStatus.Created);

                var remainingBomFiles = new FileInfo[0];

                var pathToDirectoryBoms = Path.Combine(new DirectoryInfo(pathToUploaderFolder).Parent.FullName, pathBoms);

                if (Directory.Exists(pathToDirectoryBoms))
                {
                    remainingBomFiles = new DirectoryInfo(pathToDirectoryBoms).GetFiles();
                }

                var remainingCatalogFiles = new FileInfo[0];

                var pathToDirectoryCatalogs = Path.Combine(new DirectoryInfo(pathToUploaderFolder).Parent.FullName, pathCatalogs);

                if (Directory.Exists(pathToDirectoryCatalogs))
                {
                    remainingCatalogFiles = new DirectoryInfo(pathToDirectoryCatalogs).GetFiles();
                }

                // The result is false if any catalog backup remains, any BOM is still Created, or
                // any file is left in the BOM or catalog folders.
                if (remainingUploaderFiles.Count > 0 || remainingUploaderBoms > 0 || remainingBomFiles.Length != 0 || remainingCatalogFiles.Length != 0)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                InternalLogger.Log.Error(ex, $"MetadataUploader. MetadataProcess. {ex.Message}");

                return false;
            }
            finally
            {
                // Runs on every exit from the try block, including cancellation returns and
                // errors, so the service started above is disposed each time.
                CommandManager.DisposePusherService();
            }
        }

        /// <summary>
        /// Ожидаемое завершение внутреннего монитора
        /// </summary>
        /// <param name="pathToConfigurationFolder">Путь к папке, в которую выполнялась выгрузка</param>
        private async Task InternalMonitor(string pathToConfigurationFolder, string pathToLocker, List<string> requestIds)
        {
            // GetDirectories runs once, so the subfolder set is fixed, but each Sum lists their
            // files afresh.
            var folders = new DirectoryInfo(pathToConfigurationFolder).GetDirectories().Where(directory => fileFolders.Contains(directory.Name));

            // When no attachment files exist at the start, the loop is skipped entirely, even if
            // tracked requests are still active.
            var result = folders.Sum(folder => folder.GetFiles().Length) > 0;

            // Polls every 3 seconds. It keeps waiting while an attachment subfolder holds a file,
            // or while a tracked request has a file that is New, InProgress, Shared, or Uploaded
            // to storage other than GoogleDrive. Requests missing from ActiveFiles count as done.
            while (result)
            {
                if (IsCancelled)
                {
                    // Cancelling returns without notifying anyone, deleting the locker or removing
                    // the saved ids.
                    return;
                }

                await Task.Delay(3000);

                result = folders.Sum(folder => folder.GetFiles().Length) > 0 || requestIds.Any(requestId => {

                    if (!UploaderService.ActiveFiles.ContainsKey(requestId))
                    {
                        return false;
                    }

                    return UploaderService.ActiveFiles[requestId].Any(activeFile =>
                        activeFile.Status == EUploadStatus.New || activeFile.Status == EUploadStatus.InProgress ||
                        ((activeFile.Storage != EStorageType.GoogleDrive && activeFile.Status == EUploadStatus.Uploaded) ||
                          activeFile.Status == EUploadStatus.Shared));
                });
            }

            // Snapshot of the tracked requests. Each file is reported through OnFileProcessed,
            // then its request is removed from the shared ActiveFiles map.
            var activeFiles = UploaderService.ActiveFiles.Where(requestPackage => requestIds.Contains(requestPackage.Key)).ToDictionary(item => item.Key, item => item.Value);

            if (activeFiles.Count > 0)
            {
                foreach (var package in activeFiles)
                {
                    package.Value.ForEach(activeFile => OnFileProcessed?.Invoke(activeFile));

                    UploaderService.ActiveFiles.TryRemove(package.Key, out _);
                }
            }

            // With no locker present, the id file and mapping data are left in place.
            if (File.Exists(pathToLocker))
            {
                // Pauses 2 seconds before removing the locker that marks the session.
                await Task.Delay(2000);

                File.Delete(pathToLocker);

                var pathToMetadataUploaderBackup = Path.Combine(PathToMetadataUploaderBackup, Utils.Base64Encode(pathToConfigurationFolder) + ".txt");

                if (File.Exists(pathToMetadataUploaderBackup))
                {
                    File.Delete(pathToMetadataUploaderBackup);
                }

                // Mapping JSON files are removed only when the locker path contains
                // WorkspaceService.
                if (pathToLocker.Contains(workspaceManagerHandle))
                {
                    DisposeMappingData();
                }

            }
        }

        /// <summary>
        /// Deletes each file with the exact extension ".json" directly in the common application
        /// folder, except the data-status file. Subfolders such as MetadataUploaderBackup are not
        /// touched, and ".JSON" does not match.
        /// </summary>
        private void DisposeMappingData()
        {
            new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"SelsaRix")).
                GetFiles().Where(file => file.Extension == ".json" && file.FullName != PathToDataStatus).ToList().
                ForEach(remainingFile => File.Delete(remainingFile.FullName));
        }

        /// <summary>
        /// Appends a New entry for each BOM, catalog and custom-object path, plus a View entry per
        /// catalog when viewsGeneration is on, then saves. For example, "...\Catalogs\Doors.json"
        /// with views on gives a Catalog entry with the full path and a View entry "Doors Takeoff".
        /// dataStatus must already hold a data list.
        /// </summary>
        private void InitializeDataStatus(IEnumerable<string> boms, IEnumerable<string> catalogs, IEnumerable<string> customObjects)
        {
            foreach (var bom in boms)
            {
                dataStatus.data.Add(new UploadDataInfo
                {
                    name = bom,
                    type = DataType.BOM,
                    state = DataStatus.New,
                    dateAdded = DateTime.Now.Ticks
                });
            }

            foreach (var catalog in catalogs)
            {
                dataStatus.data.Add(new UploadDataInfo
                {
                    name = catalog,
                    type = DataType.Catalog,
                    state = DataStatus.New,
                    dateAdded = DateTime.Now.Ticks
                });
            }

            if (configuration.viewsGeneration)
            {
                foreach (var catalog in catalogs)
                {
                    dataStatus.data.Add(new UploadDataInfo
                    {
                        name = Path.GetFileNameWithoutExtension(catalog) + " Takeoff",
                        type = DataType.View,
                        state = DataStatus.New,
                        dateAdded = DateTime.Now.Ticks
                    });
                }
            }

            foreach (var customObject in customObjects)
            {
                dataStatus.data.Add(new UploadDataInfo
                {
                    name = customObject,
                    type = DataType.Project,
                    state = DataStatus.New,
                    dateAdded = DateTime.Now.Ticks
                });
            }

            SaveDataStatus();
        }

        /// <summary>
        /// FileMode.Truncate requires the file to exist, and SendData creates it at the start of a
        /// fresh session. ReadWrite sharing lets other handles keep the file open while it is
        /// written.
        /// </summary>
        private void SaveDataStatus()
        {
            var jsonContent = JSONSerializaer.Serialize(dataStatus);

            using (var fileStream = new FileStream(PathToDataStatus, FileMode.Truncate, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                using (var streamWriter = new StreamWriter(fileStream))
                {
                    streamWriter.Write(jsonContent);
                }
            }
        }
        #endregion
    }
}
