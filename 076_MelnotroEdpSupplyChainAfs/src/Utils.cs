/*
 * Converts part catalog service DTOs into the local supply-chain contract models, and turns a few
 * local request models back into service DTOs. Most public entry points take a service response or
 * collection and hand each element to a private FromDto overload chosen by parameter type, and
 * those overloads call further FromDto overloads for nested objects and enums. Collections mostly
 * stay null when the input is null, and enum conversions use switch expressions that fall back to
 * an Unknown, Undefined or default member. The only outside state used is the process-wide part
 * manager, read when a part's provider is resolved by GUID. The provider list returned by
 * GetProviders can be passed to GetLifecyclesProviders to attach icons to lifecycles.
 */
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto.Categories;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;

namespace Melnotro.Edp.SupplyChain.Afs;

public static class Utils
{
    /// <summary>
    /// Projects each service parameter to a Parameter built from its name, value and unit. A null
    /// input gives an empty list rather than null, so ManufacturerPart.Parameters gets a list even
    /// when the service sends no parameters.
    /// </summary>
    public static IList<Parameter>? GetParameters(
        IEnumerable<Services.PartCatalog.Contracts.Dto.DynamicData.PartParameter>? parameters)
    {
        return parameters?
                   .Select(t => new Parameter(t.Name, t.Value, t.ParamUnit))
                   .ToList() ??
               new List<Parameter>();
    }

    /// <summary>
    /// A null input gives null. Each item goes through the value-result overload, which builds the
    /// parameter metadata, the manufacturer part key, the converted value and the status.
    /// </summary>
    public static IList<PartExtraParameterValueResult>? GetExtraParameters(IReadOnlyList<Services.PartCatalog.Contracts.Dto.PartExtraData.PartExtraParameterValueResult>? extraParameters)
    {
        return extraParameters?.Select(FromDto).ToList();
    }

    /// <summary>
    /// Extension form for a whole query response. A null Results list stays null instead of
    /// becoming empty.
    /// </summary>
    public static QueryPartExtraParametersResult FromDto(this Services.PartCatalog.Contracts.Dto.PartExtraData.QueryPartExtraParametersResponse extraParametersResponse)
    {
        return new QueryPartExtraParametersResult
        {
            Results = extraParametersResponse.Results?.Select(FromDto).ToList()
        };
    }

    /// <summary>
    /// Returns null when either the response or its Providers list is null. Each provider is
    /// converted together with its items, and the returned list can be passed as the providers
    /// argument of GetLifecyclesProviders.
    /// </summary>
    public static IReadOnlyList<PartExtraDataProvider>? GetProviders(Services.PartCatalog.Contracts.Dto.PartExtraData.GetPartExtraDataResponse? partExtraData)
        => partExtraData?.Providers?.Select(FromDto).ToList();

    /// <summary>
    /// RevisionGuids is turned into an array with ToArray, which builds a new array. A null
    /// RevisionGuids stays null.
    /// </summary>
    public static Services.PartCatalog.Contracts.Dto.DynamicData.ComponentGetDetails ToDto(ComponentGetDetails source)
    {
        return new Services.PartCatalog.Contracts.Dto.DynamicData.ComponentGetDetails
        {
            ComponentGuid = source.ComponentGuid,
            RevisionGuids = source.RevisionGuids?.ToArray(),
        };
    }

    /// <summary>
    /// Field names change on the way: Sku becomes SupplierPartNumber, and PriceItems become
    /// PriceBreaks through the price item overload. The custom pricing status goes through its own
    /// enum mapping rather than a cast.
    /// </summary>
    public static SupplierPart FromDto(Services.PartCatalog.Contracts.Dto.DynamicData.SupplierPart supplierPart)
    {
        var supplier = new SupplierPart
        {
            SupplierName = supplierPart.SupplierName,
            SupplierPartNumber = supplierPart.Sku,
            Currency = supplierPart.Currency,
            SupplierUrl = supplierPart.SupplierUrl,
            AvailableQuantity = supplierPart.AvailableQuantity,
            LastUpdatedAt = supplierPart.LastUpdatedAt,
            LastUpdated = supplierPart.LastUpdated,
            PriceBreaks = supplierPart.PriceItems?.Select(FromDto).ToList(),
            CustomPricingStatus = FromDto(supplierPart.CustomPricingStatus),
            OfferId = supplierPart.OfferId
        };
        return supplier;
    }

