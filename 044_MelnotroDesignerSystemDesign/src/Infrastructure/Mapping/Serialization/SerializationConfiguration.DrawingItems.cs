/*
 * Builds AutoMapper maps between drawing items on a page and their serializable data classes, in
 * both directions. RegisterDrawingItemsMapping is the single entry point and calls one private
 * registration per item kind. Shape maps attach to the base item maps through IncludeBase, so they
 * share the base member rules and hooks. Style references are written as ids and resolved back to
 * style objects through mapping-context helpers, so the context must be able to translate styles
 * both ways during a mapping run.
 */
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1.BussinesObjects;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1.DeviceEmulator;
using Melnotro.Designer.SystemDesign.Scheme;
using Melnotro.Designer.SystemDesign.Scheme.FunctionalBlocks;
using Melnotro.Designer.SystemDesign.Services.Serialization;
using Melnotro.Designer.SystemDesign.UI;
using Melnotro.Designer.SystemDesign.UI.Explorer;
using AutoMapper;
using Melnotro.Designer.SystemDesign.DeviceEmulator;
using Melnotro.Designer.SystemDesign.Scheme.Connections;
using Melnotro.Designer.SystemDesign.Scheme.Modules;
using Melnotro.Designer.SystemDesign.Scheme.PowerPorts;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;

namespace Melnotro.Designer.SystemDesign.Infrastructure.Mapping.Serialization;

public partial class SerializationConfiguration : MapperConfiguration
{
    /// <summary>
    /// Registers the shared base item maps first, then each concrete item kind; every Register call
    /// adds both the item-to-data and the data-to-item map for its type.
    /// </summary>
    public static void RegisterDrawingItemsMapping(IMapperConfigurationExpression cfg)
    {
        RegisterDrawingDocumentItem(cfg);

        RegisterGroup(cfg);

        RegisterRectangle(cfg);

        RegisterCircle(cfg);

        RegisterLine(cfg);

        RegisterText(cfg);

        RegisterArc(cfg);

        RegisterRegion(cfg);

        RegisterLinkedProperty(cfg);

        RegisterLinkedComponent(cfg);

        RegisterModule(cfg);

        RegisterPlaceableComponent(cfg);
        
        RegisterVirtualModule(cfg);

        RegisterModuleEntry(cfg);

        RegisterConnection(cfg);
        
        RegisterFunctionalBlock(cfg);

        RegisterPowerPort(cfg);

        RegisterNote(cfg);

        RegisterPicture(cfg);

        RegisterCallout(cfg);
    }

    private static void RegisterDrawingDocumentItem(IMapperConfigurationExpression cfg)
    {
        cfg.CreateMap<DrawingDocumentItem, DrawingDocumentItemData>();

        // Loading wraps member assignment between BeginInitialize and EndInitialize(false), so an
        // item is filled in one initialization pass; derived maps that include this base map take
        // over these hooks.
        cfg.CreateMap<DrawingDocumentItemData, DrawingDocumentItem>()
            .BeforeMap((data, item) => item.BeginInitialize())
            .AfterMap((data, item) => item.EndInitialize(false))
            .IgnoreAllNullStructure();
    }
    
    private static void RegisterGroup(IMapperConfigurationExpression cfg)
    {
        // The two GroupKey rules combine: GroupKey is taken from the item's Key, and a null Key is
        // written as an empty string.
        cfg.CreateMap<GroupDrawingDocumentItem, GroupObjectData>()
            .IncludeBase<DrawingDocumentItem, DrawingDocumentItemData>()
            .ForMember(data => data.GroupKey, opts => opts.NullSubstitute(string.Empty))
            .ForMember(data => data.GroupKey, opts => opts.MapFrom(i => i.Key));
        
        // Groups are created through the constructor with the saved Id and GroupKey rather than
        // through a default constructor, and the remaining members are mapped afterwards.
        cfg.CreateMap<GroupObjectData, GroupDrawingDocumentItem>()
            .IncludeBase<DrawingDocumentItemData, DrawingDocumentItem>()
            .IgnoreAllNullStructure()
            .ConstructUsing(data => new GroupDrawingDocumentItem(data.Id, data.GroupKey));
    }
    
    /// <summary>
    /// Depends on the DrawingDocumentItemData
    /// </summary>
    private static void RegisterRectangle(IMapperConfigurationExpression cfg)
    {
        // Line and fill styles are saved as ids looked up in the mapping context by style type;
        // the null-conditional passes null to the lookup when the source item is null.
        cfg.CreateMap<RectangleDocumentItem, RectangleDocumentItemData>()
            .IncludeBase<DrawingDocumentItem, DrawingDocumentItemData>()
            .ForMember(data => data.LineStyleId, opts => opts.MapFrom((res, dest, member, context) => context.GetStyleId(StyleType.LineStyle, res?.LineStyle)))
            .ForMember(data => data.FillStyleId, opts => opts.MapFrom((res, dest, member, context) => context.GetStyleId(StyleType.FillStyle, res?.FillStyle)));
        
        // On load the stored ids are turned back into style objects through the context, the
        // reverse of the lookup used when saving.
        cfg.CreateMap<RectangleDocumentItemData, RectangleDocumentItem>()
            .IncludeBase<DrawingDocumentItemData, DrawingDocumentItem>()
            .IgnoreAllNullStructure()
            .ForMember(data => data.LineStyle, opts => opts.MapFrom((res, dest, member, context) => context.GetLineStyleById(res?.LineStyleId)))
            .ForMember(data => data.FillStyle, opts => opts.MapFrom((res, dest, member, context) => context.GetFillStyleById(res?.FillStyleId)));
    }
    
    /// <summary>
    /// Depends on the DrawingDocumentItemData
    /// </summary>
    private static void RegisterCircle(IMapperConfigurationExpression cfg)
    {
        // Radius is converted with Units.PointsData before it is stored; line and fill styles go
        // through the same id lookup as rectangles.
        cfg.CreateMap<CircleDocumentItem, CircleDocumentItemData>()
            .IncludeBase<DrawingDocumentItem, DrawingDocumentItemData>()
            .ForMember(data => data.Radius, opts => opts.MapFrom(i => Units.PointsData(i.Radius)))
            .ForMember(data => data.LineStyleId, opts => opts.MapFrom((res, dest, member, context) => context.GetStyleId(StyleType.LineStyle, res?.LineStyle)))
            .ForMember(data => data.FillStyleId, opts => opts.MapFrom((res, dest, member, context) => context.GetStyleId(StyleType.FillStyle, res?.FillStyle)));
        
        // Circle loading resolves line and fill styles from their stored ids in the same way as
        // rectangles.
        cfg.CreateMap<CircleDocumentItemData, CircleDocumentItem>()
            .IncludeBase<DrawingDocumentItemData, DrawingDocumentItem>()
            .IgnoreAllNullStructure()
            .ForMember(data => data.LineStyle, opts => opts.MapFrom((res, dest, member, context) => context.GetLineStyleById(res?.LineStyleId)))
            .ForMember(data => data.FillStyle, opts => opts.MapFrom((res, dest, member, context) => context.GetFillStyleById(res?.FillStyleId)));
    }
}
