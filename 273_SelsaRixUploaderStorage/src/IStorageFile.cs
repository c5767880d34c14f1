/*
 * A file as handed to a storage: read-only source and document details, plus StorageId and
 * StorageLink, its only settable members.
 */
namespace SelsaRix.UploaderStorage
{
    public interface IStorageFile
    {
        string SourceId { get; }

        string ParentId { get; }

        string BomId { get; }

        string BomDocumentType { get; }

        string FileType { get; }

        string FilePath { get; }

        string StorageId { get; set; }

        string StorageLink { get; set; }
    }
}
