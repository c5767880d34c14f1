/*
 * Queues upload records bound for one storage and drains them on a worker task: each file is
 * uploaded and then shared through IStorage, and every status change is reported through
 * OnStateChanged. A file is peeked, handled and passed to MarkAsProcessed, and only then dequeued,
 * so it still counts in Size while in work. Files are grouped by RequestId. When the last queued
 * file of a request is handled, storage references are set for the group, statuses are pushed
 * forward and OnRequestProcessed reports the group. _queue and _processedFiles are locked because
 * AddFile and AddRange can run while the worker task drains the queue.
 */
using SelsaRix.InternalLogger;
using SelsaRix.UploaderStorage;
using SelsaRix.UploaderWcfServiceLibrary.Db;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace SelsaRix.UploaderWcfServiceLibrary
{
    /// <summary>
    /// Context hold a queue of files to upload to the one destination storage.
    /// Single context is using by single thread to upload the one session files.
    /// </summary>
    class UploadContext : IDisposable
    {
        #region Fields

        private string _id;

        /// <summary>
        /// Holds files already handled whose request still has files queued; a request's entries
        /// are removed once its last file is handled.
        /// </summary>
        private List<Db.UploadFile> _processedFiles;
        private Queue<Db.UploadFile> _queue;

        private IStorage _storage;

        #endregion Fields

        #region Public Events

        public event Action<Db.UploadFile, EUploadStatus> OnStateChanged;

        public event Action<Db.UploadFile> OnFileProcessed;

        /// <summary>
        /// Receives the request id and the handled files of that request, once per request, after
        /// references and statuses are settled.
        /// </summary>
        public event Action<string, List<Db.UploadFile>> OnRequestProcessed;

        #endregion Public Events

        #region Public Properties

        public string Id
        {
            get { return _id; }
        }

        public bool IsActive { get; private set; }

        public EStorageType StorageType
        {
            get { return _storage.Type; }
        }

        /// <summary>
        /// Includes the file being worked on, since the worker dequeues it only after
        /// MarkAsProcessed.
        /// </summary>
        public int Size
        {
            get
            {
                lock (_queue)
                {
                    return _queue.Count;
                }
            }
        }

        #endregion Public Properties

        #region Constructors

        public UploadContext(IStorage storage, string id)
        {
            _queue = new Queue<Db.UploadFile>();
            _processedFiles = new List<Db.UploadFile>();
            _storage = storage;
            _id = id;

            Log.Debug("UploadContext. ctr(). storage:'{0}'. id:'{1}'", _storage, _id);
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Disposes the storage and drops queued files without changing their status or raising
        /// events.
        /// </summary>
        public void Dispose()
        {
            Log.Debug($"UploadContext.Dispose(). Starts. id:'{_id}'. count:'{_queue.Count}'");

            _storage.Dispose();
            _queue.Clear();
        }

        public override string ToString()
        {
            return $"{StorageType}:{Id}";
        }

        /// <summary>
        /// Add uploaded file into the queue.
        /// </summary>
        /// <param name="file"></param>
        /// <returns>Context size.</returns>
        public int AddFile(Db.UploadFile file)
        {
            // Returns the count including the new file; with two already queued it returns 3.
            lock (_queue)
            {
                _queue.Enqueue(file);
                Log.Info("UploadContext.AddFile(). new File added. id:'{0}'. path:'{1}'", _id, file.FilePath);
                return _queue.Count;
            }
        }

        public int AddRange(IEnumerable<Db.UploadFile> files)
        {
            // The whole batch is enqueued under one lock, so the worker cannot peek between its
            // items.
            lock (_queue)
            {
                foreach (var file in files)
                {
                    _queue.Enqueue(file);
                    Log.Info("UploadContext.AddFile(). new File added. id:'{0}'. path:'{1}'", _id, file.FilePath);
                }
                return _queue.Count;
            }
        }

        /// <summary>
        /// Besides setting and reporting the file's status, copies the status, StorageId and
        /// StorageLink to other queued records that have a different Id but the same FilePath and
        /// ProjectName. Example: A and B share a path and project. When A becomes Uploaded, B gets
        /// A's StorageId and Uploaded too, so B's status is no longer 0 and the worker will not
        /// upload it again. Duplicates already in the target state are skipped and not reported.
        /// </summary>
        private void ChangeState(Db.UploadFile file, EUploadStatus state)
        {
            Log.Debug("UploadContext.ChangeState(). id:'{0}'. filePath:'{1}'. state:'{2}'", _id, file.FilePath, state);

            file.Status = state;

            // notify subscribers
            OnStateChanged?.Invoke(file, state);

            // update status of other object with identical filepath and project name
            foreach (Db.UploadFile dup in _queue.Where(f => f.Id != file.Id && string.Equals(f.FilePath, file.FilePath) && string.Equals(f.ProjectName, file.ProjectName)))
            {
                if (dup.Status == state)
                    continue;
                dup.StorageId = file.StorageId;
                dup.StorageLink = file.StorageLink;
                dup.Status = state;
                OnStateChanged?.Invoke(dup, state);
            }
        }

        private void MarkAsProcessed(Db.UploadFile file)
        {
            lock(_processedFiles)
            {
                _processedFiles.Add(file);
            }
            // notify subscribers
            OnFileProcessed?.Invoke(file);

            var reqId = file.RequestId;

            // are all files in the queue processed?
            bool processLastRequestFile = false;
            lock (_queue)
            {
                // The current file is still queued, so it is excluded by Id; if no other queued
                // file has the same RequestId, this file ends its request. Example: with files 1
                // and 2 of request R queued, handling file 1 returns early and handling file 2
                // goes on.
                processLastRequestFile = !_queue.Where(f => f.Id != file.Id).Any(f => string.Equals(reqId, f.RequestId));
            }
            if (!processLastRequestFile)
                return;

            // get all processed files
            var files = _processedFiles.Where(f => string.Equals(reqId, f.RequestId)).ToList();

            // get all storage references
            var refs = files.Select(f => new IStorageFileAdapter(f)).ToList();

            // if all files are processed, try to set references
            try
            {
                // The callback marks each reference the storage reports as Shared, using AsDbFile
                // to reach the record.
                _storage.SetReferences(refs, (reference) =>
                {
                    var refAdapter = reference as IStorageFileAdapter;
                    ChangeState(refAdapter.AsDbFile(), EUploadStatus.Shared);
                });
            }
            catch(Exception ex)
            {
                // On failure, files with a StorageId but no link become RefError, and refs is
                // emptied so the loop below leaves this request's statuses as they are.
                foreach (IStorageFileAdapter reference in refs)
                {
                    if (!string.IsNullOrEmpty(reference.StorageId) && string.IsNullOrEmpty(reference.StorageLink))
                    {
                        var f = reference.AsDbFile();
                        ChangeState(f, EUploadStatus.RefError);
                    }
                }
                refs = new List<IStorageFileAdapter>(0); //forse the state of all processed files
                Log.Warn(ex,"Storage references cannot be updated due to internal error.");
            }

            //forse the state of all processed files
            foreach (IStorageFileAdapter reference in refs)
            {
                var f = reference.AsDbFile();
                // Compares by the numeric order of EUploadStatus values. A file with a StorageId
                // below Uploaded is lifted to Uploaded. A file with a link is set to Shared even
                // if already Shared, which reports it again.
                if (!String.IsNullOrEmpty(f.StorageId) && (int)f.Status < (int)EUploadStatus.Uploaded)
                {
                    ChangeState(f, EUploadStatus.Uploaded);
                }
                if (!String.IsNullOrEmpty(f.StorageLink) && (int)f.Status <= (int)EUploadStatus.Shared)
                {
                    ChangeState(f, EUploadStatus.Shared);
                }
            }

            //clean processed vault, leave only other request
            lock (_processedFiles)
            {
                // Removes only this request's files, so handled files of other requests wait for
                // their own last file.
                foreach (var f in files)
                {
                    _processedFiles.Remove(f);
                }
            }

            // notify about processed request via api
            OnRequestProcessed?.Invoke(reqId, files);
        }

        /// <summary>
        /// Start processing in parallel thread.
        /// </summary>
        /// <param name="cancellationToken"></param>
        public async void StartProcessing(CancellationToken cancellationToken)
        {
            try
            {
                // Nothing starts for an empty queue, and IsActive is left false. Otherwise
                // IsActive is true from here until the worker task ends, when finally resets it.
                if (Size == 0)
                    return;
                IsActive = true;
                // The loop runs on a separate task so the caller is not blocked; awaiting it keeps
                // IsActive set for the whole run.
                await Task.Factory.StartNew(() =>
                {
                    StartProcessingInternal(cancellationToken);
                },
                cancellationToken);
            }
            finally
            {
                IsActive = false;
            }
        }

        private void StartProcessingInternal(CancellationToken cancellationToken)
        {
            Log.Info($"UploadContext.StartProcessing(). Starts. id:'{_id}'. count:'{_queue.Count}'");

            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }
            do
            {
                // Cancellation is checked only between files, so an upload in progress finishes
                // and the remaining files stay in the queue.
                if (cancellationToken.IsCancellationRequested)
                {
                    break;
                }
                Db.UploadFile file;
                lock (_queue)
                {
                    if (_queue.Count == 0)
                    {
                        break;
                    }
                    // Peek rather than Dequeue keeps the file in the queue while it is handled,
                    // which the last-of-request check in MarkAsProcessed relies on.
                    file = _queue.Peek();
                }
                Log.Info($"UploadContext.StartProcessing(). Peek file. id:'{_id}'. count:'{Size}' '{file.FilePath}'");

                // process file
                if (file.Status == 0)
                {
                    // Only files whose status is still 0 are uploaded; files already moved on,
                    // such as duplicates updated by ChangeState, go straight to MarkAsProcessed.
                    ProcessFile(file);
                    Log.Info($"UploadContext.StartProcessing(). ProcessFile file. id:'{_id}'. count:'{Size}' '{file.FilePath}' status:'{file.Status}'");
                }
                else if (file.Status == EUploadStatus.InProgress && file.Storage == EStorageType.Undefined && !File.Exists(file.FilePath) && file.IsProcessed)
                {
                    // it may happend on start of non-persistent service and copying files since the service is not running. 
                    // selsarix workflow "copy A and B". mark as uploaded, go further
                    ChangeState(file, EUploadStatus.Uploaded);
                }

                // close file
                MarkAsProcessed(file);
                Log.Info($"UploadContext.StartProcessing(). MarkAsProcessed file. id:'{_id}'. count:'{Size}' '{file.FilePath}'");

                // dequeue
                lock (_queue)
                {
                    // Removes the file peeked above only after its request check, so Size stays
                    // above zero until then.
                    file = _queue.Dequeue();
                }
                Log.Info($"UploadContext.StartProcessing(). Dequeue. id:'{_id}'. count:'{Size}'. '{file.FilePath}'");
            }
            while (Size > 0);

            Log.Info($"UploadContext.StartProcessing(). Finished. id:'{_id}'. count:'{_queue.Count}'");
        }

        #endregion Public Methods

        #region Methods

        /// <summary>
        /// Status moves to InProgress, then to FileError if the path is gone, or to UploadError if
        /// Upload returns an empty id. Otherwise it becomes Uploaded, and Shared if Share returns a
        /// link; an empty link leaves it Uploaded. A thrown APIUnauthorizedException maps to
        /// AuthorizationError, InsufficientStorageException to InsufficientStorage, and any other
        /// exception to UploadError.
        /// </summary>
        private void ProcessFile(Db.UploadFile file)
        {
            if (file == null)
            {
                Log.Warn("UploadContext.ProcessFile(). Empty file extracted from queue. id:'{0}'", _id);
                return;
            }

            ChangeState(file, EUploadStatus.InProgress);

            if (!File.Exists(file.FilePath))
            {
                ChangeState(file, EUploadStatus.FileError);
                Log.Warn("UploadContext.ProcessFile(). File is not exist anymore. id:'{0}'. filePath:'{1}'", _id, file.FilePath);
                return;
            }

            try
            {
                Log.Info("UploadContext.ProcessFile(). Starting uploading. id:'{0}'. filePath:'{1}'. status:'{2}'", _id, file.FilePath, file.Status);
                var adapter = new IStorageFileAdapter(file);
                var storageId = _storage.Upload(adapter, file.ProjectName);

                if (string.IsNullOrEmpty(storageId))
                {
                    Log.Error("UploadContext.ProcessFile(). Failed to upload. id:'{0}'. filePath:'{1}'. status:'{2}'", _id, file.FilePath, file.Status);
                    ChangeState(file, EUploadStatus.UploadError);
                }
                else
                {
                    // StorageId is set before the state change so ChangeState copies it to
                    // duplicates.
                    file.StorageId = storageId;
                    ChangeState(file, EUploadStatus.Uploaded);

                    var shareLink = _storage.Share(adapter);
                    if (!string.IsNullOrEmpty(shareLink))
                    {
                        // The link follows the same order, so duplicates receive it along with the
                        // Shared state.
                        file.StorageLink = shareLink;
                        ChangeState(file, EUploadStatus.Shared);
                    }

                    Log.Info("UploadContext.ProcessFile(): Uploaded to storage and shared. id:'{0}'. filePath:'{1}'. link:'{2}'", _id, file.FilePath, shareLink);
                }
            }
            catch(APIUnauthorizedException ex)
            {
                Log.Error(ex, "UploadContext.ProcessFile(): Exception occurred while uploading file. id:'{0}'. file:'{1}", _id, file.FilePath);
                ChangeState(file, EUploadStatus.AuthorizationError);
            } 
            catch(InsufficientStorageException ex)
            {
                Log.Error(ex, "UploadContext.ProcessFile(): Exception occurred while uploading file. id:'{0}'. file:'{1}", _id, file.FilePath);
                ChangeState(file, EUploadStatus.InsufficientStorage);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "UploadContext.ProcessFile(): Exception occurred while uploading file. id:'{0}'. file:'{1}", _id, file.FilePath);
                ChangeState(file, EUploadStatus.UploadError);
            }
        }

        #endregion Methods
    }
}
