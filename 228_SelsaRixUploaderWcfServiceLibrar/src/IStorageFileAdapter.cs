/*
 * Lets storage code treat a Db.UploadFile record as an IStorageFile. Every property reads from the
 * wrapped record, and the StorageId and StorageLink setters write back into it, so values a
 * storage sets are seen on the record. AsDbFile hands that record back, and UploadContext uses it
 * to map a reference returned by the storage to its file.
 */
using SelsaRix.UploaderStorage;
using SelsaRix.UploaderWcfServiceLibrary.Db;

namespace SelsaRix.UploaderWcfServiceLibrary
{
    class IStorageFileAdapter : IStorageFile
    {
        #region Fields

        private Db.UploadFile _dbFile;

        #endregion Fields

        #region Public Properties

        public string SourceId
        {
            get { return _dbFile.SourceId; }
        }

        public string ParentId
        {
            get { return _dbFile.ParentId; }
        }

        public string BomId
        {
            // The interface's BomId is served from the record's BomDocumentId field.
            get { return _dbFile.BomDocumentId; }
        }

        public string BomDocumentType
        {
            get { return _dbFile.BomDocumentType; }
        }

        public string FileType
        {
            get { return _dbFile.FileType; }
        }

        public string FilePath
        {
            get { return _dbFile.FilePath; }
        }

        public string StorageId
        {
            get { return _dbFile.StorageId; }
            set { _dbFile.StorageId = value; }
        }

        public string StorageLink
        {
            get { return _dbFile.StorageLink; }
            set { _dbFile.StorageLink = value; }
        }

        #endregion Public Properties

        #region Constructors

        public IStorageFileAdapter(Db.UploadFile dbFile)
        {
            _dbFile = dbFile;
        }

        #endregion Constructors

        #region Methods

        public Db.UploadFile AsDbFile()
        {
            return _dbFile;
        }

        #endregion Methods
    }
}
