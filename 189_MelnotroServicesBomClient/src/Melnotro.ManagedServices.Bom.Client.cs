using System;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Melnotro.Services.Bom.Client
{
    /// <summary>
    /// Request payload for adding new item to Order BOM.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v12.0.0.0))")]
    public class AddOrderBomItemModel 
    {

        [Newtonsoft.Json.JsonProperty("guid", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }
    
        [Newtonsoft.Json.JsonProperty("bomRevision", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public BomRevisionOrderBomItemModel BomRevision { get; set; }
    
        [Newtonsoft.Json.JsonProperty("projectReleaseAssembly", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ProjectReleaseAssemblyOrderBomItemModel ProjectReleaseAssembly { get; set; }
    
        [Newtonsoft.Json.JsonProperty("quantity", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int? Quantity { get; set; }
    
        [Newtonsoft.Json.JsonProperty("type", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public OrderBomSourceItemType? Type { get; set; }
    
        [Newtonsoft.Json.JsonProperty("isBomRevision", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsBomRevision { get; set; }
    
        [Newtonsoft.Json.JsonProperty("isProjectReleaseAssembly", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsProjectReleaseAssembly { get; set; }
    
        [Newtonsoft.Json.JsonProperty("sourceMainVaultItemGuid", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string SourceMainVaultItemGuid { get; set; }
    
        [Newtonsoft.Json.JsonProperty("sourceVaultItemRevisionGuid", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string SourceVaultItemRevisionGuid { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v12.0.0.0))")]
    public class AfterUpdateRevisionStateModel 
    {
    
        [Newtonsoft.Json.JsonProperty("component", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public ComponentIdModel Component { get; set; }
    
        [Newtonsoft.Json.JsonProperty("componentRevision", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public ComponentRevisionIdModel ComponentRevision { get; set; }
    
        [Newtonsoft.Json.JsonProperty("componentTypeGuid", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ComponentTypeGuid { get; set; }
    
        [Newtonsoft.Json.JsonProperty("componentLinkedPart", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ComponentLinkedPartModel ComponentLinkedPart { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v12.0.0.0))")]
    public class AggregatedComponentParameterNameModel 
    {
    
        [Newtonsoft.Json.JsonProperty("hrid", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Hrid { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v12.0.0.0))")]
    public class AnnouncementModel 
    {
    
        [Newtonsoft.Json.JsonProperty("severity", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public AnnouncementSeverity? Severity { get; set; }
        
        [Newtonsoft.Json.JsonProperty("messageHtml", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        [System.Obsolete]
        public string MessageHtml { get; set; }
    
        [Newtonsoft.Json.JsonProperty("message", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Message { get; set; }
    
        [Newtonsoft.Json.JsonProperty("url", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Uri Url { get; set; }
    
        [Newtonsoft.Json.JsonProperty("urlLabel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string UrlLabel { get; set; }
    
        [Newtonsoft.Json.JsonProperty("capabilities", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.IDictionary<string, bool> Capabilities { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v12.0.0.0))")]
    public class AnnouncementsModel 
    {
    
        [Newtonsoft.Json.JsonProperty("announcements", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<AnnouncementModel> Announcements { get; set; }
        
        [Newtonsoft.Json.JsonProperty("createdAt", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTime? CreatedAt { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v12.0.0.0))")]
    public class ApplySupplierPresetBindingModel 
    {

        public ApplySupplierPresetBindingModel()
        {
            Preset = new BomSupplierPresetModel();
        }
    
        [Newtonsoft.Json.JsonProperty("preset", Required = Newtonsoft.Json.Required.Always)]
        public BomSupplierPresetModel Preset { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v12.0.0.0))")]
    public class Badge 
    {
    
        [Newtonsoft.Json.JsonProperty("iconUrl", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Uri IconUrl { get; set; }
    
        [Newtonsoft.Json.JsonProperty("description", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v12.0.0.0))")]
    public class BomAdvancedResultGridAttributeMappingModel 
    {
    
        [Newtonsoft.Json.JsonProperty("partNumber", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string PartNumber { get; set; }
    
        [Newtonsoft.Json.JsonProperty("manufacturer", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Manufacturer { get; set; }

        [Newtonsoft.Json.JsonProperty("description", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }

        [Newtonsoft.Json.JsonProperty("reach", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Reach { get; set; }

        [Newtonsoft.Json.JsonProperty("rohs", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Rohs { get; set; }

        [Newtonsoft.Json.JsonProperty("lifecycle", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Lifecycle { get; set; }

        [Newtonsoft.Json.JsonProperty("stock", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Stock { get; set; }

        [Newtonsoft.Json.JsonProperty("moq", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Moq { get; set; }

        [Newtonsoft.Json.JsonProperty("price", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Price { get; set; }
    
        [Newtonsoft.Json.JsonProperty("confidence", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Confidence { get; set; }
    
        [Newtonsoft.Json.JsonProperty("customPartSourceId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CustomPartSourceId { get; set; }
    
        [Newtonsoft.Json.JsonProperty("managedComponentRevisionGuid", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ManagedComponentRevisionGuid { get; set; }
    
        [Newtonsoft.Json.JsonProperty("compatibilityLevel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CompatibilityLevel { get; set; }
    
        [Newtonsoft.Json.JsonProperty("compatibilityLevelShort", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CompatibilityLevelShort { get; set; }

        [Newtonsoft.Json.JsonProperty("compatibilityLevelComments", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CompatibilityLevelComments { get; set; }

        [Newtonsoft.Json.JsonProperty("providerId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ProviderId { get; set; }

        [Newtonsoft.Json.JsonProperty("source", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Source { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v12.0.0.0))")]
    public class BomAdvancedResultGridModel 
    {
    
        [Newtonsoft.Json.JsonProperty("attributeMapping", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public BomAdvancedResultGridAttributeMappingModel AttributeMapping { get; set; }
    
        [Newtonsoft.Json.JsonProperty("grid", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public GridModel Grid { get; set; }
    
        [Newtonsoft.Json.JsonProperty("partExtraDataProviderAttributeMapping", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<PartExtraDataProviderAttributeMapping> PartExtraDataProviderAttributeMapping { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v12.0.0.0))")]
    public class BomAttributeMappingModel 
    {
    
        [Newtonsoft.Json.JsonProperty("manufacturer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Manufacturer { get; set; }

        [Newtonsoft.Json.JsonProperty("partNumber", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string PartNumber { get; set; }

        [Newtonsoft.Json.JsonProperty("internalPartNumber", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string InternalPartNumber { get; set; }

        [Newtonsoft.Json.JsonProperty("designator", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Designator { get; set; }

        [Newtonsoft.Json.JsonProperty("quantity", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Quantity { get; set; }

        [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty("description", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v12.0.0.0))")]
    public class BomAttributeMappingWithStatusModel 
    {
    
        [Newtonsoft.Json.JsonProperty("mapping", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public BomAttributeMappingModel Mapping { get; set; }
    
        [Newtonsoft.Json.JsonProperty("mappingStatus", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public BomMappingStatus? MappingStatus { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v12.0.0.0))")]
    public class BomCalculationsStateModel 
    {
    
        [Newtonsoft.Json.JsonProperty("globalAlternativesCountReadiness", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool? GlobalAlternativesCountReadiness { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v12.0.0.0))")]
    public class BomComponentResolutionSuggestionsModel 
    {
    
        [Newtonsoft.Json.JsonProperty("data", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.IDictionary<string, System.Collections.Generic.ICollection<ComponentSuggestionModel>> Data { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v12.0.0.0))")]
    public class BomDetailsEditModel 
    {
    
        [Newtonsoft.Json.JsonProperty("production", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ProductionModel Production { get; set; }
    
        [Newtonsoft.Json.JsonProperty("settings", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public SettingsModel Settings { get; set; }
    
        [Newtonsoft.Json.JsonProperty("bomSources", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<OrderBomSourceModel> BomSources { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v12.0.0.0))")]
    public class BomDetailsModel 
    {

        [Newtonsoft.Json.JsonProperty("guid", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        [Newtonsoft.Json.JsonProperty("bom", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public BomModel Bom { get; set; }

        [Newtonsoft.Json.JsonProperty("stats", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public BomStatsModel Stats { get; set; }

        [Newtonsoft.Json.JsonProperty("mappingStatus", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public BomMappingStatus? MappingStatus { get; set; }

        [Newtonsoft.Json.JsonProperty("perViewDisplayPreferences", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<DisplayPreferencesModel> PerViewDisplayPreferences { get; set; }

        [Newtonsoft.Json.JsonProperty("grid", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public GridModel Grid { get; set; }

        [Newtonsoft.Json.JsonProperty("libraryAttributeMapping", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public BomLibraryAttributeMappingModel LibraryAttributeMapping { get; set; }

        [Newtonsoft.Json.JsonProperty("cloudAttributeMapping", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.IDictionary<string, string> CloudAttributeMapping { get; set; }

        [Newtonsoft.Json.JsonProperty("calculatedAttributeMapping", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.IDictionary<string, string> CalculatedAttributeMapping { get; set; }

        [Newtonsoft.Json.JsonProperty("attributeMapping", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public BomAttributeMappingModel AttributeMapping { get; set; }

        [Newtonsoft.Json.JsonProperty("rowsWithResolutionSuggestions", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.IDictionary<string, bool?> RowsWithResolutionSuggestions { get; set; }

        [Newtonsoft.Json.JsonProperty("supplierAttributeMapping", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<SupplierAttributeMapping> SupplierAttributeMapping { get; set; }

        [Newtonsoft.Json.JsonProperty("revision", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public BomRevisionWithMappedStatus Revision { get; set; }

        [Newtonsoft.Json.JsonProperty("revisions", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<BomRevisionWithMappedStatus> Revisions { get; set; }

        [Newtonsoft.Json.JsonProperty("componentResolutionSuggestions", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public BomComponentResolutionSuggestionsModel ComponentResolutionSuggestions { get; set; }

        [Newtonsoft.Json.JsonProperty("announcements", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<AnnouncementModel> Announcements { get; set; }

        [Newtonsoft.Json.JsonProperty("partExtraDataProviderAttributeMapping", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<PartExtraDataProviderAttributeMapping> PartExtraDataProviderAttributeMapping { get; set; }

        [Newtonsoft.Json.JsonProperty("customAttributeMapping", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.IDictionary<string, string> CustomAttributeMapping { get; set; }

        [Newtonsoft.Json.JsonProperty("healthCheckSettings", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.IDictionary<string, BomItemHealthCheckSettingsModel> HealthCheckSettings { get; set; }

        [Newtonsoft.Json.JsonProperty("componentParameterNames", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<AggregatedComponentParameterNameModel> ComponentParameterNames { get; set; }

        [Newtonsoft.Json.JsonProperty("references", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [System.Obsolete]
        public System.Collections.Generic.IDictionary<string, System.Collections.Generic.IDictionary<string, BomItemReferencesModel>> References { get; set; }
    }
}
