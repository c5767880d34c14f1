/*
 * Registers the AutoMapper maps between functional block and power port items and their stored
 * records, in both directions. Both kinds reuse the base item maps through IncludeBase. They write
 * their logical object as a nullable id and their styles as ids found through MappingHelper with
 * the mapping context, and they read them back the same way.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1;
using Melnotro.Designer.SystemDesign.Services.Serialization;
using AutoMapper;

namespace Melnotro.Designer.SystemDesign.Infrastructure.Mapping.Serialization;

public partial class SerializationConfiguration
{
    /// <summary>
    /// A functional block saved and loaded as the other blocks are: its styles as ids, its logical
    /// block by id (kept when the record has none).
    /// </summary>
    private static void RegisterFunctionalBlock(IMapperConfigurationExpression cfg)
    {
        // Writing: no logical object gives a null LogicalObjectId, and each style becomes an id
        // through MappingHelper and the mapping context.
        cfg.CreateMap<FunctionalBlockDocumentItem, FunctionalBlockDocumentItemData>()
            .IncludeBase<DrawingDocumentItem, DrawingDocumentItemData>()
            .ForMember(data => data.LogicalObjectId, opts => opts.MapFrom(item => item.LogicalObject == null ? (int?)null : item.LogicalObject.Id))
            .ForMember(data => data.LineStyleId, opts => opts.MapFrom((res, dest, member, context) => MappingHelper.GetStyleId(context, StyleType.LineStyle, res?.LineStyle)))
            .ForMember(data => data.FillStyleId, opts => opts.MapFrom((res, dest, member, context) => MappingHelper.GetStyleId(context, StyleType.FillStyle, res?.FillStyle)));

        // Reading: the Condition on LogicalObject means a record without an id leaves the item's
        // current logical object as it is rather than setting null; with an id the object is
        // looked up through the context, and the styles are looked up from their ids.
        cfg.CreateMap<FunctionalBlockDocumentItemData, FunctionalBlockDocumentItem>()
            .IncludeBase<DrawingDocumentItemData, DrawingDocumentItem>()
            .IgnoreAllNullStructure()
            .ForMember(item => item.LogicalObject, opts => opts.Condition(data => data.LogicalObjectId.HasValue))
            .ForMember(item => item.LogicalObject, opts => opts.MapFrom((res, dest, member, context) => MappingHelper.GetLogicalObject(context, res?.LogicalObjectId)))
            .ForMember(item => item.LineStyle, opts => opts.MapFrom((res, dest, member, context) => MappingHelper.GetLineStyleById(context, res?.LineStyleId)))
            .ForMember(item => item.FillStyle, opts => opts.MapFrom((res, dest, member, context) => MappingHelper.GetFillStyleById(context, res?.FillStyleId)));
    }

    /// <summary>
    /// A power port maps like a functional block but with a line style only; no fill style is
    /// written or read.
    /// </summary>
    private static void RegisterPowerPort(IMapperConfigurationExpression cfg)
    {
        cfg.CreateMap<PowerPortDocumentItem, PowerPortDocumentItemData>()
            .IncludeBase<DrawingDocumentItem, DrawingDocumentItemData>()
            .ForMember(data => data.LogicalObjectId, opts => opts.MapFrom(item => item.LogicalObject == null ? (int?)null : item.LogicalObject.Id))
            .ForMember(data => data.LineStyleId, opts => opts.MapFrom((res, dest, member, context) => MappingHelper.GetStyleId(context, StyleType.LineStyle, res?.LineStyle)));

        // As for blocks, the logical object is replaced only when the record holds an id.
        cfg.CreateMap<PowerPortDocumentItemData, PowerPortDocumentItem>()
            .IncludeBase<DrawingDocumentItemData, DrawingDocumentItem>()
            .IgnoreAllNullStructure()
            .ForMember(item => item.LogicalObject, opts => opts.Condition(data => data.LogicalObjectId.HasValue))
            .ForMember(item => item.LogicalObject, opts => opts.MapFrom((res, dest, member, context) => MappingHelper.GetLogicalObject(context, res?.LogicalObjectId)))
            .ForMember(item => item.LineStyle, opts => opts.MapFrom((res, dest, member, context) => MappingHelper.GetLineStyleById(context, res?.LineStyleId)));
    }
}