    /// <summary>
    /// Three named members map across by name. Any other value falls to Undefined, so the local
    /// enum never receives an unrecognised service value.
    /// </summary>
    private static Contracts.Dto.ExtraData.CustomPricingStatus FromDto(Services.PartCatalog.Contracts.Dto.Common.CustomPricingStatus dto)
    {
        return dto switch
        {
            Services.PartCatalog.Contracts.Dto.Common.CustomPricingStatus.AvailableSkipped => Contracts.Dto.ExtraData.CustomPricingStatus.AvailableSkipped,
            Services.PartCatalog.Contracts.Dto.Common.CustomPricingStatus.ApiCallsExceeded => Contracts.Dto.ExtraData.CustomPricingStatus.ApiCallsExceeded,
            Services.PartCatalog.Contracts.Dto.Common.CustomPricingStatus.ErrorsOccured =>    Contracts.Dto.ExtraData.CustomPricingStatus.ErrorsOccured,
            _ => Contracts.Dto.ExtraData.CustomPricingStatus.Undefined,
        };
    }

    /// <summary>
    /// BreakQuantity is stored as Quantity. Currency and location are kept on each break, so one
    /// supplier's breaks can differ in currency.
    /// </summary>
    private static PriceBreak FromDto(Services.PartCatalog.Contracts.Dto.DynamicData.PriceItem priceItem)
    {
        return new PriceBreak
        {
            Price = priceItem.Price,
            Quantity = priceItem.BreakQuantity,
            Currency = priceItem.Currency,
            Location = priceItem.Location
        };
    }

    /// <summary>
    /// Each item in Items is converted through the item overload, and a null Items stays null. The
    /// icon URLs are copied as given, and PngIcon32x32Url is what GetLifecyclesProviders later
    /// copies onto lifecycles.
    /// </summary>
    private static PartExtraDataProvider FromDto(Services.PartCatalog.Contracts.Dto.PartExtraData.PartExtraDataProvider dto)
    {
        return new PartExtraDataProvider
        {
            Description = dto.Description,
            GetDataActionHint = dto.GetDataActionHint,
            GetDataActionName = dto.GetDataActionName,
            Id = dto.Id,
            Items = dto.Items?.Select(FromDto).ToList(),
            Name = dto.Name,
            PngIcon16x16Url = dto.PngIcon16x16Url,
            PngIcon32x32Url = dto.PngIcon32x32Url,
            SvgIconUrl = dto.SvgIconUrl
        };
    }

    /// <summary>
    /// Type, paid level and parameter attributes each go through their own overload. The attributes
    /// overload returns null for null input, so an item without attributes keeps null.
    /// </summary>
    private static PartExtraDataItem FromDto(Services.PartCatalog.Contracts.Dto.PartExtraData.PartExtraDataItem dto)
    {
        return new PartExtraDataItem
        {
            Name = dto.Name,
            Id = dto.Id,
            Description = dto.Description,
            Type = FromDto(dto.Type),
            PaidLevel = FromDto(dto.PaidLevel),
            ParameterAttributes = FromDto(dto.ParameterAttributes)
        };
    }

    /// <summary>
    /// Purchased and Demo map by name. Every other service value becomes Unknown.
    /// </summary>
    private static PartExtraDataParameterPaidLevel FromDto(Services.PartCatalog.Contracts.Dto.PartExtraData.PartExtraParametersPaidLevel dto)
    {
        return dto switch
        {
            Services.PartCatalog.Contracts.Dto.PartExtraData.PartExtraParametersPaidLevel.Purchased =>
                PartExtraDataParameterPaidLevel.Purchased,
            Services.PartCatalog.Contracts.Dto.PartExtraData.PartExtraParametersPaidLevel.Demo =>
                PartExtraDataParameterPaidLevel.Demo,
            _ => PartExtraDataParameterPaidLevel.Unknown
        };
    }

    /// <summary>
    /// The null check comes first so the nested overloads never see a missing object. DataType
    /// always maps to a member, while Category can stay null through its nullable overload.
    /// </summary>
    private static PartExtraDataParameterAttributes? FromDto(Services.PartCatalog.Contracts.Dto.PartExtraData.PartExtraDataParameterAttributes? dto)
    {
        if (dto == null)
        {
            return null;
        }

        return new PartExtraDataParameterAttributes
        {
            DataType = FromDto(dto.DataType),
            Category = FromDto(dto.Category),
            CanApplyAsComponentParameter = dto.CanApplyAsComponentParameter
        };
    }

