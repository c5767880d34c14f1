// Stand-in for Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog: the shell's common
// open dialog, shown here through the Windows Forms folder browser or open-file dialog.
using System;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult
    {
        None,
        Ok,
        Cancel
    }

    /// <summary>
    /// Picks a folder (IsFolderPicker) or a file; FileName holds the choice after Ok.
    /// </summary>
    public class CommonOpenFileDialog : IDisposable
    {
        public string Title { get; set; }

        public bool IsFolderPicker { get; set; }

        /// <summary>The shell's places list; the Windows Forms dialogs always show theirs.</summary>
        public bool ShowPlacesList { get; set; }

        public string InitialDirectory { get; set; }

        public string FileName { get; private set; }

        public CommonFileDialogResult ShowDialog()
        {
            if (IsFolderPicker)
            {
                using (var dialog = new FolderBrowserDialog { Description = Title, SelectedPath = InitialDirectory ?? string.Empty })
                {
                    return Finish(dialog.ShowDialog(), dialog.SelectedPath);
                }
            }
            using (var dialog = new OpenFileDialog { Title = Title, InitialDirectory = InitialDirectory ?? string.Empty })
            {
                return Finish(dialog.ShowDialog(), dialog.FileName);
            }
        }

        private CommonFileDialogResult Finish(DialogResult result, string choice)
        {
            if (result != DialogResult.OK)
            {
                return CommonFileDialogResult.Cancel;
            }
            FileName = choice;
            return CommonFileDialogResult.Ok;
        }

        public void Dispose()
        {
        }
    }
}
