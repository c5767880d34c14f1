/*
 * Handles a catalog source after import: DisposeResources deletes the source file and then hands
 * the upload files to the service through the sendFiles provider, one request per imported
 * document and file category. Thumbnails go to SelsaRixImages, views to ForgeSelsaRix, and all
 * other files to the storage named by the configuration's cloudType. A CommandReferenceMonitor
 * records per-category success and the request ids sent, so a category already done is skipped
 * when the method runs again. When no send fails, the backup copy of the source is deleted and its
 * monitor removed through the second provider.
 */
using SelsaRix.GarmeTia;
using SelsaRix.GarmeTia.Models.SelsaRixDocument;
using SelsaRix.UploaderWcfServiceLibrary.Session;
using System;
using System.IO;
using System.Linq;

namespace SelsaRix.UploaderWcfServiceLibrary.Session
{
    public class CommandCatalog : CommandInstance
    {
        /// <summary>
        /// fileType values matched case-sensitively to pick the thumbnail and viewer categories;
        /// any other value counts as a general file.
        /// </summary>
        const string thumbnailId = "Thumbnail";
        const string autodeskViewerId = "Autodesk Viewer";

        Func<UploadFilesRequest, bool> sendFiles;
        Action<string> removeReferenceMonitor;

        private readonly UploadFile[] uploadFiles;
        private readonly string pathToUploaderBackup;
        private readonly CommandReferenceMonitor referenceMonitorItem;
        private readonly string documentType;
        private readonly string pathToViewerFolder;
        /// <summary>
        /// Machine-wide folder under the common application data directory that receives viewer
        /// files moved from the Viewer folder.
        /// </summary>
        private readonly string viewerCacheFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"SelsaRix\Viewer");

        public CommandCatalog(SelsaRixWebService api, UploadConfiguration configuration, UploadDataInfo source, UploadFile[] uploadFiles,
            Action saveDataStatusProvider, string pathToUploaderBackup, CommandReferenceMonitor referenceMonitorItem,
            Func<UploadFilesRequest, bool> sendFilesProvider, Action<string> removeReferenceMonitorProvider, string documentType = "ItemsDocument")
            : base(api, configuration, source, saveDataStatusProvider)
        {
            this.uploadFiles = uploadFiles;
            this.pathToUploaderBackup = pathToUploaderBackup;
            this.referenceMonitorItem = referenceMonitorItem;
            this.sendFiles += sendFilesProvider;
            this.removeReferenceMonitor += removeReferenceMonitorProvider;
            this.documentType = documentType;
            // Looks for a folder named "Viewer" among the subfolders of the backup folder's
            // parent; null when there is none, which turns off the move of viewer files. The
            // backup path must have a parent directory.
            this.pathToViewerFolder = new DirectoryInfo(pathToUploaderBackup)
                .Parent.GetDirectories().FirstOrDefault(directory => directory.Name == "Viewer")?.FullName;
        }

