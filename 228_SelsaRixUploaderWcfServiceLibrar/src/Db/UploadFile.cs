/*
 * Describes one queued file upload and maps to the UploadFiles table. The upload settings are held
 * twice: CloudConfiguration, which EF reads and writes, carries them as Base64-encoded JSON, and
 * Configuration, which EF ignores, carries the object form that the code works with.
 */
using SelsaRix.GarmeTia;
using SelsaRix.UploaderStorage;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SelsaRix.UploaderWcfServiceLibrary.Db
{
    public class UploadFile
    {
        [Key]
        public int Id { get; set; }

        [Required]
        public EStorageType Storage { get; set; }

        [Required]
        public string BomDocumentId { get; set; }
        [Required]
        public string BomDocumentType { get; set; }
        [Required]
        public string ProjectName { get; set; }

        /// <summary>
        /// The column names here and on ParentId must match the ones created in
        /// UploaderDbInitializer.CreateTables.
        /// </summary>
        [Required]
        [Column("SourceIdsStored")]
        public string SourceId { get; set; }

        [Column("ParentIdsStored")]
        public string ParentId { get; set; }

        [Required]
        public string FilePath { get; set; }
        [Required]
        public string FileType { get; set; }

        [Required]
        public EUploadStatus Status { get; set; }

        [Required]
        public bool FileDelete { get; set; }

        [Required]
        public bool IsProcessed { get; set; }

        [Required]
        public DateTime DateAdded { get; set; }

        public string RequestId { get; set; }

        public string StorageLink { get; set; }
        public string StorageId { get; set; }

        [Required]
        public string CloudConfiguration { 
            // When saving, EF reads this getter, which serializes the current Configuration. A
            // null Configuration yields null, which the Required attribute rejects at save time.
            get
            {
                if (Configuration == null) { return null; }
                return Utils.Base64Encode(Utils.ToJSON(Configuration));
            }
            set
            {
                // When EF loads a row it calls this setter, which rebuilds Configuration from the
                // column. A null or empty value leaves the existing Configuration unchanged.
                if (!String.IsNullOrEmpty(value) )
                {
                    Configuration = Utils.DeserializeJSON<UploadConfiguration>(Utils.Base64Decode(value));
                }
            }
        }

        [NotMapped]
        public UploadConfiguration Configuration { get; set; }
    }/* class UploadFile */
}
