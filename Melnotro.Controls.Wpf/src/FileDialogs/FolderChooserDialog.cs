using System.Windows.Forms;

namespace Melnotro.Controls.Wpf.FileDialogs
{
    /// <summary>
    /// Asks the user for a folder. The out path is always written: the chosen folder when the user
    /// accepts, null when the dialog is cancelled.
    /// </summary>
    public static class FolderChooserDialog
    {
        public static bool Show(string initialPath, out string selectedPath)
        {
            return Show(null, initialPath, out selectedPath);
        }

        /// <param name="description">The text shown above the folder tree.</param>
        /// <param name="initialPath">The folder selected when the dialog opens.</param>
        public static bool Show(string description, string initialPath, out string selectedPath)
        {
            using (var dialog = new FolderBrowserDialog { Description = description ?? string.Empty, SelectedPath = initialPath ?? string.Empty, ShowNewFolderButton = true })
            {
                bool accepted = dialog.ShowDialog() == DialogResult.OK;
                selectedPath = accepted ? dialog.SelectedPath : null;
                return accepted;
            }
        }
    }
}