        public override void DisposeResources()
        {
            if (File.Exists(source.name))
            {
                File.Delete(source.name);
            }

            // Continues only when the source file is gone, whether just deleted or never present.
            if (!File.Exists(source.name))
            {
                var fileInfoName = new FileInfo(source.name).Name;

                // With no imported instances, a source id stands in for a document built from the
                // source name and documentType; without an id, the upload files are deleted,
                // nothing is sent and result stays true.
                if (importedInstances.Count == 0)
                {
                    if (!string.IsNullOrEmpty(source.id))
                    {
                        importedInstances.Add(new SelsaRixDocument() { Id = source.id, Name = Path.GetFileNameWithoutExtension(source.name), DocumentType = documentType });
                    }
                    else
                    {
                        foreach (var uploadFile in uploadFiles)
                        {
                            if (File.Exists(uploadFile.filePath))
                            {
                                File.Delete(uploadFile.filePath);
                            }
                        }
                    }
                }

                bool result = true;
                // Read once before the loop: a category already successful in an earlier call is
                // skipped for every instance, while one that starts false is sent for each
                // instance in this call.
                bool thumbnailsDone = referenceMonitorItem.ThumbnailsSuccess;
                bool generalFilesDone = referenceMonitorItem.GeneralFilesSuccess;
                bool viewsDone = referenceMonitorItem.ViewsSuccess;
                // A category's flag stays true only while every instance's send of it succeeded.
                bool thumbnailsFailed = false, generalFilesFailed = false, viewsFailed = false;
                foreach (var instance in importedInstances)
                {
                    var request = new UploadFilesRequest();
                    request.configuration = this.configuration;
                    request.bomDocumentId = instance.Id;
                    request.bomDocumentType = instance.DocumentType;
                    request.projectName = instance.Name;

                    var filesThumbnail = uploadFiles
                        .Where((uploadFile) => uploadFile.fileType.Equals(thumbnailId))
                        .ToList();

                    if (filesThumbnail.Count > 0)
                    {
                        // if any of thumbnails exists
                        if (filesThumbnail.Any(thumbnail => File.Exists(thumbnail.filePath)))
                        {
                            if (!thumbnailsDone)
                            {
                                // Every send gets a new request id; the same request object is
                                // refilled for each category, and only ids of successful sends are
                                // kept in the monitor.
                                request.requestId = Guid.NewGuid().ToString();
                                request.storageType = UploaderStorage.EStorageType.SelsaRixImages;
                                request.files = filesThumbnail;
                                bool sent = sendFiles(request);
                                thumbnailsFailed |= !sent;
                                referenceMonitorItem.ThumbnailsSuccess = !thumbnailsFailed;
                                InternalLogger.Log.Info($"{nameof(CommandCatalog)}.{nameof(DisposeResources)}(). {filesThumbnail.Count} Images has been send to service. result:'{sent}'");

                                if (!sent)
                                    result = false;
                                else
                                    referenceMonitorItem.RequestIds.Add(request.requestId);
                            }
                        }
                    }

                    var filesGeneral = uploadFiles
                        .Where((uploadFile) => !uploadFile.fileType.Equals(thumbnailId) && !uploadFile.fileType.Equals(autodeskViewerId))
                        .ToList();

                    if (filesGeneral.Count > 0)
                    {
                        // if any of otherfiles exists
                        if (filesGeneral.Any(otherFile => File.Exists(otherFile.filePath)) && !generalFilesDone)
                        {
                            if (filesGeneral.Any(file => !string.IsNullOrEmpty(file.nameId)))
                            {
                                // When any general file has a nameId, a sourceId-to-nameId map is
                                // written to a JSON file named after the document id in the
                                // SelsaRix folder of common application data; ToDictionary throws
                                // if two files share a sourceId.
                                File.WriteAllText(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"SelsaRix\" + request.bomDocumentId + ".json"),
                                    Utils.ToJSON(new
                                    {
                                        data = filesGeneral
                                        .ToDictionary(file => file.sourceId, file => file.nameId)
                                    }));
                            }
                            request.requestId = Guid.NewGuid().ToString();
                            // cloudType must be the exact name of an EStorageType member, since
                            // Enum.Parse throws otherwise.
                            request.storageType = (UploaderStorage.EStorageType)Enum.Parse(typeof(UploaderStorage.EStorageType), configuration.cloudType);
                            request.files = filesGeneral;
                            bool sent = sendFiles(request);
                            generalFilesFailed |= !sent;
                            referenceMonitorItem.GeneralFilesSuccess = !generalFilesFailed;
                            InternalLogger.Log.Info($"{nameof(CommandCatalog)}.{nameof(DisposeResources)}(). {filesGeneral.Count} Files has been send to service. result:'{sent}'");

                            if (!sent)
                                result = false;
                            else
                                referenceMonitorItem.RequestIds.Add(request.requestId);
                        }
                    }

                    var filesView = uploadFiles
                        .Where((uploadFile) => uploadFile.fileType.Equals(autodeskViewerId))
                        .ToList();

                    if (filesView.Count > 0)
                    {
                        // if any of views exists
                        if (filesView.Any(view => File.Exists(view.filePath)) && !viewsDone)
                        {
                            if (!Directory.Exists(viewerCacheFolder))
                            {
                                Directory.CreateDirectory(viewerCacheFolder);
                            }

                            if (!string.IsNullOrEmpty(pathToViewerFolder))
                            {
                                // Moves every file of the Viewer folder whose name contains the
                                // document id into the cache folder, overwriting a copy already
                                // there.
                                foreach (var viewerFile in new DirectoryInfo(pathToViewerFolder + @"\").GetFiles().Where(viewerFile => viewerFile.Name.Contains(request.bomDocumentId)))
                                {
                                    File.Copy(viewerFile.FullName, Path.Combine(viewerCacheFolder, viewerFile.Name), true);
                                    File.Delete(viewerFile.FullName);
                                }
                            }

                            request.requestId = Guid.NewGuid().ToString();
                            request.storageType = UploaderStorage.EStorageType.ForgeSelsaRix;
                            request.files = filesView;
                            bool sent = sendFiles(request);
                            viewsFailed |= !sent;
                            referenceMonitorItem.ViewsSuccess = !viewsFailed;
                            InternalLogger.Log.Info($"{nameof(CommandCatalog)}.{nameof(DisposeResources)}(). {filesView.Count} 3DViews has been send to service. result:'{sent}'");
                            if (!sent)
                                result = false;
                            else
                                referenceMonitorItem.RequestIds.Add(request.requestId);
                        }
                    }
                }

                // The backup copy is found by the source's file name; it and the monitor are
                // removed only if no send failed in this call, which includes a call where every
                // category was skipped.
                var fileFullPath = Path.Combine(pathToUploaderBackup, fileInfoName);
                if (result && File.Exists(fileFullPath))
                {
                    File.Delete(fileFullPath);
                    removeReferenceMonitor(source.name);
                }
            }

            // The providers and the status callback are released at the end of every call,
            // whatever the outcome.
            sendFiles = null;
            removeReferenceMonitor = null;
            saveDataStatus = null;
        }
    }
}
