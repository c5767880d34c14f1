/*
 * Brings 3D models from the enterprise vault onto local disk and into PCB component bodies.
 * DownloadStandaloneComponentModel picks a per-board folder through GetImportedModelsPath,
 * downloads with DownLoadModel when needed and stores the local path on the model data. A download
 * that starts with the PK bytes is treated as a zip and replaced by the model file in its Released
 * folder. Update3dModelForComponentBody loads a local model file into an embedded PCB model
 * through a throwaway copy.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Platform.Properties;
using Melnotro.Sdk.DxpAppServer;

using DXP;

using PCB;

using FileInfo = System.IO.FileInfo;

namespace Melnotro.Designer.Mechatronic.Platform
{
    class ModelsImporter
    {
        private const String ModelArchiveReleasedFolderName = "Released";

        public static String GetImportedModelsPath(IPCB_Board board)
        {
            String boardFilePath = board.GetState_FileName();
            String boardDirectory = Path.GetDirectoryName(boardFilePath);

            // An empty file name, or one with no directory part, leaves nothing to anchor the
            // folder to, so the user is shown a message instead.
            if (String.IsNullOrEmpty(boardDirectory))
            {
                throw new InformationMessageException(LocalizedStrings.MessageCantLocateBoardFilePath);
            }

            String boardName = Path.GetFileNameWithoutExtension(boardFilePath);
            String modelsFolderPath = Path.Combine(boardDirectory, $"{boardName} {PlatformStrings.PlatformName} Collaboration\\Imported 3D Models");

            // Paths over 128 characters fall back to a shorter folder name under the same
            // directory, and that shorter path is not checked against the limit again.
            if (modelsFolderPath.Length > 128)
            {
                modelsFolderPath = Path.Combine(boardDirectory, $"{boardName} {PlatformStrings.PlatformName}\\3D");
            }

            if (!Directory.Exists(modelsFolderPath))
            {
                Directory.CreateDirectory(modelsFolderPath);
            }

            return modelsFolderPath;
        }

        public static void DownloadStandaloneComponentModel(BoardComponentType componentType, IPCB_Board board, Boolean force = false)
        {
            IEDMS_Vault vault = IEDMS_DXPServerManagerHelper.GetEnterpriseVault(EDP.Utils.GetDXPServerManager());

            String modelsFolderPath = GetImportedModelsPath(board);

            // Returns without downloading when no component is a free 3D body and every component
            // has a pattern; one free body or one component without a pattern is enough to
            // continue.
            if (!componentType.Components.Any(c => c.IsFree3DBody))
            {
                if (!componentType.Components.Any(c => String.IsNullOrEmpty(c.Pattern)))
                {
                    return;
                }
            }

            // A missing extension is filled in on the shared model data, so it also affects later
            // reads of ModelFileExtension and the filter used by Unpack.
            if (String.IsNullOrEmpty(componentType.BodyShape.ModelData.ModelFileExtension))
            {
                componentType.BodyShape.ModelData.ModelFileExtension = ".x_t";
            }

            String modelFilePath = Path.Combine(modelsFolderPath, componentType.BodyShape.ModelData.ModelDisplayName + componentType.BodyShape.ModelData.ModelFileExtension);

            if (force || !File.Exists(modelFilePath))
            {
                DownLoadModel(componentType.BodyShape.ModelData, vault, modelFilePath);
            }

            // Set whether or not a download happened, including when DownLoadModel found no URL
            // and wrote nothing.
            componentType.BodyShape.ModelData.ModelFilePath = modelFilePath;
        }

        public static void DownLoadModel(Board3dBodyModelData modeldata, IEDMS_Vault vault, String targetFileName)
        {
            try
            {
                var flags = new TEDMS_VaultFlags(new TEDMS_VaultFlag[1]);
                var result = vault.GetItemRevisionDownloadURLs(modeldata.ModelIdOnServer, flags, null, null);
                // A null result or an empty URL list ends the method without a file and without an
                // error.
                if (result != null)
                {
                    var urls = result.GetURLs();
                    if (urls.GetCount() != 0)
                    {
                        var url = urls.GetItem(0);

                        using (var client = new System.Net.WebClient { Proxy = ClientUtils.GetClientWebProxy(url, null) })
                        {
                            client.DownloadFile(url, targetFileName);
                        }

                        if (IsFileAZipArchive(targetFileName))
                        {
                            Unpack(targetFileName, modeldata.ModelFileExtension);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Every failure, including network and unpack errors, is rewrapped as a
                // user-facing message that names the target file and keeps the original as the
                // inner exception.
                throw new InformationMessageException(String.Format(Properties.LocalizedStrings.Unable_download_3d_model, targetFileName, e.Message), e);
            }
        }

        static private void Unpack(String targetFileName, String fileExtension)
        {
            String temporaryDirectory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            String modelDirectory = Path.Combine(temporaryDirectory, ModelArchiveReleasedFolderName);

            Directory.CreateDirectory(temporaryDirectory);

            var archive = Ionic.Zip.ZipFile.Read(targetFileName);

            try
            {
                archive.ExtractAll(temporaryDirectory);
                // The archive is closed before the target is deleted because the zip file stays
                // open while it is being read.
                archive.Dispose();
                System.IO.File.Delete(targetFileName);

                if (Directory.Exists(modelDirectory) == false)
                {
                    throw new Exception("'Released' folder not found in 3D model archive.");
                }

                // The first file in Released with the requested extension is taken, for example
                // *.x_t; subfolders are not searched.
                var releasedModelFile = Directory.EnumerateFiles(modelDirectory, "*" + fileExtension).FirstOrDefault();

                if (releasedModelFile == null)
                {
                    throw new Exception("3D model file not found in archive.");
                }

                // Copying without overwrite succeeds because the downloaded archive at this path
                // was deleted above; if an error is thrown before this point, no file remains at
                // the target.
                System.IO.File.Copy(releasedModelFile, targetFileName);
            }
            finally
            {
                IoUtilities.DeleteFolderAndItsContents(temporaryDirectory);
            }
        }

        static private Boolean IsFileAZipArchive(String fileName)
        {
            const String PkzipTag = "PK";

            using (var stream = File.OpenRead(fileName))
            {
                var buffer = new Byte[PkzipTag.Length];

                // Files shorter than two bytes cannot be archives and return false.
                if (stream.Read(buffer, 0, PkzipTag.Length) != PkzipTag.Length)
                {
                    return false;
                }

                var signature = Encoding.ASCII.GetString(buffer, 0, PkzipTag.Length);

                return signature == PkzipTag;
            }
        }

        public static IPCB_Model Update3dModelForComponentBody(IPCB_Board board, IPCB_ComponentBody componentBody, String modelFilePath)
        {
            // A fresh GUID-named folder means the copy never meets an existing file, which
            // File.Copy would reject.
            var tempFolderName = "temp_" + Guid.NewGuid().ToString("N");

            String tempFolderDir;

            if (HostUtils.IsCMFree())
            {
                // temp folder on user's profile
                tempFolderDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), tempFolderName);
            }
            else
            {
                // temp folder relative to the path of the PCBDocument
                tempFolderDir = Path.Combine(GetImportedModelsPath(board), tempFolderName);
            }

            var modelFileName = Path.GetFileName(modelFilePath);
            var tempModelFilePath = Path.Combine(tempFolderDir, modelFileName);

            try
            {
                if (!Directory.Exists(tempFolderDir))
                {
                    Directory.CreateDirectory(tempFolderDir);
                }

                File.Copy(modelFilePath, tempModelFilePath);

                // The model is loaded from the copy, not from the caller's file, and is flagged as
                // embedded before the finally block deletes the copy.
                var model = (IPCB_Model)componentBody.Internal_ModelFactory_FromFilename(tempModelFilePath, false);

                model.SetEmbed(true);

                return model;
            }
            finally
            {
                // Cleanup IO errors are swallowed so they cannot replace the returned model or the
                // original exception.
                try
                {
                    if (Directory.Exists(tempFolderDir))
                    {
                        IoUtilities.DeleteFolderAndItsContents(tempFolderDir);
                    }
                }
                catch (IOException)
                {
                }
            }
        }
    }
}
