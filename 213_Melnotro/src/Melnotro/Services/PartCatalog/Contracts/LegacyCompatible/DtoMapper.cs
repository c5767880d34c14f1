/*
 * Builds one shared AutoMapper mapper that converts between the part catalog service proxy types
 * and the contract DTOs, in both directions. The mapper is built on the first read of Instance.
 * Its configuration allows null collections, registers every map in AddMappings, and is validated
 * before the mapper is created. Each Ignore call marks a destination member that has no source
 * value, so validation accepts it and the member keeps its default.
 */
using Melnotro.Services.PartCatalog.Contracts.Dto.Common;
using Melnotro.Services.PartCatalog.Contracts.Dto.DynamicData;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartSearch;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartSources;
using AutoMapper;
using System;
using System.Collections.Generic;
using PartChoice = Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices.PartChoice;

namespace Melnotro.Services.PartCatalog.Contracts.LegacyCompatible;

public static class DtoMapper
{
    /// <summary>
    /// The default Lazy mode runs InitializeMapper only once, even when several threads read
    /// Instance first at the same time. If the method throws, Lazy caches the exception and
    /// rethrows it on every later read.
    /// </summary>
    private static readonly Lazy<IMapper> MapperInstance = new Lazy<IMapper>(InitializeMapper);

    public static IMapper Instance => MapperInstance.Value;

    private static IMapper InitializeMapper()
    {
        var configuration = new MapperConfiguration(c =>
        {
            // With this set, a null source collection maps to null instead of an empty collection.
            c.AllowNullCollections = true;
            AddMappings(c);
        });
        // This throws if any destination member is neither matched by name nor configured. A DTO
        // property added without a source member or an Ignore therefore breaks the first read of
        // Instance.
        configuration.AssertConfigurationIsValid();
        return configuration.CreateMapper();
    }
    
    private static void AddMappings(IMapperConfigurationExpression mapper)
    {

        #region ComponentDynamicData

        // ConvertUsing replaces member-by-member mapping. The context's mapper maps each array
        // element through the ComponentDynamicData map below and collects the results into a List
        // for Results.
        mapper.CreateMap<PartCatalogServiceProxy.ComponentDynamicData[], GetComponentDynamicDataResponse>()
            .ConvertUsing((s, d, c) => new GetComponentDynamicDataResponse
            {
                Results= c.Mapper.Map<List<ComponentDynamicData>>(s)
            });
        
        mapper.CreateMap<PartCatalogServiceProxy.ComponentDynamicData, ComponentDynamicData>();

        mapper.CreateMap<PartCatalogServiceProxy.ManufacturerPart, ManufacturerPart>()
              .ForMember(t => t.ExtraParameters, o => o.Ignore())
              .ForMember(t => t.Metrics, o => o.Ignore())
              .ForMember(t => t.IsReachCompliant, o => o.Ignore())
              .ForMember(t => t.IsRoHSCompliant, o => o.Ignore())
              .ForMember(t => t.Lifecycles, o => o.Ignore())
              .ForMember(t => t.FailedDistributorApis, o => o.Ignore())
              .ForMember(t => t.CustomSupplierParts, o => o.Ignore())
              .ForMember(t => t.CategoryHierarchy, o => o.Ignore());

        // This uses the same source type as the previous map but targets the richer DTO. The part
        // choice and managed-part members are not filled by this map and stay at their defaults.
        mapper.CreateMap<PartCatalogServiceProxy.ManufacturerPart, ManufacturerPartWithPartChoiceInfo>()
              .ForMember(t => t.PartChoiceGuid, o => o.Ignore())
              .ForMember(t => t.Type, o => o.Ignore())
              .ForMember(t => t.ExtraParameters, o => o.Ignore())
              .ForMember(t => t.Metrics, o => o.Ignore())
              .ForMember(t => t.IsReachCompliant, o => o.Ignore())
              .ForMember(t => t.IsRoHSCompliant, o => o.Ignore())
              .ForMember(t => t.Lifecycles, o => o.Ignore())
              .ForMember(t => t.FailedDistributorApis, o => o.Ignore())
              .ForMember(t => t.ManagedPartGuid, o => o.Ignore())
              .ForMember(t => t.CustomSupplierParts, o => o.Ignore())
              .ForMember(t => t.CategoryHierarchy, o => o.Ignore());

        mapper.CreateMap<PartCatalogServiceProxy.ParameterPart, PartParameter>();

        mapper.CreateMap<PartCatalogServiceProxy.SupplierPart, SupplierPart>()
              .ForMember(t => t.Metrics, o => o.Ignore())
              .ForMember(t => t.CustomPricingStatus, o => o.Ignore());

        mapper.CreateMap<PartCatalogServiceProxy.PriceItem, PriceItem>();

        mapper.CreateMap<PartCatalogServiceProxy.StockItem, StockItem>();

        #endregion


        #region PartChoice

        // ManagedPartGuid has no counterpart on the proxy part choice, so it stays unset here.
        mapper.CreateMap<PartCatalogServiceProxy.PartChoice, PartChoice>()
              .ForMember(x => x.ManagedPartGuid, o => o.Ignore());

        mapper.CreateMap<PartCatalogServiceProxy.ComponentPartChoiceAccess, ComponentPartChoiceAccess>();

        #endregion


        #region PartSearch

        mapper.CreateMap<PartCatalogServiceProxy.PartSearchResponse, PartSearchResponse>();

        #endregion


        #region PartSource

        mapper.CreateMap<PartCatalogServiceProxy.PartSource, PartSource>()
              .ForMember(t => t.OutboundTraffic, o => o.Ignore())
              .ForMember(t => t.CustomPricingProviders, o => o.Ignore())
              .ForMember(t => t.EditUrl, o => o.Ignore());

        mapper.CreateMap<PartCatalogServiceProxy.PartSourceOptions, PartSourceOptions>();

        #endregion


        #region To service proxy

        // The maps from here on go the other way, from contract types to proxy types. Validation
        // checks every member of each proxy type against these maps as well.
        mapper.CreateMap<PartChoice, PartCatalogServiceProxy.PartChoice>();

        mapper.CreateMap<PartChoiceChange, PartCatalogServiceProxy.PartChoiceChange>();

        mapper.CreateMap<PartSource, PartCatalogServiceProxy.PartSource>();

        mapper.CreateMap<PartSourceOptions, PartCatalogServiceProxy.PartSourceOptions>();

        #endregion


        #region PartSearch

        // The member names differ, so Filter is routed to FilterPartItem explicitly. Its value is
        // converted by the PartItemFilter map further down.
        mapper.CreateMap<PartSearchRequest, PartCatalogServiceProxy.PartSearchRequest>()
              .ForMember(t => t.FilterPartItem, o => o.MapFrom(s => s.Filter));

        // The base request carries no search value, so SearchValue is ignored and stays at its
        // default on the proxy request.
        mapper.CreateMap<PartSearchRequestBase, PartCatalogServiceProxy.PartSearchRequest>()
              .ForMember(t => t.FilterPartItem, o => o.MapFrom(s => s.Filter))
              .ForMember(t => t.SearchValue, o => o.Ignore());

        mapper.CreateMap<PartItemFilter, PartCatalogServiceProxy.FilterPartItem>();

        #endregion


        #region Common

        mapper.CreateMap<PartIdentifier, PartCatalogServiceProxy.PartIdentifier>();

        #endregion
    }
}
