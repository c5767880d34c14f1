/*
 * Newtonsoft.Json data shapes for a BoM document: the document itself, its columns, generation
 * parameters, part-number references and row order. Cells sit in Data as nested string
 * dictionaries, and columns are kept in a separate keyed map. ColumnOrder and ViewData.RowOrder
 * hold ordering as lists of strings. Many members are dynamic, so their JSON form is kept as
 * received. DocumentType reads the documentType key and falls back to the type key when
 * documentType was not supplied.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SelsaRix.GarmeTia.Models.CustomObject;
using System;
using System.Collections.Generic;

namespace SelsaRix.GarmeTia.Models.SelsaRixDocument
{
	public class Column
	{
		[JsonProperty("name")]
		public string Name { get; set; }

        [JsonProperty("propRef")]
		public string PropRef { get; set; }

		[JsonProperty("datatype")]
		public string DataType { get; set; }

		[JsonProperty("sourcePropertyId")]
		public string SourcePropertyId { get; set; }
	}

	/// <summary>
	/// StringEnumConverter reads and writes member names instead of numbers, so renaming a member
	/// changes the JSON value, and a name that matches no member fails deserialization.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum GenerationParamsBOMType
	{
		MultiLevelBOM,

		SingleLevelBOM,

		PartList,

		PartCatalog,

		From
	}

	/// <summary>
	/// The three flags are nullable, so an absent key stays null and can be told apart from an
	/// explicit false.
	/// </summary>
	public class GenerationParams
	{
		[JsonProperty("partsOnly")]
		public bool? PartsOnly { get; set; }

		[JsonProperty("combineByName")]
		public bool? CombineByName { get; set; }

		[JsonProperty("geometricalData")]
		public bool? GeometricalData { get; set; }

		/// <summary>
		/// Not nullable: when the key is absent this stays at the first member, MultiLevelBOM,
		/// which has the value 0.
		/// </summary>
		[JsonProperty("bomType")]
		public GenerationParamsBOMType BomType { get; set; }

		/// <summary>
		/// This and the next three members are dynamic, so they accept a string, a number or null
		/// from the JSON as it comes.
		/// </summary>
		[JsonProperty("bomLayout")]
		public dynamic BomLayout { get; set; }

		[JsonProperty("vaultId")]
		public dynamic VaultId { get; set; }

		[JsonProperty("fileId")]
		public dynamic FileId { get; set; }

		[JsonProperty("fileVersion")]
		public dynamic FileVersion { get; set; }
	}

	public class GeometricalPartNumber
	{
		[JsonProperty("partName")]
		public string PartName { get; set; }

		[JsonProperty("sourceId")]
		public string SourceId { get; set; }

		[JsonProperty("type")]
		public string Type { get; set; }
	}

	/// <summary>
	/// Unlike GeometricalPartNumber, this has no part name; it is the shape used inside
	/// ReferenceData.
	/// </summary>
	public class GeometricalPartNumbers
	{
		[JsonProperty("sourceId")]
		public string SourceId { get; set; }

		[JsonProperty("type")]
		public string Type { get; set; }
	}

	public class SelsaRixDocument
	{
		[JsonProperty("id")]
		public string Id { get; set; }

        [JsonProperty("sourceId")]
		public string SourceId { get; set; }

        [JsonProperty("name")]
		public string Name { get; set; }

        [JsonProperty("nameuri")]
		public string Nameuri { get; set; }

        [JsonProperty("status")]
		public string Status { get; set; }

        [JsonProperty("copyId")]
		public dynamic CopyId { get; set; }

        [JsonProperty("viewConfigId")]
		public string ViewConfigId { get; set; }

        /// <summary>
        /// A two-level map whose inner values are typed as string, so non-string JSON primitives
        /// are read in as text.
        /// </summary>
        [JsonProperty("data")]
		public Dictionary<string, Dictionary<string, string>> Data { get; set; }

        [JsonProperty("summaryData")]
		public dynamic SummaryData { get; set; }

        [JsonProperty("referenceData")]
		public Dictionary<string, ReferenceData> ReferenceData { get; set; }

        [JsonProperty("columns")]
		public Dictionary<string, Column> Columns { get; set; }

        [JsonProperty("displayFormat")]
		public DisplayFormat DisplayFormat { get; set; }

        [JsonProperty("columnOrder")]
		public List<string> ColumnOrder { get; set; }

        [JsonProperty("readonlyColumns")]
		public dynamic ReadonlyColumns { get; set; }

        [JsonProperty("viewData")]
		public ViewData ViewData { get; set; }

        [JsonProperty("formulaRef")]
		public dynamic FormulaRef { get; set; }

        [JsonProperty("summaryFormulaRef")]
		public dynamic SummaryFormulaRef { get; set; }

        [JsonProperty("singleLevelViewConfig")]
		public dynamic SingleLevelViewConfig { get; set; }

        [JsonProperty("created_by")]
		public string CreatedBy { get; set; }

        [JsonProperty("updated_by")]
		public string UpdatedBy { get; set; }

        [JsonProperty("userPermission")]
		public string UserPermission { get; set; }

        /// <summary>
        /// DateTimeOffset keeps the offset sent in the JSON instead of converting the time to
        /// local.
        /// </summary>
        [JsonProperty("created")]
		public DateTimeOffset Created { get; set; }

        [JsonProperty("updated")]
		public DateTimeOffset Updated { get; set; }

        [JsonProperty("geometricalPartNumbers")]
		public List<GeometricalPartNumber> GeometricalPartNumbers { get; set; }

        [JsonProperty("sourceProduct")]
		public string SourceProduct { get; set; }

        /// <summary>
        /// Read as a long here, while DocumentResult holds the same key as a string.
        /// </summary>
        [JsonProperty("documentUpdatedVersion")]
		public long DocumentUpdatedVersion { get; set; }

        [JsonProperty("bomUpdatedVersion")]
		public long BomUpdatedVersion { get; set; }

        [JsonProperty("sourceVersionInfo")]
		public dynamic SourceVersionInfo { get; set; }

        /// <summary>
        /// Newtonsoft.Json reads and writes private fields that carry JsonProperty, so both
        /// documentType and type are serialized, each under its own key.
        /// </summary>
        [JsonProperty("documentType")]
		private string documentType;
		public string DocumentType
		{
			get
			{
				// Any non-null documentType wins. For example, JSON with type "bom" and no
				// documentType gives DocumentType "bom", while JSON that has both keys returns
				// documentType.
				return documentType == null ? type : documentType;
			}
			set
			{
				// Setting null here brings back the fallback to the type field.
				documentType = value;
			}
		}
		
		/// <summary>
		/// This field has no public accessor and is read only through the DocumentType fallback,
		/// but it is still written back under the "type" key.
		/// </summary>
		[JsonProperty("type")]
		private string type;

        [JsonProperty("partNumberPattern")]
		public dynamic PartNumberPattern { get; set; }

        /// <summary>
        /// This and the other plain bool flags read as false when their key is absent.
        /// </summary>
        [JsonProperty("autoPartNumbers")]
		public bool AutoPartNumbers { get; set; }

        [JsonProperty("uniquePartNumbers")]
		public bool UniquePartNumbers { get; set; }

        [JsonProperty("restrictNewRow")]
		public bool RestrictNewRow { get; set; }

        [JsonProperty("anonymousAccess")]
		public bool AnonymousAccess { get; set; }

        [JsonProperty("bomPartNumber")]
		public string BomPartNumber { get; set; }

        [JsonProperty("lockToInventory")]
		public bool LockToInventory { get; set; }

        [JsonProperty("versionId")]
		public dynamic VersionId { get; set; }

        [JsonProperty("itemsViewColumns")]
		public dynamic ItemsViewColumns { get; set; }

        [JsonProperty("configurationName")]
		public string ConfigurationName { get; set; }

        [JsonProperty("generationParams")]
		public GenerationParams GenerationParams { get; set; }

        [JsonProperty("released")]
		public bool IsReleased { get; set; }

        [JsonProperty("tla")]
		public bool Tla { get; set; }

        [JsonProperty("customizable")]
		public bool Customizable { get; set; }

        [JsonProperty("partNumberMappingProperty")]
		public dynamic PartNumberMappingProperty { get; set; }

		[JsonProperty("multiLevelViewConfig")]
		public  dynamic MultiLevelViewConfig { get; set; }

		[JsonProperty("productionBatch")]
		public bool ProductionBatch { get; set; }

		[JsonProperty("collectionName")]
		public string CollectionName { get; set; }

		[JsonProperty("customObjectTypeId")]
		public string CustomObjectTypeId { get; set; }

		[JsonProperty("designObject")]
		public bool DesignObject { get; set; }

		/// <summary>
		/// The same LockStatus shape that LockStatusDesign nests.
		/// </summary>
		[JsonProperty("lockStatus")]
		public LockStatus LockStatus { get; set; }
	}

	/// <summary>
	/// Values of SelsaRixDocument.ReferenceData, each keyed by a string in that dictionary.
	/// </summary>
	public class ReferenceData
	{
		[JsonProperty("geometricalPartNumbers")]
		public GeometricalPartNumbers GeometricalPartNumbers { get; set; }
	}

	public class ViewData
	{
		[JsonProperty("rowOrder")]
		public List<string> RowOrder { get; set; }
	}

	
}
