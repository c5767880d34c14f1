// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using Microsoft.Win32;

namespace DevExpress.Mvvm.UI {
    /// <summary>The open-file dialog of WPF (Microsoft.Win32.OpenFileDialog).</summary>
    public class OpenFileDialogService : IOpenFileDialogService {
        public bool ValidateNames { get; set; }
        public bool CheckFileExists { get; set; }
        public bool CheckPathExists { get; set; }
        public string Filter { get; set; }
        public IFileInfo File { get; private set; }
        /// <summary>True when the user picked a file; File is then that file, else null.</summary>
        public bool ShowDialog() {
            var dialog = new OpenFileDialog {
                ValidateNames = ValidateNames,
                CheckFileExists = CheckFileExists,
                CheckPathExists = CheckPathExists,
                Filter = Filter ?? string.Empty,
            };
            bool picked = dialog.ShowDialog() == true;
            File = picked ? new FileInfoWrapper(dialog.FileName) : null;
            return picked;
        }
    }

    /// <summary>The save-file dialog of WPF (Microsoft.Win32.SaveFileDialog).</summary>
    public class SaveFileDialogService : ISaveFileDialogService {
        public bool ValidateNames { get; set; }
        public bool CheckPathExists { get; set; }
        public string DefaultExt { get; set; }
        public string DefaultFileName { get; set; }
        public string Filter { get; set; }
        public IFileInfo File { get; private set; }
        /// <summary>True when the user picked a file; File is then that file, else null.</summary>
        public bool ShowDialog() {
            var dialog = new SaveFileDialog {
                ValidateNames = ValidateNames,
                CheckPathExists = CheckPathExists,
                DefaultExt = DefaultExt ?? string.Empty,
                FileName = DefaultFileName ?? string.Empty,
                Filter = Filter ?? string.Empty,
            };
            bool picked = dialog.ShowDialog() == true;
            File = picked ? new FileInfoWrapper(dialog.FileName) : null;
            return picked;
        }
    }
}