    /// <summary>
    /// Float, Int, Boolean and String map by name. Any other value becomes Unknown.
    /// </summary>
    private static PartExtraDataParameterDataType FromDto(Services.PartCatalog.Contracts.Dto.PartExtraData.PartExtraDataParameterDataType dto)
    {
        return dto switch
        {
            Services.PartCatalog.Contracts.Dto.PartExtraData.PartExtraDataParameterDataType.Float =>
                PartExtraDataParameterDataType.Float,
            Services.PartCatalog.Contracts.Dto.PartExtraData.PartExtraDataParameterDataType.Int =>
                PartExtraDataParameterDataType.Int,
            Services.PartCatalog.Contracts.Dto.PartExtraData.PartExtraDataParameterDataType.Boolean =>
                PartExtraDataParameterDataType.Boolean,
            Services.PartCatalog.Contracts.Dto.PartExtraData.PartExtraDataParameterDataType.String =>
                PartExtraDataParameterDataType.String,
            _ => PartExtraDataParameterDataType.Unknown
        };
    }

    /// <summary>
    /// Five item kinds map by name, and anything else becomes Unknown. Document and Documentation
    /// are separate cases on both sides.
    /// </summary>
    private static PartExtraDataItemType FromDto(Services.PartCatalog.Contracts.Dto.PartExtraData.PartExtraDataItemType dto)
    {
        return dto switch
        {
            Services.PartCatalog.Contracts.Dto.PartExtraData.PartExtraDataItemType.Document =>
                PartExtraDataItemType.Document,
            Services.PartCatalog.Contracts.Dto.PartExtraData.PartExtraDataItemType.Parameters =>
                PartExtraDataItemType.Parameters,
            Services.PartCatalog.Contracts.Dto.PartExtraData.PartExtraDataItemType.Lifecycle =>
                PartExtraDataItemType.Lifecycle,
            Services.PartCatalog.Contracts.Dto.PartExtraData.PartExtraDataItemType.Documentation =>
                PartExtraDataItemType.Documentation,
            Services.PartCatalog.Contracts.Dto.PartExtraData.PartExtraDataItemType.Compliance =>
                PartExtraDataItemType.Compliance,
            _ => PartExtraDataItemType.Unknown
        };
    }

    /// <summary>
    /// A missing category returns null before the switch runs. A present value that matches none of
    /// the three named cases falls back to Generic rather than to an unknown member, so Generic
    /// also covers unrecognised values.
    /// </summary>
    private static PartExtraDataParameterCategory? FromDto(Services.PartCatalog.Contracts.Dto.PartExtraData.PartExtraDataParameterCategory? dto)
    {
        if (!dto.HasValue)
        {
            return null;
        }

        return dto switch
        {
            Services.PartCatalog.Contracts.Dto.PartExtraData.PartExtraDataParameterCategory.Generic =>
                PartExtraDataParameterCategory.Generic,
            Services.PartCatalog.Contracts.Dto.PartExtraData.PartExtraDataParameterCategory.Estimated =>
                PartExtraDataParameterCategory.Estimated,
            Services.PartCatalog.Contracts.Dto.PartExtraData.PartExtraDataParameterCategory.Calculated =>
                PartExtraDataParameterCategory.Calculated,
            _ => PartExtraDataParameterCategory.Generic
        };
    }

    /// <summary>
    /// ValueStatus is converted by a plain numeric cast, not a switch, so the two status enums must
    /// keep matching underlying numbers. A number with no local name passes through as an unnamed
    /// enum value.
    /// </summary>
    private static PartExtraParameterValueResult FromDto(Services.PartCatalog.Contracts.Dto.PartExtraData.PartExtraParameterValueResult dto)
    {
        return new PartExtraParameterValueResult
        {
            ParameterMetadata = FromDto(dto.ParameterMetadata),
            Part = FromDto(dto.Part),
            Value = FromDto(dto.Value),
            ValueStatus = (PartExtraParameterValueStatus)dto.ValueStatus
        };
    }

