/*
 * Keeps a process-wide queue of upload contexts, one per storage and request id, and drains it on
 * a background worker task. AddFilesToQueue groups incoming files into contexts, wires their
 * events to the handlers here and calls StartUploadingProcess, which starts UploadFiles on a new
 * task when no live worker exists. The worker runs contexts one at a time and removes each once it
 * is empty. When a context reports its request finished, files that reached Shared get their links
 * written to the SelsaRix document through a cached web-service client, and then the public events
 * are raised. StopUploadingProcess halts work through the shared cancellation source.
 */
using SelsaRix.GarmeTia;
using SelsaRix.UploaderStorage;
using SelsaRix.UploaderWcfServiceLibrary.Db;
using SelsaRix.UploaderWcfServiceLibrary.Session;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace SelsaRix.UploaderWcfServiceLibrary
{
    class ServiceWorker
    {
        /// <summary>
        /// Raised for each file a context reports as processed, and for every file of a group whose
        /// context could not be created.
        /// </summary>
        public static event Action<Db.UploadFile> OnFileProcessed;
        /// <summary>
        /// Raised with the queue id and the files of a finished request, after the Shared ones have
        /// had their references written and their status updated.
        /// </summary>
        public static event Action<string, IEnumerable<Db.UploadFile>> OnQueueProcessed;

        /// <summary>
        /// A new source is created each time the worker task is restarted. Before the first
        /// StartUploadingProcess call it is null.
        /// </summary>
        public static CancellationTokenSource CancellationTokenSource;

        public static bool IsActive => _active;

        public static IEnumerable<UploadContext> UploadQueue => _uploadQueue;

        /// <summary>
        /// Serializes the body of StartUploadingProcess so that only one caller at a time checks
        /// and replaces the worker task.
        /// </summary>
        static object lockerObject;
        /// <summary>
        /// Cleared by StopUploadingProcess; the worker loop breaks on its next pass while it is
        /// false, and AddFilesToQueue starts a worker only while it is true.
        /// </summary>
        static bool _active;
        /// <summary>
        /// Exit handshake between worker and starters: 0 while working, 1 after KeepWorking found
        /// the queue empty, 2 once StartUploadingProcess claimed that exit, which makes the
        /// worker's own CompareExchange fail so it leaves and a new task takes over.
        /// </summary>
        static int _workerExiting;

        static Task _threadWorker;
        static SynchronizedCollection<UploadContext> _uploadQueue;
        /// <summary>
        /// Web-service clients reused across reference updates, keyed by URL, login and password
        /// joined together.
        /// </summary>
        static QueueDictionary<string, SelsaRixWebService> _bomApiHash;
        
        static ServiceWorker()
        {
            lockerObject = new object();
            _active = true;
            _uploadQueue = new SynchronizedCollection<UploadContext>();
            _bomApiHash = new QueueDictionary<string, SelsaRix.GarmeTia.SelsaRixWebService>(5);
        }

        public static void StopUploadingProcess()
        {
            _active = false;
            // Null-conditional because no source exists until a worker has been started once.
            CancellationTokenSource?.Cancel();
        }

        public static void StartUploadingProcess()
        {
            _active = true;
            // The caller returns at once; the check and any wait on the previous task happen on a
            // thread-pool task.
            Task.Run(() =>
            {
                lock (lockerObject)
                {
                    // A new worker starts only when none exists, or the old one has ended, is
                    // exiting or was asked to cancel. Otherwise the running loop picks up the new
                    // queues itself.
                    if (_threadWorker == null || _threadWorker.IsFaulted || _threadWorker.IsCompleted || _threadWorker.IsCanceled || CancellationTokenSource.IsCancellationRequested || Interlocked.CompareExchange(ref _workerExiting, 2, 1) == 1)
                    {
                        if (_threadWorker != null)
                        {
                            // Waits for the old worker to end so two UploadFiles loops never
                            // overlap; a fault or cancellation surfaces as AggregateException and
                            // is ignored. When the worker was mid-exit, the CompareExchange above
                            // turned the flag to 2, so its KeepWorking returns false and this wait
                            // ends.
                            try { _threadWorker.Wait(); } catch (AggregateException) { }
                            _threadWorker.Dispose();
                            InternalLogger.Log.Info("ServiceWorker.StartUploadingProcess: Task disposed. taskId:'{0}'.", _threadWorker.Id);
                        }
                        // Each worker gets a fresh source because a cancelled one can't be reset;
                        // UploadFiles reads this static field, so it is assigned before the task
                        // starts.
                        CancellationTokenSource = new CancellationTokenSource();
                        Interlocked.Exchange(ref _workerExiting, 0);
                        _threadWorker = Task.Factory.StartNew(UploadFiles, CancellationTokenSource.Token);
                        InternalLogger.Log.Info("ServiceWorker.StartUploadingProcess: new Task started. id:'{0}'. status:'{1}'", _threadWorker.Id, _threadWorker.Status);
                    }
                }
            });
        }

        /// <summary>
        /// Always returns true; failures are reported per file through the events instead.
        /// </summary>
        public static bool AddFilesToQueue(IEnumerable<Db.UploadFile> files)
        {
            // The key is "<Storage>_<RequestId>". For example, storage ForgeSelsaRix and request
            // "abc" give the queue id "ForgeSelsaRix_abc". Files with the same key are appended
            // to one existing context.
            var UploadFilesGroupping = files
                .GroupBy(f => $"{f.Storage}_{f.RequestId}");

            foreach (var files2send in UploadFilesGroupping)
            {
                InternalLogger.Log.Info($"{nameof(ServiceWorker)}.{nameof(AddFilesToQueue)}. {files2send.Key}, files quantity: {files2send.Count()}");

                string queueId = files2send.Key;
                List<Db.UploadFile> q = files2send.ToList();
                if (q.Count == 0)
                    continue;
                try
                {
                    UploadContext context = null;
                    context = _uploadQueue.FirstOrDefault(c => string.Equals(queueId, c.Id));

                    if (context == null)
                    {
                        var firstfile = q.First();
                        // The storage for the whole context is built from the first file's storage
                        // type, configuration and document id.
                        context = new UploadContext(IStorageHelper.CreateStorage(firstfile.Storage, firstfile.Configuration, firstfile.BomDocumentId), queueId);

                        // Handlers are attached only to a newly created context, so a context
                        // reused for more files is never subscribed twice.
                        context.OnStateChanged += Queue_OnFileStateChanged;
                        context.OnFileProcessed += Queue_OnFileProcessed;
                        context.OnRequestProcessed += Queue_OnQueueProcessed;

                        _uploadQueue.Add(context);

                        InternalLogger.Log.Info(string.Format("ServiceWorker.AddFilesToQueue(). New uploading queue({0}:{1}) initialized", context.StorageType, context.Id));
                    }

                    context.AddRange(q);
                }
                catch (Exception ex)
                {
                    // On any failure, storage creation included, every file of the group is marked
                    // UploadError and reported, then the group is reported as finished; since none
                    // is Shared, no reference update is attempted.
                    q.ForEach(file =>
                    {
                        file.Status = EUploadStatus.UploadError;
                        Queue_OnFileProcessed(file);
                    });
                    Queue_OnQueueProcessed(queueId, q);
                    InternalLogger.Log.Error(ex, "ServiceWorker.AddFilesToQueue() queue initialization. queueId: " + queueId);
                }

            }

            // A stopped service still queues the files but does not start a worker.
            if (_active)
            {
                StartUploadingProcess();
            }

            return true;
        }

        static void UploadFiles()
        {
            InternalLogger.Log.Info($"ServiceWorker.UploadFiles() _uploadQueue size:'{_uploadQueue.Count}'.");

            // The queue is checked first, so KeepWorking, which arms the exit handshake, runs only
            // once the queue looks empty.
            while (_uploadQueue.Any() || KeepWorking())
            {
                // Takes the first context not already running; null means every remaining context
                // is busy, and the loop polls every 200 ms.
                UploadContext uploadQueue = _uploadQueue.FirstOrDefault(q => !q.IsActive);
                InternalLogger.Log.Debug("ServiceWorker.UploadFiles() ANY queue:'{0}'. size:'{1}'.", uploadQueue, _uploadQueue.Count);

                // Checked after selection and before starting a context, so a stop or cancel ends
                // the loop without touching another context.
                if (!_active || CancellationTokenSource.IsCancellationRequested)
                {
                    break;
                }

                if (uploadQueue == null)
                {
                    System.Threading.Thread.Sleep(200);
                    continue;
                }

                try
                {
                    InternalLogger.Log.Info("ServiceWorker.UploadFiles() StartProcessing queue:'{0}'. size:'{1}'.", uploadQueue, uploadQueue.Size);
                    // The shared token lets StopUploadingProcess interrupt the context; an
                    // exception is only logged, and the context stays queued if files remain.
                    uploadQueue.StartProcessing(CancellationTokenSource.Token);
                }
                catch (Exception ex)
                {
                    InternalLogger.Log.Error(ex, "ServiceWorker.UploadFiles() Exception occurred. queue:'{0}'. size:'{1}'.", uploadQueue, uploadQueue.Size);
                }

                // A context with files left stays in the collection to be picked again on a later
                // pass.
                if (0 != uploadQueue.Size)
                {
                    continue;
                }

                _uploadQueue.Remove(uploadQueue);
                InternalLogger.Log.Debug($"ServiceWorker.UploadFiles() Dispose uploadQueue. context:'{uploadQueue}'. _uploadQueue:'{uploadQueue.Size}'");

                // Size is read again after removal: files appended by AddFilesToQueue between the
                // earlier check and the removal put the context back instead of disposing it.
                if (0 == uploadQueue.Size)
                {
                    uploadQueue.Dispose();
                    InternalLogger.Log.Info("ServiceWorker.UploadFiles() Dispose finished. queue:'{0}'. size:'{1}'", uploadQueue, _uploadQueue.Count);
                }
                else
                {
                    _uploadQueue.Add(uploadQueue);
                }
            }

            InternalLogger.Log.Info($"ServiceWorker.UploadFiles(). File processing finished. _uploadQueue size:'{_uploadQueue.Count}'.");
        }

        /// <summary>
        /// Arms the exit by setting the flag to 1, then keeps the worker only if items appeared
        /// meanwhile and no starter has turned the flag to 2. Example: queue still empty gives
        /// false with the flag left at 1, so the next StartUploadingProcess sees 1 and starts a
        /// fresh worker; queue refilled with the flag still 1 sets it back to 0 and gives true.
        /// </summary>
        private static bool KeepWorking()
        {
            Interlocked.Exchange(ref _workerExiting, 1);
            return _uploadQueue.Any() && Interlocked.CompareExchange(ref _workerExiting, 0, 1) == 1;
        }

        static void Queue_OnQueueProcessed(string requestId, IEnumerable<Db.UploadFile> files)
        {
            // Only files that reached Shared get their links written back. Inside
            // SetSelsaRixReferences their status is then replaced by Shared or RefError.
            SetSelsaRixReferences(files.Where(refFile => refFile.Status == EUploadStatus.Shared).ToList());
            OnQueueProcessed?.Invoke(requestId, files);
        }

        static void Queue_OnFileProcessed(Db.UploadFile file)
        {
            OnFileProcessed?.Invoke(file);
        }

        static void Queue_OnFileStateChanged(Db.UploadFile file, EUploadStatus status)
        {
        }

        /// <summary>
        /// Builds the reference property name. The base is FileType, or "PDF"/"CAD" taken from the
        /// extension when FileType is empty. For example, a .step file with no type in storage
        /// ForgeSelsaRix gives "3D View", and a .pdf in another storage gives "PDF File in
        /// &lt;Storage&gt;".
        /// </summary>
        static string GetSelsaRixReferenceName(Db.UploadFile file)
        {
            string propName = string.IsNullOrEmpty(file.FileType) ? null : file.FileType;

            if (string.IsNullOrEmpty(propName))
            {
                // The extension is compared ignoring case, so ".pdf" and ".PDF" both give "PDF";
                // any other extension, or none, gives "CAD".
                if (".PDF".Equals(Path.GetExtension(file.FilePath), StringComparison.CurrentCultureIgnoreCase))
                    propName = "PDF";
                else
                    propName = "CAD";
            }

            if (EStorageType.ForgeSelsaRix == file.Storage)
            {
                return propName == "CAD" ? "3D View" : $"{propName} File";
            }
            else if (file.BomDocumentType == "CustomObjectDocument")
            {
                // Outside ForgeSelsaRix a CustomObjectDocument gets the bare base, for example
                // "CAD" for a .dwg with no FileType.
                return propName;
            }

            return $"{propName} File in {file.Storage}";
        }

        /// <summary>
        /// Builds one ReferenceItem per SourceId, each holding a FileReference for every file with
        /// a non-blank StorageLink. Example: SourceIds s1, s1, s2 give two items, the first with
        /// two references. The file name is the mapped value when Utils returns one, otherwise the
        /// file name from the path, and it is URI-escaped.
        /// </summary>
        static UploadFileRefsStructure GetRefStructure(List<Db.UploadFile> files)
        {
            UploadFileRefsStructure json_data = new UploadFileRefsStructure();
            foreach (var file in files)
            {

                string propName = GetSelsaRixReferenceName(file);
                string fileName = Path.GetFileName(file.FilePath);
                string mappingValue = Utils.GetMappingValue(file.BomDocumentId, file.SourceId);
                if (!string.IsNullOrEmpty(mappingValue))
                    fileName = mappingValue;
                string fileId = file.StorageLink;

                if (string.IsNullOrWhiteSpace(fileId))
                {
                    InternalLogger.Log.Info("ServiceWorker.GetRefStructure() Nothing to update link is empty. propName:'{0}'. fileName:'{1}'. fileLink:'{2}'.", propName, fileName, fileId);
                    continue;
                }

                string sourceId = file.SourceId;
                InternalLogger.Log.Info($"ServiceWorker.GetRefStructure() sourceId: '{sourceId}'; propertyName: '{propName}'; fileName: '{fileName}'; fileLink: '{fileId}'");

                UploadFileRefsStructure.FileReference fileReference = new UploadFileRefsStructure.FileReference()
                {
                    propertyName = propName,
                    fileName = Uri.EscapeDataString(fileName),
                    fileLink = fileId
                };

                var item = json_data.items.FirstOrDefault(jsonItem => jsonItem.sourceId == sourceId);
                if (item != null)
                {
                    item.fileRefs.Add(fileReference);
                }
                else
                {
                    item = new UploadFileRefsStructure.ReferenceItem() { sourceId = sourceId };
                    item.fileRefs.Add(fileReference);
                    json_data.items.Add(item);
                }
            }

            return json_data;
        }

        /// <summary>
        /// Writes the reference of a single file in its own UpdateFileRefs call and sets that
        /// file's status to Shared or RefError; a blank StorageLink returns early and leaves the
        /// status as it was.
        /// </summary>
        static void SetSelsaRixReference(Db.UploadFile file)
        {
            try
            {
                string propName = GetSelsaRixReferenceName(file);
                string fileName = Path.GetFileName(file.FilePath);
                string mappingValue = Utils.GetMappingValue(file.BomDocumentId, file.SourceId);
                if (!string.IsNullOrEmpty(mappingValue))
                    fileName = mappingValue;
                string fileId = file.StorageLink;

                if (string.IsNullOrWhiteSpace(fileId))
                {
                    InternalLogger.Log.Info("ServiceWorker.SetSelsaRixReference() Nothing to update link is empty. propName:'{0}'. fileName:'{1}'. fileLink:'{2}'.", propName, fileName, fileId);
                    return;
                }

                var configuration = file.Configuration;
                // A cached client with an expired token gets a new one; a missing client is
                // created, given a token and stored under this key.
                var hashKey = configuration.SelsaRixUrl + configuration.SelsaRixLogin + configuration.SelsaRixPassword;
                SelsaRixWebService bomApi;
                _bomApiHash.TryGetValue(hashKey, out bomApi);
                if (bomApi != null && !bomApi.IsTokenValid())
                    bomApi.GetToken(true);
                if (bomApi == null)
                {
                    bomApi = new SelsaRixWebService(configuration.SelsaRixLogin, configuration.SelsaRixPassword, configuration.SelsaRixUrl);
                    bomApi.GetToken(true);
                    _bomApiHash.Add(hashKey, bomApi);
                }

                UploadFileRefsStructure json_data = new UploadFileRefsStructure();
                var sourceId = file.SourceId;
                InternalLogger.Log.Info("ServiceWorker.SetSelsaRixReference() sourceId: '{0}'; propertyName: '{1}'; fileName: '{2}'; fileLink: '{3}'", sourceId, propName, fileName, fileId);
                var item = new UploadFileRefsStructure.ReferenceItem();
                item.sourceId = sourceId;
                item.fileRefs.Add(new UploadFileRefsStructure.FileReference()
                {
                    propertyName = propName,
                    fileName = Uri.EscapeDataString(fileName),
                    fileLink = fileId
                });
                json_data.items.Add(item);

                var json = JSONSerializaer.Serialize(json_data);
                InternalLogger.Log.Info("ServiceWorker.SetSelsaRixReference() bomDocumentId:'{0}'. json: '{1}'", file.BomDocumentId, json);

                bool ret = bomApi.UpdateFileRefs(file.BomDocumentId, file.BomDocumentType, json);
                file.Status = ret ? EUploadStatus.Shared : EUploadStatus.RefError;
                InternalLogger.Log.Info("ServiceWorker.SetSelsaRixReference() File references updated. storage:'{0}'. state:'{1}'. path:'{2}'", file.Storage, file.Status, file.FilePath);
            }
            catch (Exception ex)
            {
                InternalLogger.Log.Error(ex, "ServiceWorker.SetSelsaRixReference(). Exception occurred while updating file references. storage:'{0}'. state:'{1}'. path:'{2}'", file.Storage, file.Status, file.FilePath);
                file.Status = EUploadStatus.RefError;
            }
        }

        /// <summary>
        /// Sends one UpdateFileRefs call for the whole list, using the first file's configuration,
        /// document id and document type, so the list is treated as one document's files. Every
        /// file, including any left out of the JSON for a blank link, gets the same resulting
        /// status; an exception marks all as RefError.
        /// </summary>
        static void SetSelsaRixReferences(List<Db.UploadFile> files)
        {
            // With an empty list nothing is sent and no status changes.
            if (files.Count == 0)
                return;
            try
            {
                var firstfile = files.FirstOrDefault();
                var configuration = firstfile.Configuration;
                var hashKey = configuration.SelsaRixUrl + configuration.SelsaRixLogin + configuration.SelsaRixPassword;
                SelsaRixWebService bomApi;
                _bomApiHash.TryGetValue(hashKey, out bomApi);
                if (bomApi != null && !bomApi.IsTokenValid())
                    bomApi.GetToken(true);
                if (bomApi == null)
                {
                    bomApi = new SelsaRixWebService(configuration.SelsaRixLogin, configuration.SelsaRixPassword, configuration.SelsaRixUrl);
                    bomApi.GetToken(true);
                    _bomApiHash.Add(hashKey, bomApi);
                }

                var refsStruct = GetRefStructure(files);

                var json = JSONSerializaer.Serialize(refsStruct);
                InternalLogger.Log.Info("ServiceWorker.SetSelsaRixReferences() bomDocumentId:'{0}'. json: '{1}'", firstfile.BomDocumentId, json);

                bool ret = bomApi.UpdateFileRefs(firstfile.BomDocumentId, firstfile.BomDocumentType, json);

                files.ForEach(refFile => {
                    refFile.Status = ret ? EUploadStatus.Shared : EUploadStatus.RefError;
                    InternalLogger.Log.Info("ServiceWorker.SetSelsaRixReferences() File reference updated. storage:'{0}'. state:'{1}'. path:'{2}'", refFile.Storage, refFile.Status, refFile.FilePath);
                });
            }
            catch (Exception ex)
            {
                files.ForEach(refFile => {
                    InternalLogger.Log.Error(ex, "ServiceWorker.SetSelsaRixReferences(). Exception occurred while updating file reference. storage:'{0}'. state:'{1}'. path:'{2}'", refFile.Storage, refFile.Status, refFile.FilePath);
                    refFile.Status = EUploadStatus.RefError;
                });
            }
        }

    }
}
