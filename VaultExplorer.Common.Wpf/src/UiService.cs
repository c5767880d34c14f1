using System.ComponentModel.Composition;
using VaultExplorer.Common.Interfaces.Services;

namespace VaultExplorer.Common.Wpf
{
    /// <summary>The explorer's own dialogs, through the host's (exported to the explorer's composition).</summary>
    [Export(typeof(IUiService))]
    public sealed class UiService : IUiService
    {
        public void ShowDocumentsDownloadedDialog(string path, bool isFile) =>
            DXP.Utils.ShowInfo((isFile ? "The document was downloaded to " : "The documents were downloaded to the folder ") + path);
    }
}
