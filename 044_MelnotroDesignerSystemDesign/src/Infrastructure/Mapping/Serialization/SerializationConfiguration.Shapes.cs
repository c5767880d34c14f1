/*
 * Registers AutoMapper maps in both directions between the line, text, arc and region drawing
 * items and their serialized data records. Style objects on an item are not copied into the data;
 * MappingHelper turns each one into an integer id through the mapping context, and the reverse
 * maps turn those ids back into style objects through the same context. Each map includes the
 * DrawingDocumentItem base map, so members shared by all items are mapped there. Every reverse map
 * also applies IgnoreAllNullStructure before its own member rules.
 */
namespace Melnotro.Designer.SystemDesign.Infrastructure.Mapping.Serialization
{
    using AutoMapper;
    using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
    using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
    using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
    using UI.Graphics.Font;
    using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;

    using SdInterfaces = Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
    using SdData = Designer.SystemDesign.GraphicalObjects.Serialization.V1;

    public partial class SerializationConfiguration : MapperConfiguration
    {
        /// <summary>
        /// Line items keep one style reference, written to the data member StyleId.
        /// </summary>
        private static void RegisterLine(IMapperConfigurationExpression cfg)
        {
            cfg.CreateMap<LineDocumentItem, SdData.LineDocumentItemData>()
                .ForMember(data => data.StyleId, opts => opts.MapFrom<int>(
                    (res, dest, member, context) =>
                    {
                        // The generic type and the StyleType value both name the line style kind,
                        // and the int result means the data holds only a reference to the style. A
                        // null source item passes a null style.
                        return MappingHelper.GetStyleId<LineStyle>(context, Services.Serialization.StyleType.LineStyle, res?.LineStyle);
                    }))
                .IncludeBase<DrawingDocumentItem, SdData.DrawingDocumentItemData>();

            // Reverse of the map above: the stored StyleId is resolved back to a LineStyle object
            // from the context.
            cfg.CreateMap<SdData.LineDocumentItemData, LineDocumentItem>()
                .IgnoreAllNullStructure()
                .ForMember(data => data.LineStyle, opts => opts.MapFrom<LineStyle>(
                    (res, dest, member, context) =>
                    {
                        return MappingHelper.GetLineStyleById(context, res?.StyleId);
                    }))
                .IncludeBase<SdData.DrawingDocumentItemData, DrawingDocumentItem>();
        }

        /// <summary>
        /// Text items keep their font as a reference, stored as FontStyleId.
        /// </summary>
        private static void RegisterText(IMapperConfigurationExpression cfg)
        {
            cfg.CreateMap<TextDocumentItem, SdData.TextData> ()
                .IncludeBase<DrawingDocumentItem, SdData.DrawingDocumentItemData>()
                .ForMember(data => data.FontStyleId, opts => opts.MapFrom<int>(
                    (res, dest, member, context) =>
                    {
                        return MappingHelper.GetStyleId<FontStyle>(context, Services.Serialization.StyleType.FontStyle, res?.Font);
                    }));

            cfg.CreateMap<SdData.TextData, TextDocumentItem> ()
                .IgnoreAllNullStructure()
                .IncludeBase<SdData.DrawingDocumentItemData, DrawingDocumentItem>()
                .ForMember(item => item.Font, opts => opts.MapFrom(
                    (res, dest, member, context) =>
                    {
                        // The member type is inferred from what GetFontStyleById returns, since no
                        // type argument is given here as it is in the other resolvers.
                        return MappingHelper.GetFontStyleById(context, res?.FontStyleId);
                    }));
        }

        /// <summary>
        /// Arc items store their line style under LineStyleId, not StyleId as line items do, so the
        /// two data records cannot share one resolver.
        /// </summary>
        private static void RegisterArc(IMapperConfigurationExpression cfg)
        { 
            cfg.CreateMap<ArcDocumentItem, SdData.ArcDocumentItemData>()
                .ForMember(data => data.LineStyleId, opts => opts.MapFrom<int>(
                    (res, dest, member, context) =>
                    {
                        return MappingHelper.GetStyleId<LineStyle>(context, Services.Serialization.StyleType.LineStyle, res?.LineStyle);
                    }))
                .IncludeBase<DrawingDocumentItem, SdData.DrawingDocumentItemData>();

            cfg.CreateMap<SdData.ArcDocumentItemData, ArcDocumentItem>()
                .IgnoreAllNullStructure()
                .ForMember(data => data.LineStyle, opts => opts.MapFrom<LineStyle>(
                    (res, dest, member, context) =>
                    {
                        // Reads LineStyleId, matching the member the forward map writes.
                        return MappingHelper.GetLineStyleById(context, res?.LineStyleId);
                    }))
                .IncludeBase<SdData.DrawingDocumentItemData, DrawingDocumentItem>();
        }

        /// <summary>
        /// Region items carry two independent references, one line style and one fill style, each
        /// mapped to its own id member.
        /// </summary>
        private static void RegisterRegion(IMapperConfigurationExpression cfg)
        { 
            cfg.CreateMap<RegionDocumentItem, SdData.RegionDocumentItemData>()
                .ForMember(data => data.LineStyleId, opts => opts.MapFrom<int>(
                    (res, dest, member, context) =>
                    {
                        return MappingHelper.GetStyleId<LineStyle>(context, Services.Serialization.StyleType.LineStyle, res?.LineStyle);
                    }))
                .ForMember(data => data.FillStyleId, opts => opts.MapFrom<int>(
                    (res, dest, member, context) =>
                    {
                        // Same pattern as the line style, but looked up under the fill style kind.
                        return MappingHelper.GetStyleId<FillStyle>(context, Services.Serialization.StyleType.FillStyle, res?.FillStyle);
                    }))
                .IncludeBase<DrawingDocumentItem, SdData.DrawingDocumentItemData>();

            cfg.CreateMap<SdData.RegionDocumentItemData, RegionDocumentItem>()
                .IgnoreAllNullStructure()
                .ForMember(data => data.LineStyle, opts => opts.MapFrom<LineStyle>(
                    (res, dest, member, context) =>
                    {
                        return MappingHelper.GetLineStyleById(context, res?.LineStyleId);
                    }))
                .ForMember(data => data.FillStyle, opts => opts.MapFrom<FillStyle>(
                    (res, dest, member, context) =>
                    {
                        // Resolved separately from the line style, so each reference depends only
                        // on its own id.
                        return MappingHelper.GetFillStyleById(context, res?.FillStyleId);
                    }))
               .IncludeBase<SdData.DrawingDocumentItemData, DrawingDocumentItem>()
               .AfterMap((data, item) =>
               {
                   // Runs after every member, including the base members and both styles, has been
                   // set, so the call works on the fully restored item. No other reverse map here
                   // has an after-map step.
                   item.NotifySegmentsChanged();
               });
        }
    }
}
