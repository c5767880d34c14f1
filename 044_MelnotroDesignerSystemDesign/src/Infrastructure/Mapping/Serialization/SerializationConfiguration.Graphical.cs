/*
 * Sets up AutoMapper maps both ways between three kinds of drawing document items and their V1
 * data classes. Each pair reuses the shared drawing-item base maps through IncludeBase and then
 * handles the members that need conversion: schematic components as bytes, styles as ids, and
 * logical objects as ids. These are resolved through MappingHelper and the mapping context.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.BlockObjects;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

using AutoMapper;

namespace Melnotro.Designer.SystemDesign.Infrastructure.Mapping.Serialization;

public partial class SerializationConfiguration
{
    private static void RegisterPlaceableComponent(IMapperConfigurationExpression cfg)
    {
        // The schematic component is stored as a byte array made by
        // SchComponentSerializationHelper. The reverse map rebuilds it with LoadFromBytes.
        cfg.CreateMap<PlaceableComponentDocumentItem, PlaceableComponentData>()
            .IncludeBase<DrawingDocumentItem, DrawingDocumentItemData>()
            .ForMember(data => data.BinarySchData, opts => opts.MapFrom(component => SchComponentSerializationHelper.GetBytes(component.SchComponent)));

        // LogicalObject is configured twice. The condition and the MapFrom resolver apply to the
        // same member, so the context lookup is used only when LogicalObjectId has a value.
        // Otherwise the destination keeps its current LogicalObject.
        cfg.CreateMap<PlaceableComponentData, PlaceableComponentDocumentItem>()
            .IncludeBase<DrawingDocumentItemData, DrawingDocumentItem>()
            .IgnoreAllNullStructure()
            .ForMember(item => item.LogicalObject, opts => opts.Condition(i => i.LogicalObjectId.HasValue))
            .ForMember(item => item.SchComponent, opts => opts.MapFrom(data => SchComponentSerializationHelper.LoadFromBytes(data.BinarySchData)))
            .ForMember(item => item.LogicalObject, opts => opts.MapFrom((res, dest, member, context) => MappingHelper.GetLogicalObject(context, res?.LogicalObjectId)));
    }

    private static void RegisterLinkedComponent(IMapperConfigurationExpression cfg)
    {
        // Outgoing linked components rely on the base map and name conventions alone, with no
        // custom members.
        cfg.CreateMap<LinkedComponentDocumentItem, LinkedComponentData>().IncludeBase<DrawingDocumentItem, DrawingDocumentItemData>();
        // Restores the logical object from its id in the same way as the placeable component map.
        cfg.CreateMap<LinkedComponentData, LinkedComponentDocumentItem>()
            .IncludeBase<DrawingDocumentItemData, DrawingDocumentItem>()
            .IgnoreAllNullStructure()
            .ForMember(item => item.LogicalObject, opts => opts.Condition(i => i.LogicalObjectId.HasValue))
            .ForMember(item => item.LogicalObject, opts => opts.MapFrom((res, dest, member, context) => MappingHelper.GetLogicalObject(context, res?.LogicalObjectId)));
    }

    private static void RegisterVirtualModule(IMapperConfigurationExpression cfg)
    {
        // Line and fill styles are written as ids obtained from the mapping context, keyed by
        // StyleType, not embedded in the data.
        cfg.CreateMap<VirtualModuleDocumentItem, VirtualModuleData>()
            .IncludeBase<DrawingDocumentItem, DrawingDocumentItemData>()
            .ForMember(data => data.LineStyleId, opts => opts.MapFrom((res, dest, member, context) => MappingHelper.GetStyleId(context, Services.Serialization.StyleType.LineStyle, res?.LineStyle)))
            .ForMember(data => data.FillStyleId, opts => opts.MapFrom((res, dest, member, context) => MappingHelper.GetStyleId(context, Services.Serialization.StyleType.FillStyle, res?.FillStyle)));

        // Turns the stored style ids back into style objects through the context. The reverse
        // lookup needs the same style ids that were written out.
        cfg.CreateMap<VirtualModuleData, VirtualModuleDocumentItem>()
            .IncludeBase<DrawingDocumentItemData, DrawingDocumentItem>()
            .IgnoreAllNullStructure()
            .ForMember(item => item.LogicalObject, opts => opts.Condition(i => i.LogicalObjectId.HasValue))
            .ForMember(item => item.LineStyle, opts => opts.MapFrom((res, dest, member, context) => MappingHelper.GetLineStyleById(context, res?.LineStyleId)))
            .ForMember(item => item.FillStyle, opts => opts.MapFrom((res, dest, member, context) => MappingHelper.GetFillStyleById(context, res?.FillStyleId)))
            .ForMember(item => item.LogicalObject, opts => opts.MapFrom((res, dest, member, context) => MappingHelper.GetLogicalObject(context, res?.LogicalObjectId)));
    }
}
