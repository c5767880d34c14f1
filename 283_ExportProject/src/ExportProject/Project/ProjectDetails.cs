/*
 * Newtonsoft.Json data classes for an exported project. They hold the project name and managed id,
 * the list of its documents, a model version number per data area, and the details objects for
 * SVG, 3D and variant output. Property names in the JSON are fixed by the JsonProperty attributes,
 * not by the C# names.
 */
using ExportProject.Model3D.Dto;
using ExportProject.Sch.Dto;
using ExportProject.Variant.Dto;

namespace ExportProject.Project
{
    public class DocumentDetails
    {
        [Newtonsoft.Json.JsonProperty("id")]
        public string Id { get; set; } = null!;

        [Newtonsoft.Json.JsonProperty("uniqueId")]
        public string UniqueId { get; set; } = null!;

        [Newtonsoft.Json.JsonProperty("name")]
        public string Name { get; set; } = null!;

        [Newtonsoft.Json.JsonProperty("type")]
        public string Type { get; set; } = null!;

        [Newtonsoft.Json.JsonProperty("childIds")]
        public List<string> ChildIds { get; set; } = null!;

        [Newtonsoft.Json.JsonProperty("isDeviceSheet")]
        public bool IsDeviceSheet { get; set; }

        /// <summary>
        /// Because of JsonIgnore, this index is never written to JSON and never filled when reading
        /// JSON back. It only lives in memory.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public int SourceDocumentIndex { get; set; }
    }

    public class ProjectDetails
    {
        [Newtonsoft.Json.JsonProperty("managedProjectId")]
        public string ManagedProjectId { get; set; } = null!;

        [Newtonsoft.Json.JsonProperty("name")]
        public string Name { get; set; } = null!;

        [Newtonsoft.Json.JsonProperty("documents")]
        public List<DocumentDetails> Documents { get; set; } = null!;

        /// <summary>
        /// The version fields are plain ints and read 0 when they were never assigned.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("modelVersion")]
        public int ModelVersion { get; set; }

        [Newtonsoft.Json.JsonProperty("schematicModelVersion")]
        public int SchematicModelVersion { get; set; }

        [Newtonsoft.Json.JsonProperty("pcbModelVersion")]
        public int PcbModelVersion { get; set; }

        [Newtonsoft.Json.JsonProperty("dictionaryModelVersion")]
        public int DictionaryModelVersion { get; set; }

        [Newtonsoft.Json.JsonProperty("drcModelVersion")]
        public int DrcModelVersion { get; set; }

        [Newtonsoft.Json.JsonProperty("variantModelVersion")]
        public int VariantModelVersion { get; set; }

        [Newtonsoft.Json.JsonProperty("svgDetails")]
        public SvgDetails SvgDetails { get; set; } = null!;

        [Newtonsoft.Json.JsonProperty("pcb3dDocumentDetails")]
        public Pcb3dDocumentDetails Pcb3DDocumentDetails { get; set; } = null!;

        [Newtonsoft.Json.JsonProperty("variantDocumentDetails")]
        public VariantDocumentDetails VariantDocumentDetails { get; set; } = null!;
    }
}
