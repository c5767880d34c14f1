/*
 * Sets up AutoMapper maps in both directions between three kinds of connection drawing items
 * (plain connections, connection groups and connection points) and their serialization data
 * classes. Going out, object references such as line style, end items, pin, logical object and
 * mated point are written as ids, and line styles are looked up through the mapping context.
 * Coming back, items are built by constructor from the stored id, and line style and logical
 * object references are resolved from ids through that same context.
 */
using AutoMapper;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Infrastructure.Mapping.Serialization.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.Services.Serialization;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using System.Linq;
using System.Windows;

namespace Melnotro.Designer.SystemDesign.Infrastructure.Mapping.Serialization
{
    public partial class SerializationConfiguration : MapperConfiguration
    {
        /// <summary>
        /// Must run while the mapper configuration is being built, since it only adds maps to cfg.
        /// Every map includes the DrawingDocumentItem base map, so shared drawing fields are copied
        /// by that map.
        /// </summary>
        static void RegisterConnection(IMapperConfigurationExpression cfg)
        {
            // Each pair of ForMember calls on one member sets both a condition and a source for
            // that member. When FirstPoint, SecondPoint or Parent is null, that id stays at the
            // data object's default value.
            cfg.CreateMap<ConnectionDocumentItem, ConnectionDocumentItemData>()
                .IncludeBase<DrawingDocumentItem, DrawingDocumentItemData>()
                .ForMember(data => data.LineStyleId, opts => opts
                    .MapFrom((res, dest, member, context) =>
                    MappingHelper.GetStyleId<LineStyle>(context, StyleType.LineStyle, res?.LineStyle)))
                .ForMember(data => data.ParentId, opts => opts
                    .Condition(item => item.Parent != null))
                .ForMember(data => data.EndItemId1, opts => opts
                    .Condition(i => i.FirstPoint != null))
                .ForMember(data => data.EndItemId1, opts => opts
                    .MapFrom(i => i.FirstPoint.Id))
                .ForMember(data => data.EndItemId2, opts => opts
                    .Condition(i => i.SecondPoint != null))
                .ForMember(data => data.EndItemId2, opts => opts
                    .MapFrom(i => i.SecondPoint.Id));


            // ModuleEntryIds becomes an array of entry ids in collection order; for example,
            // entries with ids 4 and 9 become [4, 9]. The line style goes through GetStyleId with
            // the same context as the other maps.
            cfg.CreateMap<ConnectionGroupDrawingDocumentItem, ConnectionGroupObjectData>()
                .IncludeBase<DrawingDocumentItem, DrawingDocumentItemData>()
                .ForMember(data => data.LineStyleId, opts => opts
                    .MapFrom((res, dest, member, context) =>
                    MappingHelper.GetStyleId<LineStyle>(context, StyleType.LineStyle, res?.LineStyle)))
                .ForMember(data => data.ModuleEntryIds, opts => opts
                    .MapFrom(i => i.ModuleEntries.Select(c => c.Id).ToArray()))
                .ForMember(data => data.LogicalConnectionId, opts => opts
                    .MapFrom(i => i.LogicalConnection.Id));

            // Pin, logical object and mated point are each written as an id. A null reference
            // leaves that id unset.
            cfg.CreateMap<ConnectionPointDocumentItem, ConnectionPointDocumentData>()
                .IncludeBase<DrawingDocumentItem, DrawingDocumentItemData>()
                .ForMember(data => data.LineStyleId, opts => opts
                    .MapFrom((res, dest, member, context) =>
                    MappingHelper.GetStyleId<LineStyle>(context, StyleType.LineStyle, res?.LineStyle)))
                .ForMember(data => data.ParentId, opts => opts
                    .Condition(item => item.Parent != null))
                .ForMember(data => data.PinId, opts => opts
                    .Condition(i => i.PinItem != null))
                .ForMember(data => data.PinId, opts => opts
                    .MapFrom(i => i.PinItem.Id))
                .ForMember(data => data.LogicalObjectId, opts => opts
                    .Condition(i => i.LogicalObject != null))
                .ForMember(data => data.LogicalObjectId, opts => opts
                    .MapFrom(i => i.LogicalObject.Id))
                .ForMember(data => data.MatedConnectionPointId, opts => opts
                    .Condition(i => i.MatedConnectionPoint != null))
                .ForMember(data => data.MatedConnectionPointId, opts => opts
                    .MapFrom(i => i.MatedConnectionPoint.Id));


            // The constructor sets the id and always uses the Visual item type, whatever type the
            // item had when it was saved. The line style is looked up again from LineStyleId.
            cfg.CreateMap<ConnectionDocumentItemData, ConnectionDocumentItem>()
                .IncludeBase<DrawingDocumentItemData, DrawingDocumentItem>()
                .IgnoreAllNullStructure()
                .ForMember(item => item.LineStyle, opts => opts
                    .MapFrom((res, dest, member, context) => MappingHelper.GetLineStyleById(context, res?.LineStyleId)))
                .ConstructUsing(data => new ConnectionDocumentItem(data.Id, ConnectionDrawingItemTypes.Visual));

            // The item starts with an empty ModuleEntry collection, because this map does not read
            // ModuleEntryIds back. LogicalConnection is resolved from the data and the context by
            // ResolveLogicalConnection.
            cfg.CreateMap<ConnectionGroupObjectData, ConnectionGroupDrawingDocumentItem>()
                .IncludeBase<DrawingDocumentItemData, DrawingDocumentItem>()
                .IgnoreAllNullStructure()
                .ForMember(item => item.LineStyle, opts => opts
                    .MapFrom((res, dest, member, context) => MappingHelper.GetLineStyleById(context, res?.LineStyleId)))
                .ForMember(item => item.LogicalConnection, opts => opts
                    .MapFrom((res, dest, member, context) => ResolveLogicalConnection(res, context)))
                .ConstructUsing(data => new ConnectionGroupDrawingDocumentItem(data.Id, CollectionHelper.Empty<ModuleEntry>()));

            // Position is copied into a WPF Point, so {X=10, Y=20} becomes (10,20), while a null
            // Position gives default(Point), which is (0,0). The logical object is resolved from
            // LogicalObjectId through the context.
            cfg.CreateMap<ConnectionPointDocumentData, ConnectionPointDocumentItem>()
                .IncludeBase<DrawingDocumentItemData, DrawingDocumentItem>()
                .IgnoreAllNullStructure()
                .ForMember(item => item.LineStyle, opts => opts
                    .MapFrom((res, dest, member, context) => MappingHelper.GetLineStyleById(context, res?.LineStyleId)))
                .ForMember(item => item.LogicalObject, opts => opts
                    .MapFrom((res, dest, member, context) =>
                    MappingHelper.GetLogicalObject(context, res?.LogicalObjectId)))
                .ConstructUsing(data => new ConnectionPointDocumentItem(data.Id, data.Position != null ? new Point(data.Position.X, data.Position.Y) : default, ConnectionDrawingItemTypes.Visual));
        }
    }
}