    /// <summary>
    /// Copies Id, Name and ProviderId straight across with no conversion.
    /// </summary>
    private static PartExtraParameterMetadata FromDto(this Services.PartCatalog.Contracts.Dto.PartExtraData.PartExtraParameterMetadata dto)
    {
        return new PartExtraParameterMetadata
        {
            Id = dto.Id, Name = dto.Name, ProviderId = dto.ProviderId
        };
    }

    /// <summary>
    /// Public counterpart of the ToDto overload for ManufacturerPartKey below. Manufacturer name
    /// and MPN survive a round trip through both overloads.
    /// </summary>
    public static ManufacturerPartKey FromDto(this Services.PartCatalog.Contracts.Dto.Common.ManufacturerPartKey dto)
    {
        return new ManufacturerPartKey(dto.ManufacturerName, dto.Mpn);
    }

    /// <summary>
    /// ValueType goes through its enum mapping, and the list fields are converted element by
    /// element. Each list that is null stays null, while ReferencesValue is null-checked inside its
    /// own overload.
    /// </summary>
    private static PartExtraParameterValue FromDto(this Services.PartCatalog.Contracts.Dto.PartExtraData.PartExtraParameterValue dto)
    {
        return new PartExtraParameterValue
        {
            ValueType = FromDto(dto.ValueType),
            StringValue = dto.StringValue,
            DocumentReferences = dto.DocumentReferences?.Select(FromDto).ToList(),
            AlternativesValue = dto.AlternativesValue?.Select(FromDto).ToList(),
            Pcns = dto.Pcns?.Select(FromDto).ToList(),
            ReferencesValue = FromDto(dto.ReferencesValue),
            ParametricData = dto.ParametricData?.Select(FromDto).ToList()
        };
    }

    /// <summary>
    /// Keeps each parametric entry as a simple name and value pair.
    /// </summary>
    private static PartExtraDataParametricData FromDto(Services.PartCatalog.Contracts.Dto.PartExtraData.PartExtraDataParametricData dto)
    {
        return new PartExtraDataParametricData { Name = dto.Name, Value = dto.Value };
    }

    /// <summary>
    /// Type, Url, FileType and the Primary marker are copied unchanged.
    /// </summary>
    private static DocumentReference FromDto(this Services.PartCatalog.Contracts.Dto.Common.DocumentReference dto)
    {
        return new DocumentReference
        {
            Type = dto.Type, Url = dto.Url, FileType = dto.FileType, Primary = dto.Primary
        };
    }

    /// <summary>
    /// Each of the four PCN dates goes through the weak-date overload. A missing date stays null,
    /// while a present one keeps both its display text and its date value.
    /// </summary>
    private static Pcn FromDto(Services.PartCatalog.Contracts.Dto.PartExtraData.Pcn dto)
    {
        return new Pcn
        {
            PcnNumber = dto.PcnNumber,
            PcnType = dto.PcnType,
            PcnChangeDetail = dto.PcnChangeDetail,
            PcnLink = dto.PcnLink,
            IsLatest = dto.IsLatest,
            PcnIssueDate = FromDto(dto.PcnIssueDate),
            PcnEffectiveDate = FromDto(dto.PcnEffectiveDate),
            PcnLastTimeBuyDate = FromDto(dto.PcnLastTimeBuyDate),
            PcnLastShipDate = FromDto(dto.PcnLastShipDate)
        };
    }

    /// <summary>
    /// A null weak date stays null, otherwise both the display string and the date are copied.
    /// </summary>
    private static WeakDateValue? FromDto(Services.PartCatalog.Contracts.Dto.PartExtraData.WeakDateValue? dto)
    {
        if (dto == null)
        {
            return null;
        }

        return new WeakDateValue
        {
            DisplayValue = dto.DisplayValue,
            DateValue = dto.DateValue
        };
    }

    /// <summary>
    /// Five value types map by name. Anything else becomes Unknown.
    /// </summary>
    private static PartExtraParameterValueType FromDto(Services.PartCatalog.Contracts.Dto.PartExtraData.PartExtraParameterValueType dto)
    {
        return dto switch
        {
            Services.PartCatalog.Contracts.Dto.PartExtraData.PartExtraParameterValueType.Number =>
                PartExtraParameterValueType.Number,
            Services.PartCatalog.Contracts.Dto.PartExtraData.PartExtraParameterValueType.StringValue =>
                PartExtraParameterValueType.StringValue,
            Services.PartCatalog.Contracts.Dto.PartExtraData.PartExtraParameterValueType.Pcn =>
                PartExtraParameterValueType.Pcn,
            Services.PartCatalog.Contracts.Dto.PartExtraData.PartExtraParameterValueType.Reference =>
                PartExtraParameterValueType.Reference,
            Services.PartCatalog.Contracts.Dto.PartExtraData.PartExtraParameterValueType.DataSheetReferences =>
                PartExtraParameterValueType.DataSheetReferences,
            _ => PartExtraParameterValueType.Unknown
        };
    }

