using VaultExplorer.Aspect.Interfaces;

namespace VaultExplorer.Common.Interfaces
{
    /// <summary>
    /// The folder details frame a folder aspect is shown in: it takes the aspect's notifications to the
    /// explorer (paging, loaded items) and names the content types the folder's items are filtered by.
    /// </summary>
    public interface IFolderDetailsFrame : INotificationTransmiter
    {
        /// <summary>The content type GUIDs the items are filtered by; empty for all.</summary>
        string GetContentTypeFilter();

        /// <summary>Whether the explorer lets the user place what the aspect selects (a design is open).</summary>
        bool GetAllowPlace();
    }
}
