/*
 * Receives upload requests over the service contract, validates them, stores each file as a
 * database row and hands the rows to ServiceWorker's queue, while metadata uploads go through
 * MetadataUploader. The static constructor wires the worker events, restores unfinished rows from
 * the database and starts processing, so Init must run before any request is served. ActiveFiles
 * is a shared per-request cache of files still New or InProgress: it is filled when files are
 * queued and emptied as the worker reports single files or whole queues done. Processed rows are
 * first only flagged, and CleanUpDB later deletes every request whose files are all flagged.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using SelsaRix.InternalLogger;
using SelsaRix.GarmeTia;
using SelsaRix.UploaderWcfServiceLibrary.Db;

namespace SelsaRix.UploaderWcfServiceLibrary
{
    /// <summary>
    /// Upload files to SelsaRix service
    /// </summary>
    public class UploaderService : IUploaderService
    {
        //--------------------------------------------------------------------------------
        #region Service Fields
        /// <summary>
        /// Collection of files per request ID
        /// </summary>
        public static ConcurrentDictionary<string, List<Db.UploadFile>> ActiveFiles = new ConcurrentDictionary<string, List<Db.UploadFile>>();

        /// <summary>
        /// Read once by the static constructor and returned unchanged by every GetUploads call.
        /// </summary>
        private static readonly string _version;


        #endregion

        #region Static Methods

        //--------------------------------------------------------------------------------
        static UploaderService()
        {

            _version = Utils.GetExtractorVersion();

            //initialize worker
            ServiceWorker.OnFileProcessed += UpdateDbFileState;
            // Subscribed after UpdateDbFileState, so with a standard event the new status is saved
            // before the file may be deleted from disk.
            ServiceWorker.OnFileProcessed += RemoveFile;
            // Fires once a request's queue is done; the handler flags those rows processed and
            // drops them from ActiveFiles.
            ServiceWorker.OnQueueProcessed += RemoveFilesFromDb;

            // Runs before StartUploadingProcess so rows left New or InProgress by an earlier run
            // are already queued and cached when the worker begins.
            RestoreWorkerState();

            //start processing
            ServiceWorker.StartUploadingProcess();

            //restore threads for metadata uploading
            MetadataUploader mu = new MetadataUploader();
            mu.OnFileProcessed += RemoveFile;
            // The static constructor has no instance, so a throwaway UploaderService supplies its
            // instance method UploadFiles as the handler.
            mu.SendFiles += new UploaderService().UploadFiles;
            // Resumes any metadata upload session that MetadataUploader kept, routing its file
            // batches back through UploadFiles.
            mu.RestoreSession();
        }

        //--------------------------------------------------------------------------------
        /// <summary>
        /// Dummy static method. Is used to call static constructor. In fact call static constructor to do all static initialization.
        /// </summary>
        public static void Init()
        { }

        #endregion


        #region Internal Methods

        /// <summary>
        /// Activate or deactivate uploader
        /// </summary>
        /// <param name="state"></param>
        public void SetActiveState(bool state)
        {
            // Activation purges finished requests, then repeats the static constructor's start-up
            // without reloading rows from the database; deactivation only sets the cancel flag and
            // stops the worker, leaving rows and ActiveFiles as they are.
            if (state)
            {

                CleanUpDB();

                // The flag is static, so clearing it here affects every MetadataUploader,
                // including the one restored below.
                MetadataUploader.IsCancelled = false;
                ServiceWorker.StartUploadingProcess();

                //restore threads for metadata uploading
                MetadataUploader mu = new MetadataUploader();
                mu.OnFileProcessed += RemoveFile;
                mu.SendFiles += UploadFiles;
                mu.RestoreSession();
            }
            else
            {
                MetadataUploader.IsCancelled = true;
                ServiceWorker.StopUploadingProcess();
            }
        }

        /// <summary>
        /// Send data to SelsaRix
        /// </summary>
        /// <param name="configuration">Export configuration</param>
        /// <param name="uploadFiles"></param>
        /// <param name="linkMapping">Non-standard linked metadata mapping</param>
        public void SendData(UploadConfiguration configuration, Dictionary<string, UploadFile[]> uploadFiles, Dictionary<string, List<string>> linkMapping)
        {
            // Each call builds its own MetadataUploader; its file batches come back through
            // UploadFiles and its finished files go to RemoveFile.
            MetadataUploader mu = new MetadataUploader(configuration, uploadFiles, linkMapping);
            mu.OnFileProcessed += RemoveFile;
            mu.SendFiles += UploadFiles;
            mu.SendData();
        }

        /// <summary>
        /// Helper method designed for FileUploadFromObjectDataSource setting. Upload the list of files received from another data source or UI framework
        /// </summary>
        /// <param name="data">Upload file request</param>
        public bool UploadFiles(UploadFilesRequest data)
        {
            Log.Info($"UploaderService.UploadFiles: New {data.projectName} request arrived.");
            // The configuration is serialized and passed through Utils.RemovePassword before it is
            // logged.
            Log.Info($"UploaderService.UploadFiles: configuration. {Utils.RemovePassword(Utils.ToJSON(data.configuration))}");
            Log.Info($"UploaderService.UploadFiles: requestId. {data.requestId}");
            Log.Info($"UploaderService.UploadFiles: bomDocumentId. {data.bomDocumentId}");
            Log.Info($"UploaderService.UploadFiles: bomDocumentType. {data.bomDocumentType}");
            Log.Info($"UploaderService.UploadFiles: projectName. {data.projectName}");            
            Log.Info($"UploaderService.UploadFiles: storageType. {data.storageType}");            
            Log.Info($"UploaderService.UploadFiles: files. {Utils.ToJSON(data.files)}");
            // Logs the Windows account the background service runs under, or an empty value when
            // the WMI lookup fails.
            Log.Info($"UploaderService.UploadFiles. log on as {GetSelsaRixUploaderServiceName()}");

            // An invalid request returns false without touching the database or the queue.
            if (!CheckUploadFilesRequest(data))
            {
                return false;
            }

            // True only when the files were saved to the database and the queueing step threw no
            // exception.
            bool result = ProcessUploadFilesRequest(data);
            
            Log.Info($"UploaderService.UploadFiles: {data.projectName} request processed with result {result}");
            return result;

        }

        /// <summary>
        /// Remove all uploaded data
        /// </summary>
        public void ClearUploadsData()
        {
            // Deletes only requests whose files are all processed; rows of requests still running
            // are kept.
            CleanUpDB();
        }

        /// <summary>
        /// Return current status of uploader service
        /// </summary>
        /// <returns></returns>
        public GetUploadsState GetUploads()
        {
            var result = new GetUploadsState();
            try
            {
                result.serviceVersion = _version;
                result.activeStatus = ServiceWorker.IsActive;
                // Without a status file the string fields become empty and data becomes an empty
                // list, so callers get no nulls for them.
                if( File.Exists( MetadataUploader.PathToDataStatus ) )
                {
                    string datastateText = string.Empty;
                    // FileShare.ReadWrite lets the file be opened while another handle holds it
                    // open for reading or writing.
                    using (FileStream fs = new FileStream(MetadataUploader.PathToDataStatus, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
                    using (StreamReader reader = new StreamReader(fs))
                    {
                        datastateText = reader.ReadToEnd();
                    }
                    // A null result from the deserializer falls back to the same empty defaults as
                    // a missing file.
                    UploadDataStatus dataState = JSONSerializaer.Deserialize<UploadDataStatus>(datastateText);
                    result.selsaRixUrl = dataState?.selsaRixUrl ?? string.Empty;
                    result.bomType = dataState?.bomType ?? string.Empty;
                    result.data = dataState?.data ?? new List<UploadDataInfo>();
                }
                else
                {
                    result.selsaRixUrl = string.Empty;
                    result.bomType = string.Empty;
                    result.data = new List<UploadDataInfo>();
                }

                result.warnMessageCount = Log.WarnMessageCount;
                result.errorMessageCount = Log.ErrorMessageCount;
                result.fatalMessageCount = Log.FatalMessageCount;

                // Lists every row still in the database, processed or not, because only CleanUpDB
                // deletes rows.
                foreach (Db.UploadFile file in DBManager.GetUploadFiles())
                {
                    result.files.Add(new UploadFileInfo
                    {
                        storage = file.Storage,
                        name = file.FilePath,
                        status = file.Status,
                        dateAdded = file.DateAdded
                    });
                }
            }
            catch
            {
            }
            // Any exception in the try block is swallowed, so the caller gets whatever fields were
            // filled before it.
            return result;
        }

        //--------------------------------------------------------------------------------
        #endregion

        #region Internal Methods

        /// <summary>
        /// Add file to internal cache
        /// </summary>
        /// <param name="file"></param>
        public static void AddDbFileToCache(Db.UploadFile file)
        {
            // Groups the file under its RequestId and creates the list when the first file of a
            // request arrives.
            if (ActiveFiles.ContainsKey(file.RequestId))
            {
                ActiveFiles[file.RequestId].Add(file);
            } 
            else
            {
                ActiveFiles.TryAdd(file.RequestId, new List<Db.UploadFile>() { file });
            }
        }

        //--------------------------------------------------------------------------------
        /// <summary>
        /// Restore state of file uploader service
        /// </summary>
        private static void RestoreWorkerState()
        {
            try
            {
                var filesFromDb = DBManager.GetUploadFiles();
                // The whole set goes to the worker, including rows in other states. Only New and
                // InProgress rows are cached, and only when the worker accepts the set.
                if (ServiceWorker.AddFilesToQueue(filesFromDb))
                {                    
                    foreach (Db.UploadFile file in filesFromDb)
                    {
                        if(file.Status == EUploadStatus.New || file.Status == EUploadStatus.InProgress)
                        {
                            AddDbFileToCache(file);
                        }
                    }
                }
                // The count covers every row read, whether or not the worker accepted them.
                Log.Debug("UploaderService.RestoreState: Restored {0} files", filesFromDb.Count);
            }
            catch (Exception ex)
            {
                // A database failure is only logged, and the static constructor still goes on to
                // start the worker.
                Log.Error(ex, "UploaderService.RestoreState: Error reading database");
            }
        }

        //--------------------------------------------------------------------------------
        /// <summary>
        /// Update state of file in Db and in collection "ActiveFiles"
        /// </summary>
        /// <param name="file"></param>
        private static void UpdateDbFileState(Db.UploadFile file)
        {
            Log.Info($"UploaderService.UpdateDbFileState(). Updating state in database. storage:'{file.Storage}'. state:'{file.Status}'. path:'{file.FilePath}'");
            try
            {
                // Nothing on the file is set here; the handler commits DBManager's pending
                // changes, which must already hold the file's new status.
                DBManager.SaveChanges();
            }
            catch (Exception ex)
            {
                Log.Error(ex, "UploaderService.UpdateDbFileState(). Error updating database. storage:'{0}'. state:'{1}'. path:'{2}'", file.Storage, file.Status, file.FilePath);
            }
        }

        //--------------------------------------------------------------------------------
        /// <summary>
        /// Remove file from cache and delete from disk (after processing is done)
        /// </summary>
        /// <param name="file"></param>
        private static void RemoveFile(Db.UploadFile file)
        {
            // Files not marked for deletion stay on disk and, in this method, also stay in
            // ActiveFiles.
            if (file.FileDelete)
            {
                Log.Info($"UploaderService.RemoveFile(). Remove file from disk. storage:'{file.Storage}'. state:'{file.Status}'. path:'{file.FilePath}'");
                try
                {
                    // Only Metadata-storage files leave ActiveFiles here; other storage types are
                    // dropped when their whole queue completes in RemoveFilesFromDb.
                    if(file.Storage == UploaderStorage.EStorageType.Metadata)
                    {
                        if(ActiveFiles.ContainsKey(file.RequestId))
                        {
                            ActiveFiles[file.RequestId].Remove(file);
                        }
                    }

                    File.Delete(file.FilePath);
                }
                catch (UnauthorizedAccessException ex)
                {
                    // Access can be denied because the file is read-only. In that case the flag is
                    // cleared and the delete is tried once more; any other cause is only logged.
                    FileAttributes attributes = File.GetAttributes(file.FilePath);
                    if (((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly))
                    {
                        // Clears only the ReadOnly bit, so ReadOnly|Archive becomes Archive and
                        // the other attributes are kept.
                        attributes &= ~FileAttributes.ReadOnly;

                        try
                        {
                            File.SetAttributes(file.FilePath, attributes);
                            File.Delete(file.FilePath);
                        }
                        catch (Exception exception)
                        {
                            Log.Error(exception, "UploaderService.RemoveFile(). Error deleting file. storage:'{0}'. state:'{1}'. path:'{2}'", 
                                        file.Storage, file.Status, file.FilePath);
                        }
                    }
                    else
                    {
                        Log.Error(ex, "UploaderService.RemoveFile(). Error deleting file. storage:'{0}'. state:'{1}'. path:'{2}'", 
                                        file.Storage, file.Status, file.FilePath);
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "UploaderService.RemoveFile(). Error deleting file. storage:'{0}'. state:'{1}'. path:'{2}'", 
                                    file.Storage, file.Status, file.FilePath);
                }
            }
        }

        //--------------------------------------------------------------------------------
        /// <summary>
        /// Clean up database 
        /// </summary>   
        private static void CleanUpDB()
        {
            try
            {

                Log.Info($"UploaderService.CleanUpDB(). The process is started");

                // Example: request A has two processed rows, and request B has one processed and
                // one unprocessed row. unFinished is {B}, so finished holds A's two rows and B is
                // kept whole.
                var allFiles = DBManager.GetUploadFiles();
                
                // unFinished is a lazy query, so it is evaluated again for each Contains call
                // below.
                IEnumerable<string> unFinished = allFiles.Where(f => !f.IsProcessed).Select(f => f.RequestId).Distinct();
                Db.UploadFile[] finished = allFiles.Where(f => !unFinished.Contains(f.RequestId)).ToArray();
                // With nothing to delete it returns before SaveChanges, and the finally block
                // still logs completion.
                if(finished.Length == 0)
                {
                    return;
                }

                DBManager.RemoveUploadFiles(finished);                
                DBManager.SaveChanges();
            }
            catch (Exception ex)
            {
                Log.Error(ex, "UploaderService.CleanUpDB(). Error Clean up database.''");
            }
            finally
            {
                Log.Info($"UploaderService.CleanUpDB(). The process is completed");
            }
        }

        /// <summary>
        /// Clean up the databese. Remove files which were processed
        /// </summary>
        /// <param name="fileList">List of files which were processed</param>
        private static void RemoveFilesFromDb(string requestId, IEnumerable<Db.UploadFile> fileList)
        {

            // Rows are only flagged IsProcessed, not deleted; CleanUpDB removes them later, once
            // every row of their request is flagged.
            foreach (var file in fileList)
            {
                file.IsProcessed = true;
                if (ActiveFiles.ContainsKey(file.RequestId))
                {
                    ActiveFiles[file.RequestId].Remove(file);
                }
            }

            // Iterates over a copy so that entries can be removed from ActiveFiles during the
            // loop. A request leaves the cache only when its list is empty.
            foreach(var activeProject in new Dictionary<string, List<Db.UploadFile>>(ActiveFiles))
            {
                if (activeProject.Value.Count == 0)
                {
                    List<Db.UploadFile> foo;
                    ActiveFiles.TryRemove(activeProject.Key, out foo);
                }
            }

            // requestId is used only in these log messages; the rows to flag come from fileList.
            Log.Debug($"UploaderService.RemoveFilesFromDb(). Clean up database for requestId:'{requestId}'");
            try
            {
                // Persists the IsProcessed flags; a failure is only logged.
                DBManager.SaveChanges();
            }
            catch (Exception ex)
            {
                Log.Error(ex, $"UploaderService.RemoveFilesFromDb(). Error Clean up database for requestId:'{requestId}'");
            }
        }

        #endregion

        #region Helpers Methods

        //--------------------------------------------------------------------------------
        /// <summary>
        /// Add files to database
        /// </summary>
        /// <param name="request">Request initiated by Add-In </param>
        private static List<Db.UploadFile> AddFilesToDb(UploadFilesRequest request)
        {
            List<Db.UploadFile> files = new List<Db.UploadFile>(request.files.Count);
            foreach (var file in request.files)
            {
                Db.UploadFile uploadFile = new Db.UploadFile();
                uploadFile.SourceId = file.sourceId;
                uploadFile.ParentId = file.parentId;
                // Each row carries its own copy of the login, password, URL and storage settings,
                // so every row holds all the settings needed to reach SelsaRix.
                uploadFile.Configuration = new Db.UploadConfiguration
                {
                    SelsaRixLogin = request.configuration.selsaRixLogin,
                    SelsaRixPassword = request.configuration.selsaRixPassword,
                    SelsaRixUrl = request.configuration.selsaRixUrl,
                    StorageToken = request.configuration.storageSettings
                };
                uploadFile.RequestId = request.requestId;
                uploadFile.BomDocumentId = request.bomDocumentId;
                uploadFile.BomDocumentType = request.bomDocumentType;
                uploadFile.ProjectName = request.projectName;
                uploadFile.FilePath = file.filePath;
                uploadFile.FileType = file.fileType;           
                uploadFile.Status = EUploadStatus.New;
                // Local time, which GetUploads reports back to callers as dateAdded.
                uploadFile.DateAdded = DateTime.Now;
                uploadFile.FileDelete = file.delete;
                // Thumbnails always go to Metadata storage, whatever storageType the request asks
                // for. The comparison is ordinal and case-sensitive, so "thumbnail" does not
                // match.
                if(string.Equals("Thumbnail", uploadFile.FileType))
                {
                    uploadFile.Storage = UploaderStorage.EStorageType.Metadata;
                }
                else
                {
                    uploadFile.Storage = request.storageType;
                }

                Log.Debug("UploaderService.AddFilesToDb() Add source id '{0}' for file '{1}'", file.sourceId, file.filePath);
                
                files.Add(uploadFile);
            }

            // All rows of the request are added and committed in one SaveChanges. If this throws,
            // ProcessUploadFilesRequest returns false before anything is queued.
            DBManager.AddUploadFiles(files);
            DBManager.SaveChanges();
            return files;
        }

        //--------------------------------------------------------------------------------
        /// <summary>
        /// Adds the given list of files to queue
        /// </summary>
        /// <param name="fileList">List of files</param>
        /// <param name="doCleanUpDb"> Run cleanup of database?</param>
        private static void AddFilesToQueue(List<Db.UploadFile> fileList, bool doCleanUpDb)
        {
            // Empty input returns early, so CleanUpDB does not run for it either.
            if (fileList == null || fileList.Count == 0)
            {
                return;
            }

            // Rows coming from AddFilesToDb are all New, so every file the worker accepts enters
            // ActiveFiles.
            if (ServiceWorker.AddFilesToQueue(fileList))
            {
                fileList.ForEach(file =>
                {
                    if(file.Status == EUploadStatus.New || file.Status == EUploadStatus.InProgress)
                    {
                        AddDbFileToCache(file);
                    }
                    
                });
            }       
            
            // Cleanup runs whether or not the worker accepted the files.
            if (doCleanUpDb)
            {
                CleanUpDB();
            }
        }

        //--------------------------------------------------------------------------------
        /// <summary>
        /// Process client request
        /// </summary>
        /// <param name="request"></param>
        private static bool ProcessUploadFilesRequest(UploadFilesRequest request)
        {
            List<Db.UploadFile> files;
            try
            {
                // First stage: if saving the rows fails, nothing is queued and the method returns
                // false.
                files = AddFilesToDb(request);
            }
            catch (Exception e)
            {
                Log.Error(e, "UploaderService.ProcessUploadFilesRequest: Error saving files to database");
                return false;
            }

            try
            {
                // Requests whose bomDocumentType is CustomObjectDocument skip CleanUpDB; all other
                // requests purge finished requests after queueing.
                AddFilesToQueue(files, request.bomDocumentType != "CustomObjectDocument");
            }
            catch (Exception e)
            {
                Log.Error(e, "UploaderService.ProcessUploadFilesRequest: Error adding files to working Queue");
                // The rows are already saved at this point, so after a queueing failure they stay
                // in the database, where RestoreWorkerState reads them on the next start-up.
                return false;
            }

            return true;
        }

        //--------------------------------------------------------------------------------
        /// <summary>
        /// Check does request contain sufficient data
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        private bool CheckUploadFilesRequest(UploadFilesRequest request)
        {
            // Checks run in order and stop at the first failure with a warning: files present,
            // bomDocumentId set, SelsaRix URL and login set, then each file's path and source id.
            if (request == null || request.files == null || request.files.Count == 0)
            {
                Log.Warn("UploaderService.CheckUploadFilesRequest: Empty data");
                return false;
            }

            if (string.IsNullOrEmpty(request.bomDocumentId))
            {
                Log.Warn("UploaderService.CheckUploadFilesRequest: Empty BomDocumentId");
                return false;
            }

            // Only the URL and login are required; an empty password passes.
            if (string.IsNullOrEmpty(request.configuration.selsaRixUrl) || string.IsNullOrEmpty(request.configuration.selsaRixLogin))
            {
                Log.Warn("UploaderService.CheckUploadFilesRequest: Empty SelsaRix settings");
                return false;
            }

            foreach (var file in request.files)
            {
                if (string.IsNullOrEmpty(file.filePath))
                {
                    Log.Warn("UploaderService.CheckUploadFilesRequest: Empty file path");
                    return false;
                }

                if (string.IsNullOrEmpty(file.sourceId))
                {
                    Log.Warn("UploaderService.CheckUploadFilesRequest: Empty file source id");
                    return false;
                }
            }

            Log.Info("UploaderService.CheckUploadFilesRequest: Request is ok");
            return true;
        }

        public static string GetSelsaRixUploaderServiceName()
        {
            try
            {
                // Queries WMI for the Windows service named SelsaRixBackgroundUploader; its
                // StartName property is the account the service is set to run as.
                var wmiObject = new ManagementObject("Win32_Service.Name='SelsaRixBackgroundUploader'");
                var runningUser = wmiObject["startname"];
                return runningUser?.ToString();
            }
            catch (Exception ex)
            {
                // Any WMI failure is logged and the method returns null.
                Log.Error($"Extractor.GetSelsaRixUploaderServiceName(). Failed to get name of uploader service with message {ex.Message}.");
            }
            return null;
        }

        #endregion
    }
}
