/*
 * Downloads a project snapshot from the projects service as a zip archive, extracts it into a new
 * temporary directory and opens the project file in the workspace. Both public entry points follow
 * the same order: create the directory, show the loading dialog around the download, then locate
 * the project file and open it. A revision download is made read-only before it opens, while a
 * copy may have its project file renamed with a revision suffix. Each download builds a new
 * service client from the discovery service and sets the session ID on it before requesting the
 * archive.
 */
using Melnotro.Controls.Wpf.Dialogs;
using Melnotro.Sdk.DxpAppServer;
using DXP;
using EDP;
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;

namespace ProjectHistory.Commands
{
    internal static class ProjectCommands
    {
        public static async Task OpenProjectRevisionAsync(string sessionId, string managedProjectGuid, string projectRevisionGuid)
        {
            // A new, empty directory for each call, so extraction never meets files left by an
            // earlier download.
            string projectDirectory = CreateTemporaryDirectory();
            DialogService.ShowLoadingProgressDialog($"Downloading project...", "");
            try
            {
                // ConfigureAwait(true) resumes on the captured context, so the dialog, file and
                // workspace calls below run where the method started.
                await DownloadProjectAsync(sessionId, managedProjectGuid, projectRevisionGuid, projectDirectory).ConfigureAwait(true);
            }
            finally
            {
                // Runs even when the download or extraction throws, so the dialog is closed; the
                // exception then propagates and no project is opened.
                DialogService.HideLoadingProgressDialog();
            }
            MakeProjectReadonly(projectDirectory);
            OpenProject(LocateProjectFile(projectDirectory));
        }

        public static async Task OpenProjectCopyAsync(string sessionId, string revisionGuids, string revName)
        {
            string projectDirectory = CreateTemporaryDirectory();
            DialogService.ShowLoadingProgressDialog($"Downloading project...", "");
            try
            {
                await DownloadProjectCopyAsync(sessionId, revisionGuids, projectDirectory).ConfigureAwait(true);
            }
            finally
            {
                DialogService.HideLoadingProgressDialog();
            }
            string projectPath = LocateProjectFile(projectDirectory);
            // Example: project file Board.ext with revName r5 becomes Board-r5.ext; a null or
            // empty revName keeps the extracted name.
            if (!string.IsNullOrEmpty(revName))
            {
                projectPath = RenameProject(projectPath, name => name + "-" + revName);
            }
            OpenProject(projectPath);
        }

        private static async Task DownloadProjectAsync(string sessionId, string projectGuid, string vcsRevision, string destinationDirectory)
        {
            var projectsClient = GetProjectsClient();
            // The session ID is set on the client before the download request is issued.
            projectsClient.SessionID = sessionId;
            
            using (Stream zipProject = await projectsClient.DownloadWorkingFilesForRevisionAsync(projectGuid, vcsRevision).ConfigureAwait(false))
            using (ZipArchive zip = new ZipArchive(zipProject, ZipArchiveMode.Read))
            {
                zip.ExtractToDirectory(destinationDirectory);
            }
        }

        private static async Task DownloadProjectCopyAsync(string sessionId, string revisionGuid, string destinationDirectory)
        {
            var projectsClient = GetProjectsClient();
            projectsClient.SessionID = sessionId;

            using (Stream zipProject = await projectsClient.DownloadProjectReleaseAsync(revisionGuid).ConfigureAwait(false))
            using (ZipArchive zip = new ZipArchive(zipProject, ZipArchiveMode.Read))
            {
                zip.ExtractToDirectory(destinationDirectory);
            }
        }

        private static ProjectsClientSM GetProjectsClient()
        {
            var service = EDP.Utils.GetDXPServerManager()?.GetDiscoveryService();
            // Null here covers both a missing server manager, through the ?. operator, and a
            // manager that returns no discovery service.
            if (service == null)
            {
                throw new InvalidOperationException("Could not obtain DXPServerManager Discovery Service");
            }

            return new ProjectsClientSM(service.ProjectsServiceUrl());
        }

        private static string CreateTemporaryDirectory()
        {
            string path;
            // Repeats until the random name is used by neither a directory nor a file in the temp
            // path.
            do
            {
                path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            } while (Directory.Exists(path) || File.Exists(path));
            Directory.CreateDirectory(path);
            return path;
        }

        private static string LocateProjectFile(string directoryPath)
        {
            string[] prjFiles = FindProjectFiles(directoryPath);
            if (prjFiles.Length == 0)
            {
                throw new Exception("No project files found.");
            }
            // With several candidates, the focused workspace project's file name without extension
            // is matched as a case-insensitive prefix, and the shortest matching path wins.
            // Example: focused project Board with Board.ext and Board_old.ext extracted picks
            // Board.ext. A blank name or no match falls back to the first file found.
            if (prjFiles.Length > 1)
            {
                // Attempt to find project file by name from DM.
                string fileName = Path.GetFileNameWithoutExtension(IDXPWorkSpaceHelper.DM_FocusedProject(IClientHelper.GetDXPWorkspace(DXP.GlobalVars.Client)).DM_ProjectFileName());
                if (!string.IsNullOrWhiteSpace(fileName))
                {
                    string result = null;
                    foreach (string prjFile in prjFiles)
                    {
                        if (Path.GetFileName(prjFile).StartsWith(fileName, StringComparison.OrdinalIgnoreCase))
                        {
                            if (string.IsNullOrEmpty(result) || result.Length > prjFile.Length)
                            {
                                result = prjFile;
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(result))
                    {
                        return result;
                    }
                }
            }
            return prjFiles[0];
        }

        private static void OpenProject(string prjFilePath)
        {
            ((RT_Workspace.IWorkspace)IClientHelper.GetDXPWorkspace(DXP.GlobalVars.Client)).DM_OpenProject(prjFilePath, true);
        }

        private static string RenameProject(string prjFilePath, Func<string, string> oldNameToNewName)
        {
            string directoryName = Path.GetDirectoryName(prjFilePath) ?? string.Empty;
            string originalName = Path.GetFileName(prjFilePath);
            string extension = Path.GetExtension(originalName);
            string fileName = Path.GetFileNameWithoutExtension(originalName);
            fileName = oldNameToNewName(fileName);
            // Characters that are illegal in file names, including any the new name adds, are
            // replaced with underscores; the extension is kept unchanged.
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                fileName = fileName.Replace(c, '_');
            }
            string newPath = Path.Combine(directoryName, fileName + extension);
            // Renames the project file on disk; File.Move throws if a file with the new name
            // already exists.
            File.Move(prjFilePath, newPath);
            return newPath;
        }

        private static void MakeProjectReadonly(string directoryPath)
        {
            foreach (string filePath in Directory.GetFileSystemEntries(directoryPath, "*", SearchOption.AllDirectories))
            {
                // ORs in ReadOnly so the entry's other attributes are kept; the entries include
                // subdirectories as well as files.
                File.SetAttributes(filePath, File.GetAttributes(filePath) | FileAttributes.ReadOnly);
            }
        }

        private static string[] FindProjectFiles(string directoryPath)
        {
            // Only files directly in the directory are searched, not subdirectories, and the array
            // keeps enumeration order.
            return Directory.EnumerateFiles(directoryPath).Where(file => ProjectsHelper.IsProjectFile(file)).ToArray();
        }
    }
}
