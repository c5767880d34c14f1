/*
 * Status and type codes for the uploader. EUploadStatus is stored as an integer in
 * UploadFiles.Status, so its explicit numbers must stay fixed, or saved rows would change meaning.
 */
namespace SelsaRix.UploaderWcfServiceLibrary
{
    public enum DataStatus
    {
        New = 0,
        InProgress = 1,
        Created = 2,
        Rejected = 3,
        InternalError = 4,
        Failed = 5,
        Exists = 6,
        Completed = 7
    }

    public enum DataType
    {
        BOM = 0,
        Catalog = 1,
        View = 2,
        Project = 3
    }

    public enum EUploadStatus
    {
        New = 0,
        InProgress = 1,
        Uploaded = 2,
        Shared = 3,
        RefUpdated = 4,
        RefError = 5,
        UploadError = 6,
        FileError = 7,
        AuthorizationError = 8,
        InsufficientStorage = 9
    }
}
