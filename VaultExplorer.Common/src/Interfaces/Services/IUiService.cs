namespace VaultExplorer.Common.Interfaces.Services
{
    /// <summary>The explorer's own dialogs.</summary>
    public interface IUiService
    {
        /// <summary>Tells the user where the documents were downloaded (a folder, or a file when <paramref name="isFile"/>).</summary>
        void ShowDocumentsDownloadedDialog(string path, bool isFile);
    }
}
