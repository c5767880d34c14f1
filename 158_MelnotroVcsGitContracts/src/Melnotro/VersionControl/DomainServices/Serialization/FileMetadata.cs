/*
 * Merge metadata for a file; Contracts.Models.Serialization declares an identically shaped
 * FileMetadata class.
 */
using System;

namespace Melnotro.VersionControl.DomainServices.Serialization
{
    public class FileMetadata
    {
        public string MergedRevision { get; set; }
        public string MergedFileHash { get; set; }
        public DateTime ModifiedDate { get; set; }
    }
}
