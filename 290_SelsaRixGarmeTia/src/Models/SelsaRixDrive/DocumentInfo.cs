/*
 * Shapes of a document-info response: DocumentInfoRoot wraps a status string, user data and a
 * DocumentInfoResponseData, which pairs a DocumentInfo record with the ObjectPermissions that
 * apply to it. None of the properties carry JsonProperty attributes, so each binds to a JSON key
 * matching its own name.
 */
using System;

namespace SelsaRix.GarmeTia.Models.SelsaRixDrive
{
    public class DocumentInfo
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ExternalToken { get; set; }
        public string SharedObjectId { get; set; }
        public string FamilyCode { get; set; }

        public string ViewerUrl { get; set; }

        public bool IsExternalLink { get; set; }
        /// <summary>
        /// The three check-out flags are kept as received; nothing here keeps IsCheckedOut,
        /// IsCheckedOutByOther and CheckedOutByMe consistent with each other.
        /// </summary>
        public bool IsCheckedOut { get; set; }
        public bool IsCheckedOutByOther { get; set; }
        public bool CheckedOutByMe { get; set; }
        public bool HasThumbnail { get; set; }

        /// <summary>
        /// Version numbers are strings, so a string comparison orders them as text, putting "10"
        /// before "9".
        /// </summary>
        public string LatestVersionNumber { get; set; }
        public string CurrentVersionNumber { get; set; }

        public string Owner { get; set; }
        public bool IsVault { get; set; }
        public string FileName { get; set; }
        /// <summary>
        /// FileSize is an int, so it holds at most 2,147,483,647.
        /// </summary>
        public int FileSize { get; set; }
        public string FileExtension { get; set; }
        public string MimeType { get; set; }
        public DateTime ModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public string IconName { get; set; }

        public bool IsBelongToVault { get; set; }
        public bool IsFileFrozen { get; set; }
    }

    /// <summary>
    /// Each bool defaults to false when its key is absent from the response.
    /// </summary>
    public class ObjectPermissions
    {
        public bool AllowDownload { get; set; }
        public bool AllowShare { get; set; }
        public bool AllowUpdateVersions { get; set; }
        public bool AllowUpload { get; set; }
        public bool AllowView { get; set; }
        public bool AllowDelete { get; set; }
        public bool AllowCheckin { get; set; }
        public bool AllowCheckout { get; set; }
        public bool AllowDiscardCheckout { get; set; }
        public bool IsOwnedByRequestor { get; set; }
    }

    public class DocumentInfoResponseData
    {
        public DocumentInfo DocumentInfo { get; set; }
        public ObjectPermissions ObjectPermissions { get; set; }
    }

    public class DocumentInfoRoot
    {
        public DocumentInfoResponseData ResponseData { get; set; }
        public string ResponseStatus { get; set; }
        public string UserData { get; set; }
    }
}
