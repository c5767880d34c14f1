/*
 * Folder-listing response: ObjectInfoRoot wraps a status, user data and an ObjectInfo, whose
 * DocumentsList holds one DocumentsList record per entry alongside total counts and next_href.
 */
using System;
using System.Collections.Generic;

namespace SelsaRix.GarmeTia.Models.SelsaRixDrive
{ 
    /// <summary>
    /// Each instance is one listed document despite the plural type name.
    /// </summary>
    public class DocumentsList
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string ExternalToken { get; set; }
        public string SharedObjectId { get; set; }
        public string FamilyCode { get; set; }

        public string ViewerUrl { get; set; }

        public bool IsExternalLink { get; set; }
        public string ExternalLinkType { get; set; }
        public bool IsCheckedOut { get; set; }
        /// <summary>
        /// ChceckedOutBy binds by its exact spelling, so renaming the property would stop it
        /// reading that key.
        /// </summary>
        public string ChceckedOutBy { get; set; }
        public bool HasThumbnail { get; set; }
        public bool IsVault { get; set; }
        public string FileExtension { get; set; }
        public string FileName { get; set; }
        public string MimeType { get; set; }
        public DateTime ModificationDate { get; set; }
        public DateTime CreationDate { get; set; }
        public string IconName { get; set; }
        public int CurrentVersionSize { get; set; }
    }

    public class ObjectInfo
    {
        public List<DocumentsList> DocumentsList { get; set; }
        /// <summary>
        /// Totals arrive as strings, so code needing numbers must parse them.
        /// </summary>
        public string TotalDocuments { get; set; }
        public string TotalFiles { get; set; }
        public string TotalFolders { get; set; }
        public string next_href { get; set; }
    }

    public class ObjectInfoRoot
    {
        public ObjectInfo ResponseData { get; set; }
        public string ResponseStatus { get; set; }
        /// <summary>
        /// UserData is object here but string on the other roots, so any JSON value is accepted.
        /// </summary>
        public object UserData { get; set; }
    }
}
