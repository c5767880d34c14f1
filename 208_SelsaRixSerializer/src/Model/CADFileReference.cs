/*
 * Refers to a file on disk: the constructor strips characters that Path reports as invalid from
 * the path and takes the file name as Name, and GetAllBytes reads the file or gives null when it
 * is absent.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using SelsaRix.ConfigurationStore;
using SelsaRix.ConfigurationStore.Enums;

namespace SelsaRix.Serializer.Model
{
    /// <summary>
    /// Reference to a specific file (file path) that should be created and serialized
    /// </summary>
    public class CADFileReference : CADReferenceData
    {

        private static readonly string INVALID_PATH_CHARS = new string(Path.GetInvalidPathChars());

        public CADFileReference(string path, CADReferenceDataType type,bool temporary = false) :base(null,type)
        {
            Temporary = temporary;
            // A null or empty path leaves FilePath and Name null, so GetAllBytes returns null.
            if (string.IsNullOrEmpty(path))
                return;

            var regEx = new Regex("[" + INVALID_PATH_CHARS + "]");
            FilePath = regEx.Replace(path, string.Empty);
            Name = Path.GetFileName(FilePath);
        }

        public override byte[] GetAllBytes()
        {
            if(File.Exists(FilePath))
                return File.ReadAllBytes(FilePath);
            return null;
        }
    }
}
