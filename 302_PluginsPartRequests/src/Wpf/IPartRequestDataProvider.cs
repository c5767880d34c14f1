using System.Collections.Generic;
using VaultExplorer.Common.Classes;

namespace Plugins.PartRequests.Wpf
{
    /// <summary>
    /// What a part request's dialog and its attachments' transfers ask of the server: the parts the
    /// user browses to, the session and the attachments' upload and download addresses.
    /// </summary>
    public interface IPartRequestDataProvider
    {
        /// <summary>The parts the user chose (ID: the revision's GUID, Item: its name).</summary>
        IEnumerable<StringItemWithID> BrowsePartItems();

        string GetBeginUploadAttachmentURL();

        /// <summary>The current session's handle, or null.</summary>
        string GetCurrentSessionHandle();

        /// <summary>The address an attachment is downloaded from; null when the parameters are invalid.</summary>
        string GetDownloadAttachmentURL(string attachmentUrl);

        string GetUploadAttachmentURL();
    }
}
