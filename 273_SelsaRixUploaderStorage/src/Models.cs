/*
 * Plain data types. CloudConfiguration holds token fields, of which GoogleDriveStorage reads only
 * access_token. InsufficientStorageException carries no message. StorageFile holds a file's ids,
 * name, type and path, plus its storage id and link.
 */
namespace SelsaRix.UploaderStorage
{
    using System;

    public class CloudConfiguration
    {
        public EStorageType storage_type;
        public string access_token;
        public string refresh_token;
        public string token_type;
        public long expires_in;
        public string scope;
        public DateTime expires_at;
    }

	public class InsufficientStorageException : Exception
	{
		public InsufficientStorageException() : base() { }
	}

	public class StorageFile
	{
		public string SourceId { get; set; }

		public string ParentId { get; set; }

		public string BomId { get; set; }

		public string FileName { get; set; }

		public string FileType { get; set; }

		public string FilePath { get; set; }

		public string StorageId { get; set; }

		public string StorageLink { get; set; }
	}

}
