using Microsoft.Extensions.Logging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;


namespace Melnotro.Services.Bom.Client
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NSwag", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v12.0.0.0))")]
    public interface IBomClient
    {
        System.Threading.Tasks.Task<AnnouncementsModel> GetAnnouncementsAsync();

        System.Threading.Tasks.Task<AnnouncementsModel> GetAnnouncementsAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomCalculationsStateModel> GetBomCalculationsStateByGuidAsync(string bomGuid);

        System.Threading.Tasks.Task<BomCalculationsStateModel> GetBomCalculationsStateByGuidAsync(string bomGuid, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<ComponentsFromBomItemCreationData> GetBomItemComponentDataForCreationAsync(string rowId, string bomGuid);

        System.Threading.Tasks.Task<ComponentsFromBomItemCreationData> GetBomItemComponentDataForCreationAsync(string rowId, string bomGuid, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<ComponentsFromBomItemCreationData> GetBomItemsComponentDataForCreationAsync(string bomGuid);

        System.Threading.Tasks.Task<ComponentsFromBomItemCreationData> GetBomItemsComponentDataForCreationAsync(string bomGuid, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomDetailsModel> CreateComponentsFromBomItemsAsync(string bomGuid, ComponentsFromBomItemsBindingModel body);

        System.Threading.Tasks.Task<BomDetailsModel> CreateComponentsFromBomItemsAsync(string bomGuid, ComponentsFromBomItemsBindingModel body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomDetailsModel> GetBomDetailsByGuidAsync(string bomGuid);

        System.Threading.Tasks.Task<BomDetailsModel> GetBomDetailsByGuidAsync(string bomGuid, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomDetailsModel> UpdateBomDetailsByGuidAsync(string bomGuid, BomDetailsEditModel body);

        System.Threading.Tasks.Task<BomDetailsModel> UpdateBomDetailsByGuidAsync(string bomGuid, BomDetailsEditModel body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomDetailsModel> GetBomDetailsByRevisionGuidAsync(string bomGuid, string bomRevisionGuid);

        System.Threading.Tasks.Task<BomDetailsModel> GetBomDetailsByRevisionGuidAsync(string bomGuid, string bomRevisionGuid, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<DisplayPreferencesModel> GetDisplayPreferencesForViewAsync(string bomGuid, string viewId);

        System.Threading.Tasks.Task<DisplayPreferencesModel> GetDisplayPreferencesForViewAsync(string bomGuid, string viewId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<DisplayPreferencesModel> UpdateDisplayPreferencesForViewAsync(string bomGuid, string viewId, DisplayPreferencesUpdateModel body);

        System.Threading.Tasks.Task<DisplayPreferencesModel> UpdateDisplayPreferencesForViewAsync(string bomGuid, string viewId, DisplayPreferencesUpdateModel body, System.Threading.CancellationToken cancellationToken);

        [System.Obsolete]
        System.Threading.Tasks.Task DownloadRevisionGETAsync(string revisionGuid, string bomGuid, string supplierId);

        [System.Obsolete]
        System.Threading.Tasks.Task DownloadRevisionGETAsync(string revisionGuid, string bomGuid, string supplierId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task DownloadRevisionPOSTAsync(string revisionGuid, string bomGuid, BomDownloadBindingModel body);

        System.Threading.Tasks.Task DownloadRevisionPOSTAsync(string revisionGuid, string bomGuid, BomDownloadBindingModel body, System.Threading.CancellationToken cancellationToken);

        [System.Obsolete]
        System.Threading.Tasks.Task DownloadBomGETAsync(string bomGuid, string supplierId);

        [System.Obsolete]
        System.Threading.Tasks.Task DownloadBomGETAsync(string bomGuid, string supplierId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task DownloadBomPOSTAsync(string bomGuid, BomDownloadBindingModel body);

        System.Threading.Tasks.Task DownloadBomPOSTAsync(string bomGuid, BomDownloadBindingModel body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomDetailsWithEnsureAlternatesResultModel> EnsureAlternatesForBomAsync(string bomGuid, EnsureAlternatesBomBindingModel body);

        System.Threading.Tasks.Task<BomDetailsWithEnsureAlternatesResultModel> EnsureAlternatesForBomAsync(string bomGuid, EnsureAlternatesBomBindingModel body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomDetailsModel> UpdateGridCellAsync(string bomGuid, GridCellEditBindingModel body);

        System.Threading.Tasks.Task<BomDetailsModel> UpdateGridCellAsync(string bomGuid, GridCellEditBindingModel body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomDetailsModel> BatchUpdateGridCellsAsync(string bomGuid, GridBatchUpdateBindingModel body);

        System.Threading.Tasks.Task<BomDetailsModel> BatchUpdateGridCellsAsync(string bomGuid, GridBatchUpdateBindingModel body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<MultipleSelectionMarkersModel> GetMultipleSelectionMarkersAsync(string bomGuid, MultipleSelectionMarkersBindingModel body);

        System.Threading.Tasks.Task<MultipleSelectionMarkersModel> GetMultipleSelectionMarkersAsync(string bomGuid, MultipleSelectionMarkersBindingModel body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<GridCellSelectValuesModel> GetGridCellSelectValuesAsync(string columnId, string rowId, string bomGuid);

        System.Threading.Tasks.Task<GridCellSelectValuesModel> GetGridCellSelectValuesAsync(string columnId, string rowId, string bomGuid, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<GridColumnAddedModel> CreateGridColumnAsync(string bomGuid, GridColumnCreateBindingModel body);

        System.Threading.Tasks.Task<GridColumnAddedModel> CreateGridColumnAsync(string bomGuid, GridColumnCreateBindingModel body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<GridColumnModel> UpdatedGridColumnAsync(string columnId, string bomGuid, GridColumnEditBodyBindingModel body);

        System.Threading.Tasks.Task<GridColumnModel> UpdatedGridColumnAsync(string columnId, string bomGuid, GridColumnEditBodyBindingModel body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomDetailsModel> DeleteGridColumnAsync(string columnId, string bomGuid);

        System.Threading.Tasks.Task<BomDetailsModel> DeleteGridColumnAsync(string columnId, string bomGuid, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomDetailsModel> BatchUpdateColumnCellsAsync(string columnId, string bomGuid, GridColumnBatchValueBindingModel body);

        System.Threading.Tasks.Task<BomDetailsModel> BatchUpdateColumnCellsAsync(string columnId, string bomGuid, GridColumnBatchValueBindingModel body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomDetailsModel> SetComponentForBomItemAsync(string rowId, string bomGuid, ComponentForBomItemBindingModel body);

        System.Threading.Tasks.Task<BomDetailsModel> SetComponentForBomItemAsync(string rowId, string bomGuid, ComponentForBomItemBindingModel body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomDetailsModel> RemoveComponentForBomItemAsync(string rowId, string bomGuid);

        System.Threading.Tasks.Task<BomDetailsModel> RemoveComponentForBomItemAsync(string rowId, string bomGuid, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<UpdateRevisionModel> GetBomItemComponentDataForUpdateRevisionAsync(string rowId, string bomGuid);

        System.Threading.Tasks.Task<UpdateRevisionModel> GetBomItemComponentDataForUpdateRevisionAsync(string rowId, string bomGuid, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomDetailsModel> UpdateBomItemHealthcheckAsync(string rowId, string bomGuid, BomItemHealthcheckEditModel body);

        System.Threading.Tasks.Task<BomDetailsModel> UpdateBomItemHealthcheckAsync(string rowId, string bomGuid, BomItemHealthcheckEditModel body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomDetailsModel> SetPartForBomItemAsync(string rowId, string bomGuid, PatchPartForBomItemBindingModel body);

        System.Threading.Tasks.Task<BomDetailsModel> SetPartForBomItemAsync(string rowId, string bomGuid, PatchPartForBomItemBindingModel body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomItemPropertiesModel> GetBomItemPartPropertiesAsync(string rowId, string bomGuid);

        System.Threading.Tasks.Task<BomItemPropertiesModel> GetBomItemPartPropertiesAsync(string rowId, string bomGuid, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomItemPropertiesModel> GetBomItemPartPropertiesForRevisionAsync(string rowId, string bomGuid, string bomRevisionGuid);

        System.Threading.Tasks.Task<BomItemPropertiesModel> GetBomItemPartPropertiesForRevisionAsync(string rowId, string bomGuid, string bomRevisionGuid, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomItemPropertiesModel> GetPartPropertiesAsync(string partId, string rowId, string bomGuid, string manufacturer, string partNumber);

        System.Threading.Tasks.Task<BomItemPropertiesModel> GetPartPropertiesAsync(string partId, string rowId, string bomGuid, string manufacturer, string partNumber, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomItemAlternatesPropertiesModel> GetAlternatesForPartPropertiesAsync(string rowId, string bomGuid);

        System.Threading.Tasks.Task<BomItemAlternatesPropertiesModel> GetAlternatesForPartPropertiesAsync(string rowId, string bomGuid, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomItemAlternatesPropertiesModel> GetAlternatesForRevisionPartPropertiesAsync(string rowId, string bomGuid, string bomRevisionGuid);

        System.Threading.Tasks.Task<BomItemAlternatesPropertiesModel> GetAlternatesForRevisionPartPropertiesAsync(string rowId, string bomGuid, string bomRevisionGuid, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<ResolutionSuggestionsDetailedModel> GetResolutionSuggestionsDetailedAsync(string rowId, string bomGuid);

        System.Threading.Tasks.Task<ResolutionSuggestionsDetailedModel> GetResolutionSuggestionsDetailedAsync(string rowId, string bomGuid, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<PartAlternativesDetailedModel> GetPartAlternativesDetailedAsync(string rowId, string bomGuid, System.Collections.Generic.IEnumerable<string> providers);

        System.Threading.Tasks.Task<PartAlternativesDetailedModel> GetPartAlternativesDetailedAsync(string rowId, string bomGuid, System.Collections.Generic.IEnumerable<string> providers, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<PartAlternativesDetailedModel> PartChoiceListAsync(string rowId, string bomGuid);

        System.Threading.Tasks.Task<PartAlternativesDetailedModel> PartChoiceListAsync(string rowId, string bomGuid, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<PartAdvancedSearchResultModel> GetPartDiscoverAsync(string rowId, string bomGuid, System.Collections.Generic.IEnumerable<string> term);

        System.Threading.Tasks.Task<PartAdvancedSearchResultModel> GetPartDiscoverAsync(string rowId, string bomGuid, System.Collections.Generic.IEnumerable<string> term, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task SetBomItemPartExtraDataSettingAsync(string rowId, string bomGuid, SetBomItemPartExtraDataSettingRequest body);

        System.Threading.Tasks.Task SetBomItemPartExtraDataSettingAsync(string rowId, string bomGuid, SetBomItemPartExtraDataSettingRequest body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task SetBomItemPartExtraDataSettingForRevisionAsync(string rowId, string bomGuid, string bomRevisionGuid, SetBomItemPartExtraDataSettingRequest body);

        System.Threading.Tasks.Task SetBomItemPartExtraDataSettingForRevisionAsync(string rowId, string bomGuid, string bomRevisionGuid, SetBomItemPartExtraDataSettingRequest body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task SetPartExtraDataSettingAsync(string partId, string rowId, string bomGuid, string manufacturer, string partNumber, SetBomItemPartExtraDataSettingRequest body);

        System.Threading.Tasks.Task SetPartExtraDataSettingAsync(string partId, string rowId, string bomGuid, string manufacturer, string partNumber, SetBomItemPartExtraDataSettingRequest body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomDetailsModel> CreateGridRowAsync(string bomGuid);

        System.Threading.Tasks.Task<BomDetailsModel> CreateGridRowAsync(string bomGuid, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomDetailsModel> CreateGridRowWithParentIdAsync(string parentId, string bomGuid);

        System.Threading.Tasks.Task<BomDetailsModel> CreateGridRowWithParentIdAsync(string parentId, string bomGuid, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomDetailsModel> DeleteGridRowAsync(string rowId, string bomGuid);

        System.Threading.Tasks.Task<BomDetailsModel> DeleteGridRowAsync(string rowId, string bomGuid, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomDetailsModel> CreateGridRowWithCellsAsync(string bomGuid, GridNewRowCellBindingModel body);

        System.Threading.Tasks.Task<BomDetailsModel> CreateGridRowWithCellsAsync(string bomGuid, GridNewRowCellBindingModel body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomDetailsModel> CreateGridRowWithParentIdAndCellsAsync(string parentId, string bomGuid, GridNewRowCellBindingModel body);

        System.Threading.Tasks.Task<BomDetailsModel> CreateGridRowWithParentIdAndCellsAsync(string parentId, string bomGuid, GridNewRowCellBindingModel body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<GridSuggestionModel>> GetPartNumberSuggestionsByInputAsync(string bomGuid, string rowId, string inputText);

        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<GridSuggestionModel>> GetPartNumberSuggestionsByInputAsync(string bomGuid, string rowId, string inputText, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<PartSuggestionsModel> GetResolutionSuggestionsAsync(string bomGuid, string rowId);

        System.Threading.Tasks.Task<PartSuggestionsModel> GetResolutionSuggestionsAsync(string bomGuid, string rowId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<GridSuggestionModel>> GetAlternatesSuggestionsAsync(string rowId, string bomGuid);

        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<GridSuggestionModel>> GetAlternatesSuggestionsAsync(string rowId, string bomGuid, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomAttributeMappingWithStatusModel> UpdateBomMappingAsync(string bomGuid, BomMappingBindingModel body);

        System.Threading.Tasks.Task<BomAttributeMappingWithStatusModel> UpdateBomMappingAsync(string bomGuid, BomMappingBindingModel body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomAttributeMappingWithStatusModel> AcceptFoundAlternatesDuringMappingAsync(string bomGuid, AcceptFoundAlternatesBindingModel body);

        System.Threading.Tasks.Task<BomAttributeMappingWithStatusModel> AcceptFoundAlternatesDuringMappingAsync(string bomGuid, AcceptFoundAlternatesBindingModel body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomPropertiesModel> GetBomPropertiesByGuidAsync(string bomGuid);

        System.Threading.Tasks.Task<BomPropertiesModel> GetBomPropertiesByGuidAsync(string bomGuid, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<GetEntityPropertiesWithBomContextResponse> GetBomExplorerPropertiesByGuidAsync(string bomGuid);

        System.Threading.Tasks.Task<GetEntityPropertiesWithBomContextResponse> GetBomExplorerPropertiesByGuidAsync(string bomGuid, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomRevisionModel> CreateBomRevisionAsync(string bomGuid, BomRevisionCreateModel body);

        System.Threading.Tasks.Task<BomRevisionModel> CreateBomRevisionAsync(string bomGuid, BomRevisionCreateModel body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomRevisionModel> UpdateBomRevisionAsync(string bomGuid, string bomRevisionGuid, BomRevisionUpdateModel body);

        System.Threading.Tasks.Task<BomRevisionModel> UpdateBomRevisionAsync(string bomGuid, string bomRevisionGuid, BomRevisionUpdateModel body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task RevertBomToRevisionAsync(string bomGuid, string bomRevisionGuid);

        System.Threading.Tasks.Task RevertBomToRevisionAsync(string bomGuid, string bomRevisionGuid, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomNextRevisionModel> GetNextBomRevisionHridAsync(string bomGuid);

        System.Threading.Tasks.Task<BomNextRevisionModel> GetNextBomRevisionHridAsync(string bomGuid, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<BomModel>> BomsAsync(bool deleted);

        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<BomModel>> BomsAsync(bool deleted, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomModel> GetBomByGuidAsync(string bomGuid);

        System.Threading.Tasks.Task<BomModel> GetBomByGuidAsync(string bomGuid, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task RemoveBomByGuidAsync(string bomGuid);

        System.Threading.Tasks.Task RemoveBomByGuidAsync(string bomGuid, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomSettingsDisplayModel> GetBomSettingsAsync(string bomGuid);

        System.Threading.Tasks.Task<BomSettingsDisplayModel> GetBomSettingsAsync(string bomGuid, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<SuppliersCoverageModel> GetSuppliersCoverageAsync(string bomGuid);

        System.Threading.Tasks.Task<SuppliersCoverageModel> GetSuppliersCoverageAsync(string bomGuid, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<SupplierPresetsModel> GetSuppliersPresetsAsync(string bomGuid);

        System.Threading.Tasks.Task<SupplierPresetsModel> GetSuppliersPresetsAsync(string bomGuid, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApplySupplierPresetAsync(string bomGuid, ApplySupplierPresetBindingModel body);

        System.Threading.Tasks.Task ApplySupplierPresetAsync(string bomGuid, ApplySupplierPresetBindingModel body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomOctocartCartListModel> BuyPartsInOctocartAsync(string bomGuid, string supplierId, bool? preview);

        System.Threading.Tasks.Task<BomOctocartCartListModel> BuyPartsInOctocartAsync(string bomGuid, string supplierId, bool? preview, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task InvalidateCacheAsync();

        System.Threading.Tasks.Task InvalidateCacheAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ReportDataQualityIssueAsync(DataQualityIssueModel body);

        System.Threading.Tasks.Task ReportDataQualityIssueAsync(DataQualityIssueModel body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomDictionariesModel> GetDictionariesAsync();

        System.Threading.Tasks.Task<BomDictionariesModel> GetDictionariesAsync(System.Threading.CancellationToken cancellationToken);

        Task GetBasicHealthCheckAsync();

        Task GetBasicHealthCheckAsync(System.Threading.CancellationToken cancellationToken);

        Task<FileResponse> ExportSystemBomAsync(string bomGuid);

        Task<FileResponse> ExportSystemBomAsync(string bomGuid, System.Threading.CancellationToken cancellationToken);

        Task<FileResponse> ExportSystemBomRevisionAsync(string bomGuid, string bomRevisionGuid);

        Task<FileResponse> ExportSystemBomRevisionAsync(string bomGuid, string bomRevisionGuid, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomModel> ImportDesignBomAsync(DesignImportModel body);

        System.Threading.Tasks.Task<BomModel> ImportDesignBomAsync(DesignImportModel body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomModel> ImportReleaseBomAsync(ReleaseImportModel body);

        System.Threading.Tasks.Task<BomModel> ImportReleaseBomAsync(ReleaseImportModel body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomModel> RefreshDesignBomAsync(string bomGuid, RefreshDesignBomModel body);

        System.Threading.Tasks.Task<BomModel> RefreshDesignBomAsync(string bomGuid, RefreshDesignBomModel body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomDetailsModel> CheckConsolidationCorrectnessAsync(string bomGuid);

        System.Threading.Tasks.Task<BomDetailsModel> CheckConsolidationCorrectnessAsync(string bomGuid, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomDetailsModel> ConsolidateOrderBomRowsAsync(string rowId, string bomGuid, OrderBomConsolidateRowsBindingModel body);

        System.Threading.Tasks.Task<BomDetailsModel> ConsolidateOrderBomRowsAsync(string rowId, string bomGuid, OrderBomConsolidateRowsBindingModel body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomDetailsModel> ExtractOrderBomRowsAsync(string rowId, string bomGuid, OrderBomExtractRowsBindingModel body);

        System.Threading.Tasks.Task<BomDetailsModel> ExtractOrderBomRowsAsync(string rowId, string bomGuid, OrderBomExtractRowsBindingModel body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<OrderBomModel> CreateOrderBomAsync(OrderBomCreateBindingModel body);

        System.Threading.Tasks.Task<OrderBomModel> CreateOrderBomAsync(OrderBomCreateBindingModel body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomDetailsModel> UpdateOrderBomSourceAsync(string sourceId, string bomGuid, OrderBomSourceUpdateBindingModel body);

        System.Threading.Tasks.Task<BomDetailsModel> UpdateOrderBomSourceAsync(string sourceId, string bomGuid, OrderBomSourceUpdateBindingModel body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomDetailsModel> BuildWhereUsedReportAsync(BomGuidsBindingModel body);

        System.Threading.Tasks.Task<BomDetailsModel> BuildWhereUsedReportAsync(BomGuidsBindingModel body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task DownloadWhereUsedReportAsync(BomGuidsBindingModel body);

        System.Threading.Tasks.Task DownloadWhereUsedReportAsync(BomGuidsBindingModel body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<PartAdvancedSearchResultModel> GetPartSearchPostVariantAsync(SearchPartsBindingModel body);

        System.Threading.Tasks.Task<PartAdvancedSearchResultModel> GetPartSearchPostVariantAsync(SearchPartsBindingModel body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task SetWorkspaceSettingsAsync(WorkspaceSettingsModel body);

        System.Threading.Tasks.Task SetWorkspaceSettingsAsync(WorkspaceSettingsModel body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<WorkspaceSettingsModel> GetWorkspaceSettingsAsync();

        System.Threading.Tasks.Task<WorkspaceSettingsModel> GetWorkspaceSettingsAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomModel> OnUploadAsync(FileParameter bomFile, FileParameter formFile, string name, string description, string parentFolder, string designSourceData_DesignId, string designSourceData_VariantName, string designSourceData_AssemblyRevisionId, string designSourceData_SourceRevisionId, bool? skipCustomHeaderMappings);

        System.Threading.Tasks.Task<BomModel> OnUploadAsync(FileParameter bomFile, FileParameter formFile, string name, string description, string parentFolder, string designSourceData_DesignId, string designSourceData_VariantName, string designSourceData_AssemblyRevisionId, string designSourceData_SourceRevisionId, bool? skipCustomHeaderMappings, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomModel> OnUploadSampleAsync(string sampleName, string folderGuid);

        System.Threading.Tasks.Task<BomModel> OnUploadSampleAsync(string sampleName, string folderGuid, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<BomModel> OnUploadDefaultSampleAsync(string folderGuid);

        System.Threading.Tasks.Task<BomModel> OnUploadDefaultSampleAsync(string folderGuid, System.Threading.CancellationToken cancellationToken);
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v12.0.0.0))")]
    public enum IssueSeverityLevel
    {
        [System.Runtime.Serialization.EnumMember(Value = @"undefined")]
        Undefined = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"fatal")]
        Fatal = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"error")]
        Error = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"warning")]
        Warning = 3,
        [System.Runtime.Serialization.EnumMember(Value = @"information")]
        Information = 4,
        [System.Runtime.Serialization.EnumMember(Value = @"success")]
        Success = 5,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v12.0.0.0))")]
    public enum ManufacturerPartLifecycleRiskLevel
    {
        [System.Runtime.Serialization.EnumMember(Value = @"unknown")]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"noRisk")]
        NoRisk = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"medium")]
        Medium = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"high")]
        High = 3,
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v12.0.0.0))")]
    public enum ManufacturerPartParameterError
    {
        [System.Runtime.Serialization.EnumMember(Value = @"none")]
        None = 0,
        [System.Runtime.Serialization.EnumMember(Value = @"partWasNotFound")]
        PartWasNotFound = 1,
        [System.Runtime.Serialization.EnumMember(Value = @"paymentRequired")]
        PaymentRequired = 2,
        [System.Runtime.Serialization.EnumMember(Value = @"externalProviderFailed")]
        ExternalProviderFailed = 3,
        [System.Runtime.Serialization.EnumMember(Value = @"quotaLimitReached")]
        QuotaLimitReached = 4,
        [System.Runtime.Serialization.EnumMember(Value = @"accessDenied")]
        AccessDenied = 5,
    }
}
