/*
 * Maps a module entry drawing item to and from its serialized data record with AutoMapper, in both
 * directions. On save, the line and fill styles become ids through MappingHelper and the mapping
 * context. On load, those ids become style objects again. The same applies to the logical object
 * id. Base drawing fields come from the shared DrawingDocumentItem maps through IncludeBase. The
 * dock side is copied across under different member names in each direction.
 */
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Project.Autonaming;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Project.ICDB.Hierarchy;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Data.Project.Autonaming;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.Services.Serialization;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using AutoMapper;
using Melnotro.Designer.SystemDesign.Infrastructure.Application.Autonaming.Views.Page.Configuration.Drawable;

namespace Melnotro.Designer.SystemDesign.Infrastructure.Mapping.Serialization
{
    public partial class SerializationConfiguration : MapperConfiguration
    {
        #region Module

        /// <summary>
        /// Registers both directions together, so a field added to one map usually needs a matching
        /// change in the other for a saved item to load back the same.
        /// </summary>
        private static void RegisterModuleEntry(IMapperConfigurationExpression cfg)
        {
            // The LogicalObjectId and ParentId members are set only when the item has a logical
            // object or parent; otherwise the data keeps its default.
            cfg.CreateMap<ModuleEntryDocumentItem, ModuleEntryData>()
               .IncludeBase<DrawingDocumentItem, DrawingDocumentItemData>()
               .ForMember(data => data.LineStyleId, opts => opts.MapFrom((res, dest, member, context) =>
               {
                   // The null-conditional passes null to the helper when the source is null
                   // instead of throwing here.
                   return MappingHelper.GetStyleId<LineStyle>(context, StyleType.LineStyle, res?.LineStyle);
               }))
               .ForMember(data => data.FillStyleId, opts => opts.MapFrom((res, dest, member, context) =>
               {
                   return MappingHelper.GetStyleId<FillStyle>(context, StyleType.FillStyle, res?.FillStyle);
               }))
               .ForMember(data => data.LogicalObjectId, opts => opts.Condition(i => i.LogicalObject != null))
               .ForMember(data => data.ParentId, opts => opts.Condition((item) => item.Parent != null))
               .ForMember(data => data.DockType, opts => opts.MapFrom(i => i.DockedToModuleSide));

            // Style and logical object ids are turned back into objects through the same mapping
            // context used when saving.
            cfg.CreateMap<ModuleEntryData, ModuleEntryDocumentItem>()
               .IncludeBase<DrawingDocumentItemData, DrawingDocumentItem>()
               .IgnoreAllNullStructure()
               .ForMember(item => item.LineStyle,
                   opts => opts.MapFrom((res, dest, member, context) => { return MappingHelper.GetLineStyleById(context, res?.LineStyleId); }))
               .ForMember(item => item.FillStyle,
                   opts => opts.MapFrom((res, dest, member, context) => { return MappingHelper.GetFillStyleById(context, res?.FillStyleId); }))
               .ForMember(item => item.LogicalObject,
                   opts => opts.MapFrom((res, dest, member, context) => { return MappingHelper.GetLogicalObject(context, res?.LogicalObjectId); }))
               .ForMember(data => data.DockedToModuleSide, opts => opts.MapFrom(i => i.DockType));

        }

        #endregion
    }
}
