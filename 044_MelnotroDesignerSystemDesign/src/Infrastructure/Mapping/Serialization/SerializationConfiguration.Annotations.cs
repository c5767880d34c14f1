/*
 * Registers AutoMapper maps in both directions between note and picture document items and their
 * serialized data types. The drawing-item base members of each map come from the drawing-item base
 * maps named in IncludeBase. Note fonts are written as integer font-style ids and read back from
 * those ids, both through MappingHelper and the current resolution context. Picture bitmaps are
 * turned into an array when saved and rebuilt from it when loaded.
 */
using AutoMapper;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Note;
using Melnotro.Designer.SystemDesign.Services.Serialization;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;

namespace Melnotro.Designer.SystemDesign.Infrastructure.Mapping.Serialization
{
    public partial class SerializationConfiguration : MapperConfiguration
    {
        private static void RegisterNote(IMapperConfigurationExpression cfg)
        {
            cfg
                .CreateMap<NoteElementItem, NoteElementItemData>();

            // Each font becomes an int style id instead of being stored inline. The
            // null-conditional lets a null source or font still reach GetStyleId.
            cfg.CreateMap<NoteDocumentItem, NoteDocumentItemData>()
                .IncludeBase<DrawingDocumentItem, DrawingDocumentItemData>()
                .ForMember(data => data.TitleFontStyleId, opts =>
                    opts.MapFrom<int>((res, dest, member, context) =>
                        MappingHelper.GetStyleId(context, StyleType.FontStyle, res?.TitleFont)))
                .ForMember(data => data.ElementFontStyleId, opts =>
                    opts.MapFrom<int>((res, dest, member, context) =>
                        MappingHelper.GetStyleId(context, StyleType.FontStyle, res?.ElementFont)));

            cfg
                .CreateMap<NoteElementItemData, NoteElementItem>()
                .IgnoreAllNullStructure();

            // Mirrors the save map: each stored style id is resolved back into a FontStyle through
            // the same context.
            cfg.CreateMap<NoteDocumentItemData, NoteDocumentItem>()
                .IncludeBase<DrawingDocumentItemData, DrawingDocumentItem>()
                .IgnoreAllNullStructure()
                .ForMember(data => data.TitleFont, opts =>
                    opts.MapFrom<FontStyle>((res, dest, member, context) =>
                        MappingHelper.GetFontStyleById(context, res?.TitleFontStyleId)))
                .ForMember(data => data.ElementFont, opts =>
                    opts.MapFrom<FontStyle>((res, dest, member, context) =>
                        MappingHelper.GetFontStyleById(context, res?.ElementFontStyleId)));
        }

        private static void RegisterPicture(IMapperConfigurationExpression cfg)
        {
            // The condition and the MapFrom both configure Bitmap: a picture without a bitmap
            // leaves the destination Bitmap unassigned.
            cfg.CreateMap<PictureDocumentItem, PictureDocumentItemData>()
                .IncludeBase<DrawingDocumentItem, DrawingDocumentItemData>()
                .ForMember(data => data.Bitmap, opts => opts.Condition(i => i.Bitmap != null))
                .ForMember(data => data.Bitmap, opts => opts.MapFrom(picture => MappingHelper.GetArrayFromBitmap(picture)));

            // The whole data object is handed to GetBitmapFromArray, which produces the Bitmap.
            cfg.CreateMap<PictureDocumentItemData, PictureDocumentItem>()
                .IncludeBase<DrawingDocumentItemData, DrawingDocumentItem>()
                .IgnoreAllNullStructure()
                .ForMember(data => data.Bitmap, opts => opts.MapFrom(data => MappingHelper.GetBitmapFromArray(data)));
        }
    }
}
