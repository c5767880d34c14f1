/*
 * Version-history response: FileVersionsListNode is the root, and its ResponseData holds a list of
 * FileVersionsList records, one per version, plus a CheckedInOnly flag.
 */
using System;
using System.Collections.Generic;

namespace SelsaRix.GarmeTia.Models.SelsaRixDrive
{
    public class ResponseData
    {
        /// <summary>
        /// Despite the type name, each element is a single version record, not a list.
        /// </summary>
        public List<FileVersionsList> FileVersionsList { get; set; }
        public bool CheckedInOnly { get; set; }
    }

    public class FileVersionsListNode
    {
        public ResponseData ResponseData { get; set; }
        public string ResponseStatus { get; set; }
        public string UserData { get; set; }
    }

    public class FileVersionsList
    {
        public string Id { get; set; }
        public string FileName { get; set; }
        public string FileExtension { get; set; }
        public string Name { get; set; }
        public string OwnerId { get; set; }
        public string OwnerName { get; set; }
        public bool IsCurrentVersion { get; set; }
        public DateTime ModificationDate { get; set; }
        public DateTime CreationDate { get; set; }
        /// <summary>
        /// FileSize is an int, capped at 2,147,483,647 like the other size fields.
        /// </summary>
        public int FileSize { get; set; }
        public string VersionNumber { get; set; }
        public string ViewerUrl { get; set; }
        public string Comment { get; set; }
    }
}
