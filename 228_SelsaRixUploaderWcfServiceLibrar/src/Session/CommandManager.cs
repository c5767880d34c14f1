#define API_20_43

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SelsaRix.InternalLogger;
using SelsaRix.GarmeTia;
using SelsaRix.GarmeTia.Models.AsyncImport;
using SelsaRix.UploaderWcfServiceLibrary.Db;
using WebSocketSharp;

namespace SelsaRix.UploaderWcfServiceLibrary.Session
{
    public static class CommandManager
    {
        // Object to lock any operation
        private static readonly object locker = new object();

        /// <summary>
        ///  Command objects with their operating statuses
        /// </summary>
        private static readonly Dictionary<string, CommandInvoker> invokers = new Dictionary<string, CommandInvoker>();

        /// <summary>
        /// Items and their corresponding Requests ids sent to UploaderUi for download
        /// List is used to complete item download when all referenced files are downloaded
        /// </summary>
        private static readonly List<CommandReferenceMonitor> referenceMonitorList =
            new List<CommandReferenceMonitor>();

        /// <summary>
        /// Request ids of items where reference files are downloaded and item can be processed
        /// </summary>
        private static readonly List<string> requestIds = new List<string>();

        /// <summary>
        /// Callback Action gets status from AppState
        /// </summary>
        private static Action updateStatus;

        /// <summary>
        /// Pusher for waiting outside import event while importing catalogs
        /// </summary>
        private static PusherClient pusher;

        private static bool pusherIsConnected = false;

        private const int chunkSize = 10;

        #region Initialization

        /// <summary>
        /// Prepares uploaded data and save status
        /// </summary>
        /// <param name="saveDataStatusProvider"></param>
        public static void SetDataStatusProvider(Action saveDataStatusProvider)
        {
            updateStatus = null;
            updateStatus += () =>
            {
                lock (locker)
                {
                    saveDataStatusProvider();
                }
            };
        }

        /// <summary>
        /// Wait for import completes
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="channelName"></param>
        /// <param name="eventName"></param>
        public static void InitPusherService(string appKey, string channelName, string eventName)
        {
            if (pusherIsConnected)
            {
                return;
            }

            try
            {
                pusher = new PusherClient(appKey, null);
                pusher.Connect();

                pusher.Subscribe(channelName);
                pusher.ListenForEvent(eventName, data =>
                {
                    var pusherData = JSONSerializaer.Deserialize<PusherImportEvent>(data);
                    var importEvent = JSONSerializaer.Deserialize<ImportEvent>(pusherData.Event);
                    KeyValuePair<string, CommandInvoker> commandInvoker;
                    lock (locker)
                    {
                        commandInvoker = invokers.FirstOrDefault(invoker =>
                            invoker.Value.GetTransactionId() == importEvent.Txnid);
                    }
                    commandInvoker.Value?.OnEvent(importEvent);
                });
                pusherIsConnected = true;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "CommandManager. Pusher init exception: " + ex.Message);
            }
        }

        public static void DisposePusherService()
        {
            try
            {
                pusher.Dispose();
            }
            catch
            {
                // ignored
            }
#if API_20_43
            finally
            {
                pusherIsConnected = false;
            }
#endif
        }

        #endregion

        #region Interface

        /// <summary>
        /// Prepare metadata data to upload
        /// </summary>
        /// <param name="api"></param>
        /// <param name="source"></param>
        public static void AddCommandBom(SelsaRixWebService api, UploadConfiguration configuration, UploadDataInfo source)
        {
            var command = new CommandBom(api, configuration, source, updateStatus);
            AddReceiver(source.name, command);
        }

        /// <summary>
        /// Prepare catalogs to upload: import text data, send data status, wait for import completes
        /// </summary>
        /// <param name="api"></param>
        /// <param name="source"></param>
        public static void AddCommandCatalog(SelsaRixWebService api, UploadConfiguration configuration, UploadDataInfo source, UploadFile[] uploadFiles,
            string pathToUploaderBackup, Func<UploadFilesRequest, bool> sendFilesProvider)
        {
            var command = new CommandCatalog(api, configuration, source, uploadFiles, updateStatus, pathToUploaderBackup,
                AddReferenceMonitor(source.name), sendFilesProvider, RemoveReferenceMonitor, "ItemsDocument");
            AddReceiver(source.name, command);
        }

