using System;
using System.ComponentModel.Composition;
using System.IO;
using VaultExplorer.Common.Interfaces.Services;

namespace VaultExplorer.Common.Wpf
{
    /// <summary>The local file system (exported to the explorer's composition).</summary>
    [Export(typeof(IFileSystemService))]
    public sealed class FileSystemService : IFileSystemService
    {
        public bool DirectoryExists(string path) => Directory.Exists(path);

        public bool CreateDirectory(string path)
        {
            try
            {
                Directory.CreateDirectory(path);
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
            {
                Managers.Logger.Debug(ex);
                return false;
            }
        }
    }
}
