using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SelsaRix.ConfigurationStore;
using SelsaRix.ConfigurationStore.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace SelsaRix.Serializer.Model
{
    /// <summary>
    /// Represents a BOM-related entity for a CAD part or assembly
    /// </summary>
    public interface ICADEntity
    {
        /// <summary>
        /// Gets the identifier of the CAD entity (part or assembly)
        /// </summary>
        string SourceId { get; }

        /// <summary>
        /// Gets the name of the CAD entity (part or assembly)
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the CAD file path
        /// </summary>
        string FilePath { get; }

        /// <summary>
        /// Gets the type of the CAD entity
        /// </summary>
        CADEntityType Type { get; }

        /// <summary>
        /// Gets the active configuration name for this entity (part or assembly)
        /// </summary>
        string ConfigurationName { get; }     

        /// <summary>
        /// Indicates that this specific instance is virtual (doesn't really exist and should be considered as a group in BOMs)
        /// </summary>                
        bool IsVirtual { get; }        

        /// <summary>
        /// Indicates if this entity assigned for purchase
        /// </summary>
        bool IsPurchased { get; }

        /// <summary>
        /// Gets whether this part / assembly is excluded from the BOM
        /// </summary>
        bool IsExcludedFromBOM { get; }

        /// <summary>
        /// Returns a string representing the reason for which this part / assembly is ignored when generating a BOM
        /// </summary>
        string BOMExcludReason { get; }

        /// <summary>
        /// Gets the created by
        /// </summary>
        string CreatedBy { get; }

        /// <summary>
        /// Gets the creation time
        /// </summary>
        DateTime CreationTime { get; }

        /// <summary>
        /// Gets the items in the assembly
        /// </summary>
        IEnumerable<CADEntityInstance> Items { get; }

        /// <summary>
        /// Gets the properties of the CAD entity
        /// </summary>
        IEnumerable<CADProperty> Properties { get; }

        /// <summary>
        /// Gets the thumbnail of the part / assembly for BOM visualization in the BOM
        /// </summary>
        CADReferenceData Thumbnail { get; }       

        /// <summary>
        /// Gets the references to the CAD file
        /// </summary>
        IEnumerable<CADFileReference> FileReferences { get; }
    }
}
