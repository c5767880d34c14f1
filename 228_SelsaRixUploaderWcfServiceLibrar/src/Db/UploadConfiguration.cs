/*
 * Holds the four upload settings, each required. EF treats the class as a complex type, but
 * UploadFile leaves it unmapped and stores it as Base64-encoded JSON in a single column.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SelsaRix.UploaderWcfServiceLibrary.Db
{
    [ComplexType]
    public class UploadConfiguration
    {
        [Required]
        public string SelsaRixUrl { get; set; }

        [Required]
        public string SelsaRixLogin { get; set; }

        [Required]
        public string SelsaRixPassword { get; set; }

        [Required]
        public string StorageToken { get; set; }

    }
}
