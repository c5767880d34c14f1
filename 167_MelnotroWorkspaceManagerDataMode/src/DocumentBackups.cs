/*
 * Collects the file paths in the configured backup folder once, at construction, and exposes them
 * by index. Nothing is listed when backups are turned off in the workspace preferences.
 */
using System.IO;
using DXP;
using RT_ClientServerInterface;
using RT_LocalHistory;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class DocumentBackups : IDocumentBackups
    {
        private TStrings fBackups;

        public DocumentBackups(Connective aProject)
        {
            fBackups = new TStringList();
            Populate(aProject);
        }

        private void Populate(Connective aProject)
        {
            fBackups.Clear();

            var prefs = Core.IoCProvider.Resolve<IWorkspacePreferences>();

            if (!prefs.GetCreateBackups())
                return;

            string vBackupFolder = prefs.GetDefaultBackupPath();

            if (prefs.GetBackupRelativeToProject())
            {
                // A relative backup folder is resolved against the project's folder. The code
                // switches the process current directory there, takes the full path, and restores
                // the previous directory in finally even if resolution throws. aProject must be a
                // Project here, or the cast throws.
                string vSaveCurrentDirectory = Directory.GetCurrentDirectory();
                try
                {
                    Directory.SetCurrentDirectory(System.IO.Path.GetDirectoryName(((Project)aProject).ProjectFullPath()));
                    vBackupFolder = Path.GetFullPath(vBackupFolder);
                }
                finally
                {
                    Directory.SetCurrentDirectory(vSaveCurrentDirectory);
                }
            }

            // Only the top level of the folder is listed, and GetBackup expects an index from zero
            // to one below GetBackupCount.
            foreach (var file in DXP.RtUtils.GetFolderFiles(vBackupFolder, "*.*", SearchOption.TopDirectoryOnly))
                fBackups.Add(file);
        }


        #region IDocumentBackups Members
        public string GetBackup(int argIndex)
        {
            return fBackups[argIndex];
        }

        public int GetBackupCount()
        {
            return fBackups.Count;
        }
        #endregion
    }

}
