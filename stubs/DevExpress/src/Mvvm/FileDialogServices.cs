// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System.IO;

namespace DevExpress.Mvvm {
    /// <summary>A file a dialog service picked.</summary>
    public interface IFileInfo {
        string DirectoryName { get; }
        string Name { get; }
    }

    /// <summary>An IFileInfo over a path.</summary>
    public class FileInfoWrapper : IFileInfo {
        readonly FileInfo fileInfo;
        public FileInfoWrapper(string fileName) {
            fileInfo = new FileInfo(fileName);
        }
        public string DirectoryName { get { return fileInfo.DirectoryName; } }
        public string Name { get { return fileInfo.Name; } }
    }

    /// <summary>Asks the user for a file to open; File is the one picked.</summary>
    public interface IOpenFileDialogService {
        bool ShowDialog();
        IFileInfo File { get; }
    }

    /// <summary>Asks the user where to save; File is the one picked.</summary>
    public interface ISaveFileDialogService {
        bool ShowDialog();
        IFileInfo File { get; }
    }

    public static class FileInfoExtensions {
        /// <summary>The full path of the file: its folder and name.</summary>
        public static string GetFullName(this IFileInfo fileInfo) {
            return fileInfo == null ? null : Path.Combine(fileInfo.DirectoryName ?? string.Empty, fileInfo.Name);
        }
    }

    public static class SaveFileDialogServiceExtensions {
        /// <summary>The full path of the file the dialog picked; null when it picked none.</summary>
        public static string GetFullFileName(this ISaveFileDialogService service) {
            return service.File.GetFullName();
        }
    }
}
