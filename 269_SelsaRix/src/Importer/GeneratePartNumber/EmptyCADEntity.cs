using System;
using System.Collections.Generic;
using System.Linq;
using SelsaRix.Serializer.Model;

namespace SelsaRix.Importer.GeneratePartNumber
{
    /// <summary>
    /// Special CADEntity for generation PartNumber property
    /// </summary>
    public class EmptyCADEntity: ICADEntity
    {
        private readonly string _partNumber;
        private string _sourceId;
        private string _filePath;
        private string _partNumberPropertyName;

        /// <summary>
        /// entity must not be null. Only its SourceId and FilePath are kept, and every other member
        /// returns a fixed empty or default value.
        /// </summary>
        public EmptyCADEntity(ICADEntity entity, string partNumber, string partNumberPropertyName)
        {
            _partNumber = partNumber;
            _sourceId = entity.SourceId;
            _filePath = entity.FilePath;
            _partNumberPropertyName = partNumberPropertyName;
        }

        /// <summary>
        /// Used to identify virtual reference when merging (assembly with the same part multiple times). Instance properties are being merged into a the single one. 
        /// </summary>
        public string SourceId
        {
            get { return _sourceId; }
        }

        /// <summary>
        /// Source CAD file or document name
        /// </summary>
        public string Name
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Source CAD file or document path (Windows/Mac/Linux path syntax)
        /// </summary>
        public string FilePath
        {
            get { return _filePath; }
        }

        /// <summary>
        /// CAD Entity type
        /// </summary>
        public CADEntityType Type
        {
            // Unknown because this entity carries only a part number and no real CAD type.
            get { return CADEntityType.Undefined; }
        }

        /// <summary>
        /// Configuration name
        /// </summary>
        public string ConfigurationName
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Is CAD Entity represented in the model or virtual, that is can be only exists as a phantom instances in the DynamicBOM?
        /// </summary>
        public bool IsVirtual
        {
            get { return false; }
        }

        /// <summary>
        /// "Purchased out" exclusion
        /// </summary>
        public bool IsPurchased
        {
            get { return false; }
        }

        /// <summary>
        /// BOM exclusion
        /// </summary>
        public bool IsExcludedFromBOM
        {
            get { return false; }
        }

        /// <summary>
        /// BOM exclusion reason. Use only when IsEcludedFromBOM is true
        /// </summary>
        public string BOMExcludReason
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Additional - creator
        /// </summary>
        public string CreatedBy
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Additional - creation time
        /// </summary>
        public DateTime CreationTime
        {
            // MinValue stands for "no creation time", because DateTime cannot be null.
            get { return DateTime.MinValue; }
        }

        /// <summary>
        /// Children of the current CAD entity - can be a parts of assembly or drawings views referring to assemblies or parts
        /// </summary>
        public IEnumerable<CADEntityInstance> Items
        {
            // Always empty, so hierarchy walks stop here and never descend into this entity.
            get { return Enumerable.Empty<CADEntityInstance>(); }
        }

        /// <summary>
        /// Properties
        /// </summary>
        public IEnumerable<CADProperty> Properties
        {
            // A new list is built on every read. It holds exactly one string property carrying the
            // part number under the configured property name.
            get
            {
                return new List<CADProperty>()
                {
                    new CADProperty("swPartNumber", _partNumberPropertyName, _partNumber, CADPropertyType.@string)
                };
            }
        }

        /// <summary>
        /// Data of thumbnail (including the image itself) 
        /// </summary>
        public CADReferenceData Thumbnail
        {
            // There is no thumbnail, so callers must handle null.
            get { return null; }
        }

        /// <summary>
        /// So far - same as view references
        /// </summary>
        public IEnumerable<CADFileReference> FileReferences
        {
            get { return Enumerable.Empty<CADFileReference>(); }
        }
    }
}
