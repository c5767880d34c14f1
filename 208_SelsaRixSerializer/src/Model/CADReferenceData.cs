using System;
using System.IO;

namespace SelsaRix.Serializer.Model
{
    /// <summary>
    /// Reference to a document, image, drawing , CAD file, etc associated with a CAD part or assembly
    /// </summary>
    public abstract class CADReferenceData
    {
        /// <summary>
        /// Indicates that his file is temp file which could be deleted
        /// </summary>
        public bool Temporary { get; protected set; }
        public string Name { get; protected set; }
        public string FilePath { get; protected set; }
        public abstract byte[] GetAllBytes();
        public CADReferenceDataType Type { get; protected set; }
        public CADDataType CADFileDataType { get; protected set; }

        public CADReferenceData(string name, CADReferenceDataType type)
        {
            Name = name;
            Type = type;
        }

        /// <summary>
        /// Writes what GetAllBytes returns to the given path, overwriting any existing file there;
        /// nothing is written when it returns null.
        /// </summary>
        protected virtual string CreateFileInternaly(string filePath)
        {
            var bytes = GetAllBytes();
            if (bytes != null)
                File.WriteAllBytes(filePath, bytes);
            return filePath;
        }

        /// <summary>
        /// An existing FilePath is reused as is. Otherwise the file is stored as
        /// appDataDir/Type/Name, and an existing file at that place is taken over without being
        /// rewritten. Returns null when no file exists after the write.
        /// </summary>
        public string SaveIfNotExist(string appDataDir)
        {
            if (File.Exists(FilePath))
                return FilePath;

            // The folder name comes from the enum member name, for example "Thumbnail" or
            // "ModelFile".
            var typeDir = appDataDir + "/" + Type.ToString();
            var cadFile = typeDir+"/" + Name;
            if (!Directory.Exists(typeDir))
            {
                Directory.CreateDirectory(typeDir);
            }
            if (File.Exists(cadFile))
            {
                FilePath = cadFile;
                return FilePath;
            }

            FilePath = CreateFileInternaly(cadFile);

            // A subclass may return a path that was never written, so existence is checked again
            // here.
            if (!File.Exists(FilePath))
                return null;

            return FilePath;
        }
    }
}
