/*
 * Registers two-way AutoMapper maps between linked-property and module drawing items and their
 * serialization data types. On the way out, style objects are turned into style ids through
 * MappingHelper and the resolution context. On the way back, those ids, and the logical-object id,
 * are resolved back into objects through that same context. Each map builds on the base
 * DrawingDocumentItem and DrawingDocumentItemData maps through IncludeBase.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Attribute;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1;
using Melnotro.Designer.SystemDesign.Infrastructure.Context.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Services.Serialization;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using AutoMapper;

namespace Melnotro.Designer.SystemDesign.Infrastructure.Mapping.Serialization
{
    public partial class SerializationConfiguration : MapperConfiguration
    {
        /// <summary>
        /// Adds the write and read maps for linked property items to the given configuration
        /// expression.
        /// </summary>
        private static void RegisterLinkedProperty(IMapperConfigurationExpression cfg)
        {
            // The write map stores the font as a style id, the linked source as its Id, and Name
            // and Value under the Direct-prefixed data members. An item without a Source gets a
            // null LogicalObjectId.
            cfg
            .CreateMap<LinkedPropertyDocumentItem, LinkedPropertyData>()
            .IncludeBase<DrawingDocumentItem, DrawingDocumentItemData>()
            .ForMember(data => data.ParentId,
                opts =>
                {
                    // When Parent is null the ParentId member is skipped, so the data keeps
                    // whatever value it already had instead of being mapped from a missing parent.
                    opts.Condition(item => item.Parent != null);
                })
                .ForMember(data => data.FontStyleId,
                           opts => opts.MapFrom((res, dest, member, context) =>
                               MappingHelper.GetStyleId(context, StyleType.FontStyle, res?.PropertyFont)))
                .ForMember(data => data.LogicalObjectId,
                           opts => opts.MapFrom(i => i == null || i.Source == null ? (int?)null : i.Source.Id))
                .ForMember(data => data.DirectName, opts => opts.MapFrom(i => i.Name))
                .ForMember(data => data.DirectValue, opts => opts.MapFrom(i => i.Value));

            // The read map builds the item through its constructor with a null parent, passing the
            // Id, both property paths and IsVirtual from the data. Source is looked up only when
            // LogicalObjectId has a value; otherwise the condition skips it.
            cfg
                .CreateMap<LinkedPropertyData, LinkedPropertyDocumentItem>()
                .IncludeBase<DrawingDocumentItemData, DrawingDocumentItem>()
                .IgnoreAllNullStructure()
                .ForMember(item => item.Source, opts => opts.Condition(i => i.LogicalObjectId.HasValue))
                .ForMember(item => item.Source, opts => opts.MapFrom((res, dest, member, context) =>
                    MappingHelper.GetLogicalObject(context, res?.LogicalObjectId)))
                .ForMember(data => data.PropertyFont, opts => opts.MapFrom((res, dest, member, context) =>
                    MappingHelper.GetFontStyleById(context, res?.FontStyleId)))
                .ForMember(data => data.Name, opts => opts.MapFrom(i => i.DirectName))
                .ForMember(data => data.Value, opts => opts.MapFrom(i => i.DirectValue))
                .ConstructUsing(
                    data => new LinkedPropertyDocumentItem(data.Id, (DrawingDocumentItem)null, data.PropertyNamePath, data.PropertyValuePath, data.IsVirtual));
        }

        /// <summary>
        /// Adds the write and read maps for module items, mirroring the linked property pair.
        /// </summary>
        private static void RegisterModule(IMapperConfigurationExpression cfg)
        {
            // The line style and fill style are stored as ids obtained from
            // MappingHelper.GetStyleId for their style types.
            cfg.CreateMap<ModuleDocumentItem, ModuleData>()
                .IncludeBase<DrawingDocumentItem, DrawingDocumentItemData>()
                .ForMember(data => data.LineStyleId,
                           opts => opts.MapFrom((res, dest, member, context) =>
                               MappingHelper.GetStyleId(context, StyleType.LineStyle, res?.LineStyle)))
                .ForMember(data => data.FillStyleId,
                           opts => opts.MapFrom((res, dest, member, context) =>
                               MappingHelper.GetStyleId(context, StyleType.FillStyle, res?.FillStyle)));

            // On reading, the line and fill styles are looked up by their stored ids. The logical
            // object is resolved through the context only when LogicalObjectId has a value.
            cfg
                .CreateMap<ModuleData, ModuleDocumentItem>()
                .IncludeBase<DrawingDocumentItemData, DrawingDocumentItem>()
                .IgnoreAllNullStructure()
                .ForMember(item => item.LogicalObject, opts => opts.Condition(i => i.LogicalObjectId.HasValue))
                .ForMember<LineStyle>(item => item.LineStyle,
                           opts => opts.MapFrom((res, dest, member, context) =>
                               MappingHelper.GetLineStyleById(context, res?.LineStyleId)))
                .ForMember<SdDrawing.Interfaces.Data.Document.Page.Items.FillStyle>(item => item.FillStyle,
                           opts => opts.MapFrom((res, dest, member, context) =>
                               MappingHelper.GetFillStyleById(context, res?.FillStyleId)))
                .ForMember(item => item.LogicalObject, opts => opts.MapFrom((res, dest, member, context) =>
                    MappingHelper.GetLogicalObject(context, res?.LogicalObjectId)));
        }
    }
}