    /// <summary>
    /// The first six values are passed by position, while comments and the part page URL are passed
    /// as named arguments.
    /// </summary>
    private static PartAlternative FromDto(Services.PartCatalog.Contracts.Dto.PartExtraData.PartExtraDataPartAlternative dto)
    {
        return new PartAlternative(dto.ManufacturerName, dto.Mpn, dto.CrossType, dto.CrossTypeShort,
            dto.CompatibilityRating, dto.ImageUrl, comments: dto.Comments, partPageUrl: dto.PartPageUrl);
    }

    /// <summary>
    /// A null reference block stays null. A null Datasheets list inside a present block also stays
    /// null.
    /// </summary>
    private static PartReferences? FromDto(Services.PartCatalog.Contracts.Dto.PartExtraData.PartReferences? dto)
    {
        return dto != null
            ? new PartReferences
            {
                OverviewUrl = dto.OverviewUrl,
                Datasheets = dto.Datasheets?.Select(FromDto).ToList(),
                Category = dto.Category,
                Description = dto.Description,
                Manufacturer = dto.Manufacturer,
                PartNumber = dto.PartNumber
            }
            : null;
    }

    /// <summary>
    /// Converts each lifecycle provider, with its lifecycles sorted by SortOrder. When both the
    /// result and providers are non-null, each lifecycle is stamped with its provider's name and
    /// with the 32x32 PNG icon URL of the extra-data provider whose Id equals ProviderId, ignoring
    /// case, so ProviderId "abc" matches Id "ABC". A null response or null Lifecycles gives null.
    /// </summary>
    public static List<PartLifecyclesProvider>? GetLifecyclesProviders(Services.PartCatalog.Contracts.Dto.Lifecycle.GetPartLifecyclesResponse? partLifecyclesResponse,
        IReadOnlyList<PartExtraDataProvider>? providers)
    {
        var result = partLifecyclesResponse?.Lifecycles?.Select(FromDto).ToList();

        if (result is not null && providers is not null)
        {
            foreach (var lifecycleProvider in result)
            {
                // The lookup runs before the null-list check. FirstOrDefault takes the first
                // case-insensitive match when Ids repeat, and yields null when nothing matches.
                var dataProvider = providers.FirstOrDefault(dataProvider =>
                    string.Equals(lifecycleProvider.ProviderId, dataProvider.Id, StringComparison.OrdinalIgnoreCase));
                // A lifecycle provider can come back from the service with no lifecycle list.
                if (lifecycleProvider.ProviderPartLifecycles is null)
                {
                    continue;
                }

                foreach (var lifecycle in lifecycleProvider.ProviderPartLifecycles)
                {
                    // With no matching provider, the icon URL is set to null.
                    lifecycle.ProviderIconUrl = dataProvider?.PngIcon32x32Url;
                    // ProviderName is copied onto lifecycles only in this branch, so when
                    // providers is null the lifecycles carry no provider name or icon from this
                    // method.
                    lifecycle.ProviderName = lifecycleProvider.ProviderName;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Every lifecycle receives the provider's verified description, because the service keeps it
    /// only at provider level. Sorting happens after conversion and in ascending order, so sort
    /// orders 3, 1, 2 come out as 1, 2, 3, and OrderBy is stable, so ties keep the service order.
    /// </summary>
    private static PartLifecyclesProvider FromDto(Services.PartCatalog.Contracts.Dto.Lifecycle.AvailableProviderPartLifecycles dto)
    {
        return new PartLifecyclesProvider
        {
            ProviderId = dto.ProviderId,
            ProviderName = dto.ProviderName,
            ProviderVerifiedDescription = dto.ProviderVerifiedDescription,
            ProviderPartLifecycles = dto.ProviderPartLifecycles?
                .Select(lifecycle => FromDto(lifecycle, dto.ProviderVerifiedDescription)).OrderBy(lifecycle => lifecycle.SortOrder)
                .ToList()
        };
    }

    /// <summary>
    /// Copies the plain fields, stores the verified description passed in by the provider overload,
    /// and maps RiskLevel through its enum switch.
    /// </summary>
    private static ProviderPartLifecycleInfo FromDto(Services.PartCatalog.Contracts.Dto.Lifecycle.ProviderPartLifecycleInfo dto, string providerVerifiedDescription)
    {
        return new ProviderPartLifecycleInfo
        {
            Id = dto.Id,
            DisplayName = dto.DisplayName,
            Description = dto.Description,
            ProviderVerifiedDescription = providerVerifiedDescription,
            SortOrder = dto.SortOrder,
            RiskLevel = FromDto(dto.RiskLevel)
        };
    }

    /// <summary>
    /// Undefined, Low, Medium and High map by name. Any other value also becomes Undefined.
    /// </summary>
    private static LifecycleRiskLevel FromDto(Services.PartCatalog.Contracts.Dto.DynamicData.RiskLevel dto)
    {
       return dto switch
        {
            Services.PartCatalog.Contracts.Dto.DynamicData.RiskLevel.Undefined => LifecycleRiskLevel.Undefined,
            Services.PartCatalog.Contracts.Dto.DynamicData.RiskLevel.Low => LifecycleRiskLevel.Low,
            Services.PartCatalog.Contracts.Dto.DynamicData.RiskLevel.Medium => LifecycleRiskLevel.Medium,
            Services.PartCatalog.Contracts.Dto.DynamicData.RiskLevel.High => LifecycleRiskLevel.High,
            _ => LifecycleRiskLevel.Undefined
        };
    }

    /// <summary>
    /// Each part key is converted with the ManufacturerPartKey ToDto overload, and a null Parts
    /// stays null. The options become a request mode through the options overload.
    /// </summary>
    public static Services.PartCatalog.Contracts.Dto.PartExtraData.QueryPartExtraParametersRequest ToDto(this Contracts.Dto.ExtraData.QueryPartExtraParametersRequest model)
    {
        return new Services.PartCatalog.Contracts.Dto.PartExtraData.QueryPartExtraParametersRequest()
        {
            ParameterIds = model.ParameterIds,
            Parts = model.Parts?.Select(ToDto).ToList(),
            Options = ToDto(model.Options)
        };
    }

    /// <summary>
    /// Paging values, part source GUID, part source type and Options pass through unchanged. Part
    /// keys are converted one by one, and the filter flags are rebuilt bit by bit.
    /// </summary>
    public static Services.PartCatalog.Contracts.Dto.PartSearch.SearchPartsByManufacturerPartNumberBatchRequest ToDto(Contracts.Dto.ExtraData.SearchPartsByManufacturerPartNumberRequest model)
    {
        return new Services.PartCatalog.Contracts.Dto.PartSearch.SearchPartsByManufacturerPartNumberBatchRequest()
        {
            PageSize = model.PageSize,
            Offset = model.Offset,
            ManufacturerPartKeys = model.ManufacturerPartKeys?.Select(ToDto).ToList(),
            Filter = ToDto(model.Filter),
            Options = model.Options,
            PartSourceGuid = model.PartSourceGuid,
            PartSourceType = model.PartSourceType
        };
    }

    /// <summary>
    /// The response-level PartSourceGuid and the usePartSourceByGuid flag are forwarded to every
    /// part, so all parts in one response get their provider info from the same GUID.
    /// </summary>
    public static PartSearchResponse FromDto(Services.PartCatalog.Contracts.Dto.PartSearch.PartSearchResponse dto, bool usePartSourceByGuid = false)
    {
        return new PartSearchResponse
        {
            PartSourceName = dto.PartSourceName,
            PartSourceGuid = dto.PartSourceGuid,
            PartSourceType = FromDto(dto.PartSourceType),
            ManufacturerParts = dto.ManufacturerParts?
                .Select(part => FromDto(part, dto.PartSourceGuid, usePartSourceByGuid)).ToList(),
            TotalNumber = dto.TotalNumber,
            Offset = dto.Offset,
            ErrorMessage = dto.ErrorMessage,
            IsSuccess = dto.IsSuccess
        };
    }

    /// <summary>
    /// ProviderInfo depends on the flag: true looks the GUID up in the shared part manager, and
    /// false, the default, builds a native ODBC info around the GUID. SupplierPartsCount is null
    /// when SupplierParts is null and otherwise counts them. Parameters and DatasheetUrls become
    /// empty lists when absent, and lifecycles without an id are dropped.
    /// </summary>
    public static ManufacturerPart FromDto(this Services.PartCatalog.Contracts.Dto.DynamicData.ManufacturerPart part,
        string partSourceGuid, bool usePartSourceByGuid = false)
    {
        var newPart = new ManufacturerPart
        {
            Id = part.PartId,
            ProviderInfo = usePartSourceByGuid ? GetProviderInfo(partSourceGuid) : GetOdbcProvider(partSourceGuid),
            PartSourceName = part.PartSourceName,
            PartSourceType = FromDto(part.PartSourceType),
            Manufacturer = part.ManufacturerName,
            PartNumber = part.Mpn,
            Description = part.Description,
            Category = GetCategory(part.Category),
            Parameters = GetParameters(part.Parameters),
            DatasheetUrls = GetDatasheetUrls(part.SupportingDocuments),
            ImageUrl = part.ProductPhotoUrl,
            LifecycleStatusId = GetLifecycleStatusId(part.LifeCycleStatusId),
            Lifecycles = GetLifecycles(part.Lifecycles),
            ManufacturerAliases = part.ManufacturerAliases,
            SupplierLinks = part.SupplierParts?.Select(FromDto).ToList(),
            SupplierPartsCount = part.SupplierParts?.Count,
            FailedDistributorApis = part.FailedDistributorApis?.ToList(),
            DetailsUrl = part.ProductUrl
        };
        return newPart;
    }

    /// <summary>
    /// Builds a new info with the fixed name "ODBC", the given GUID and the Native type, without
    /// any lookup.
    /// </summary>
    private static PartProviderInfo GetOdbcProvider(string guid)
        => new PartProviderInfo("ODBC", guid, PartProviderType.Native);

    /// <summary>
    /// Reads the process-wide SupplyChainEntry.Instance, so its PartManager must be set up before
    /// parts are converted with usePartSourceByGuid set to true.
    /// </summary>
    private static PartProviderInfo GetProviderInfo(string guid)
        => Contracts.SupplyChainEntry.Instance.PartManager.GetPartProviderInfoByGuid(guid);

    /// <summary>
    /// A null or empty source gives null whatever the hierarchy is. For example, source "" with
    /// hierarchy "a/b" returns null, while a non-empty source keeps the hierarchy as given,
    /// including null.
    /// </summary>
    public static CategoryInfo? GetCategory(string? source, string? hierarchy = null)
    {
        if (string.IsNullOrEmpty(source))
        {
            return null;
        }

        return new CategoryInfo(source, hierarchy);
    }

    /// <summary>
    /// A null input gives an empty list, and otherwise the URLs are copied into a new list.
    /// </summary>
    private static IList<string> GetDatasheetUrls(IEnumerable<string>? urls)
        => urls?.ToList() ?? new List<string>();

    /// <summary>
    /// A missing id counts as Normal. Any non-null number is cast directly, so the service and
    /// local numbering must agree.
    /// </summary>
    private static ManufacturerLifecycleStatusId GetLifecycleStatusId(int? id)
    {
        if (id == null)
        {
            return ManufacturerLifecycleStatusId.Normal;
        }

        return (ManufacturerLifecycleStatusId)id.Value;
    }

    /// <summary>
    /// ODBC, Library, Internal and Web map by name. Any other service value also falls back to
    /// ODBC.
    /// </summary>
    private static PartSourceType FromDto(Services.PartCatalog.Contracts.Dto.PartSources.PartSourceType dto)
    {
        return dto switch
        {
            Services.PartCatalog.Contracts.Dto.PartSources.PartSourceType.ODBC => PartSourceType.ODBC,
            Services.PartCatalog.Contracts.Dto.PartSources.PartSourceType.Library => PartSourceType.Library,
            Services.PartCatalog.Contracts.Dto.PartSources.PartSourceType.Internal => PartSourceType.Internal,
            Services.PartCatalog.Contracts.Dto.PartSources.PartSourceType.Web => PartSourceType.Web,
            _ => PartSourceType.ODBC
        };
    }

    /// <summary>
    /// Starts from None and ORs in each of the three recognised flags found on the input. Any other
    /// bits are dropped, so NoObsolete | NoNrnd becomes the service NoObsolete | NoNrnd.
    /// </summary>
    private static Services.PartCatalog.Contracts.Dto.PartSearch.PartItemFilter ToDto(Contracts.Dto.ExtraData.PartItemFilter filter)
    {
        var result = Services.PartCatalog.Contracts.Dto.PartSearch.PartItemFilter.None;
        if (filter.HasFlag(Contracts.Dto.ExtraData.PartItemFilter.NoStatus))
        {
            result |= Services.PartCatalog.Contracts.Dto.PartSearch.PartItemFilter.NoStatus;
        }

        if (filter.HasFlag(Contracts.Dto.ExtraData.PartItemFilter.NoObsolete))
        {
            result |= Services.PartCatalog.Contracts.Dto.PartSearch.PartItemFilter.NoObsolete;
        }

        if (filter.HasFlag(Contracts.Dto.ExtraData.PartItemFilter.NoNrnd))
        {
            result |= Services.PartCatalog.Contracts.Dto.PartSearch.PartItemFilter.NoNrnd;
        }

        return result;
    }

    /// <summary>
    /// GetOnlyIfWasAlreadyRequested set to true selects the Optimized mode. False selects
    /// RequestNewMoreExpensive, the mode that asks for new data.
    /// </summary>
    private static Services.PartCatalog.Contracts.Dto.PartExtraData.QueryPartExtraDataOptions? ToDto(QueryPartExtraParametersOptions model)
    {
        return new Services.PartCatalog.Contracts.Dto.PartExtraData.QueryPartExtraDataOptions()
        {
            RequestMode = model.GetOnlyIfWasAlreadyRequested ? Services.PartCatalog.Contracts.Dto.PartExtraData.PartExtraDataParametersRequestMode.Optimized : Services.PartCatalog.Contracts.Dto.PartExtraData.PartExtraDataParametersRequestMode.RequestNewMoreExpensive
        };
    }

    /// <summary>
    /// Reverse of the ManufacturerPartKey FromDto overload, carrying only the manufacturer name and
    /// MPN.
    /// </summary>
    public static Services.PartCatalog.Contracts.Dto.Common.ManufacturerPartKey ToDto(this ManufacturerPartKey model)
    {
        return new Services.PartCatalog.Contracts.Dto.Common.ManufacturerPartKey(model.ManufacturerName, model.Mpn);
    }

    /// <summary>
    /// Lifecycles whose LifecycleId is null or empty are removed before conversion, so ids "a", ""
    /// and null leave one entry. A null input gives null.
    /// </summary>
    public static IList<PartLifecycle>? GetLifecycles(IReadOnlyList<Services.PartCatalog.Contracts.Dto.DynamicData.PartLifecycle>? lifecycles)
    {
        return lifecycles?.Where(lc => !string.IsNullOrEmpty(lc.LifecycleId)).Select(FromDto).ToList();
    }

    /// <summary>
    /// Keeps only the provider id and lifecycle id of each lifecycle.
    /// </summary>
    private static PartLifecycle FromDto(Services.PartCatalog.Contracts.Dto.DynamicData.PartLifecycle dto)
    {
        return new PartLifecycle
        {
            ProviderId = dto.ProviderId,
            LifecycleId = dto.LifecycleId
        };
    }

    /// <summary>
    /// A null input gives null, and otherwise each provider info is converted one to one.
    /// </summary>
    public static IReadOnlyList<CustomPricingProviderInfo>? GetCustomPricesProviders(
        List<Services.PartCatalog.Contracts.Dto.PartSources.CustomPricingProviderInfo>? customPricingProviderInfos)
    {
        return customPricingProviderInfos?.Select(FromDto).ToList();
    }

    /// <summary>
    /// Copies Key and Name along with the Enabled and Configured flags.
    /// </summary>
    private static CustomPricingProviderInfo FromDto(Services.PartCatalog.Contracts.Dto.PartSources.CustomPricingProviderInfo dto)
    {
        return new CustomPricingProviderInfo
        {
            Key = dto.Key,
            Name = dto.Name,
            Enabled = dto.Enabled,
            Configured = dto.Configured
        };
    }
}