        public static void AddCommandCustomObject(SelsaRixWebService api, UploadConfiguration configuration, UploadDataInfo source, UploadFile[] uploadFiles,
            string pathToUploaderBackup, Func<UploadFilesRequest, bool> sendFilesProvider)
        {
            var command = new CommandCustomObject(api, configuration, source, uploadFiles, updateStatus, pathToUploaderBackup,
                AddReferenceMonitor(source.name), sendFilesProvider, RemoveReferenceMonitor);
            AddReceiver(source.name, command);
        }

        /// <summary>
        /// Prepare views to upload
        /// </summary>
        /// <param name="api"></param>
        /// <param name="configuration"></param>
        /// <param name="dataStatus"></param>
        public static void AddCommandViews(SelsaRixWebService api, UploadConfiguration configuration, UploadDataStatus dataStatus)
        {
            var command = new CommandViews(api, configuration, dataStatus, updateStatus);
            AddReceiver("views", command);
        }

        public static void AddCommandLinks(SelsaRix.GarmeTia.SelsaRixWebService api, UploaderLink uploaderLink,
            UploadDataStatus dataStatus)
        {
            var command = new CommandLinks(api, uploaderLink, dataStatus, updateStatus);
            AddReceiver("links", command);
        }

        /// <summary>
        /// Check whether command exists
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static bool CommandExists(string key)
        {
            lock (locker)
            {
                return invokers.ContainsKey(key);
            }
        }

        /// <summary>
        /// Waits until all commands completed
        /// </summary>
        public static void WaitUntilCompleted()
        {
            var chunks = new Dictionary<string, CommandInvoker>(invokers);

            for (var i = 0; i < chunks.Count; i += chunkSize)
            {
                if (MetadataUploader.IsCancelled)
                {
                    invokers.Clear();
                    return;
                }

                Task.WaitAll(chunks.Skip(i).Take(chunkSize).ToArray().Select(chunkItem => Task.Run(async () =>
                {
                    chunkItem.Value.RunCommand();
                    while (chunkItem.Value.IsCompleted() == false)
                        await Task.Delay(100);

                    RemoveCommand(chunkItem.Key);
                })).ToArray());
            }
        }

        /// <summary>
        /// Gets the list of id's of Uploads processed with all necessary files downloaded
        /// </summary>
        /// <returns></returns>
        public static List<string> GetReadyRequestIds()
        {
            lock (locker)
            {
                var result = requestIds.ToList();
                requestIds.Clear();
                return result;
            }
        }

        #endregion

        #region Internals

        /// <summary>
        /// Add sender to the map
        /// </summary>
        /// <param name="key"></param>
        /// <param name="receiver"></param>
        private static void AddReceiver(string key, CommandMetadata receiver)
        {
            var invoker = new CommandInvoker(new HandleCommand(receiver));
            lock (locker)
            {
                invokers.Add(key, invoker);
            }
        }

        /// <summary>
        /// Removes sender from the map. 
        /// </summary>
        /// <param name="key"></param>
        private static void RemoveCommand(string key)
        {
            lock (locker)
            {
                invokers[key].DisposeCommand();
                invokers.Remove(key);
            }
        }

        /// <summary>
        /// Creates ReferenceMonitor with necessary parameters (synchronously)
        /// Used by Catalog and Custom Object upload commands
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private static CommandReferenceMonitor AddReferenceMonitor(string key)
        {
            lock (locker)
            {
                var referenceMonitor = referenceMonitorList.FirstOrDefault(referenceMonitorItem => referenceMonitorItem.ItemName == key);
                if (referenceMonitor != null)
                {
                    return referenceMonitor;
                }

                referenceMonitor = new CommandReferenceMonitor() { ItemName = key };
                referenceMonitorList.Add(referenceMonitor);
                return referenceMonitor;
            }
        }

        /// <summary>
        /// Removes ReferenceMonitor from the list
        /// </summary>
        /// <param name="key"></param>
        private static void RemoveReferenceMonitor(string key)
        {
            lock (locker)
            {
                var referenceMonitor = referenceMonitorList.FirstOrDefault(referenceMonitorItem => referenceMonitorItem.ItemName == key);
                if (referenceMonitor != null)
                {
                    requestIds.AddRange(referenceMonitor.RequestIds);
                    referenceMonitorList.Remove(referenceMonitor);
                }
            }
        }
        #endregion
    }
}
