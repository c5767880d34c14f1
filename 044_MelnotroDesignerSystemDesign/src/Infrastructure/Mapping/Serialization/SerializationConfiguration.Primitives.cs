/*
 * Registers two-way AutoMapper maps between the drawing runtime's primitive and style values
 * (line, arrow, fill and font styles, scale, sizes, margins, colours, vectors, points, rectangles,
 * dimension anchors, poly segments) and their serialization DTO counterparts. Outbound maps pass
 * lengths through Units.PointsData and fill rotation through Units.AngleDegreesData. Most inbound
 * maps carry IgnoreAllNullStructure and otherwise rely on AutoMapper's name matching. The method
 * only adds map definitions to the expression it is given, so it must run while that configuration
 * is still being built.
 */
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.Board;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Dimensions;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using AutoMapper;
using sd_graphtable = Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page;
using System.Windows.Media;
using System.Windows;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;

namespace Melnotro.Designer.SystemDesign.Infrastructure.Mapping.Serialization
{
    public partial class SerializationConfiguration : MapperConfiguration
    {

        /// <summary>
        /// Each CreateMap call adds one direction only, so every pair here is declared twice, once
        /// per direction; a type given only one direction cannot be mapped the other way.
        /// </summary>
        private static void RegisterDtoPrimitives(IMapperConfigurationExpression cfg)
        {
            cfg.CreateMap<DimensionAnchor, DimensionAnchorData>();
            cfg.CreateMap<DimensionAnchorData, DimensionAnchor>().IgnoreAllNullStructure();   

            // Thickness is routed through Units.PointsData rather than copied by name; the
            // remaining members match by name.
            cfg.CreateMap<LineStyle, LineStyleData>()
                .ForMember(data => data.Thickness, y =>
                {
                    y.MapFrom(i => Units.PointsData(i.Thickness));
                })
                .ForMember(data=> data.DashPattern, opts =>
                {
                    // AutoMapper checks the condition against the source, so a null DashPattern
                    // leaves the DTO member at its default instead of writing null.
                    opts.Condition(i=> i.DashPattern != null);
                });

            // The reverse map lists no unit conversion for Thickness, so the DTO value is matched
            // by name. The two conditions keep whatever DashPattern and Color the destination
            // already holds when the DTO lacks them.
            cfg.CreateMap<LineStyleData, LineStyle>().IgnoreAllNullStructure()
                .ForMember(data => data.DashPattern, opts =>
                {
                    opts.Condition(i => i.DashPattern != null);
                })
                .ForMember(data => data.Color, opts =>
                {
                    opts.Condition(i => i.Color != null);
                });

            // Width, Length and FullLength are three separate lengths, and each is converted to
            // points on its own.
            cfg.CreateMap<ArrowStyle, ArrowStyleData>()
                .ForMember(data => data.Width, y => {
                    y.MapFrom(i => Units.PointsData(i.Width));
                })
                .ForMember(data => data.Length, y =>
                {
                    y.MapFrom(i => Units.PointsData(i.Length));
                })
                .ForMember(data => data.FullLength, y =>
                {
                    y.MapFrom(i => Units.PointsData(i.FullLength));
                });

            cfg.CreateMap<ArrowStyleData, ArrowStyle>().IgnoreAllNullStructure();

            // Rotation is an angle, not a length, so it goes through AngleDegreesData while the
            // hatch thickness goes through PointsData.
            cfg.CreateMap<FillStyle, FillStyleData>()
               .ForMember(data => data.Rotation, y =>
               {
                   y.MapFrom(i => Units.AngleDegreesData(i.Rotation));
               })
               .ForMember(data => data.HatchLineThickness, y =>
               {
                   y.MapFrom(i => Units.PointsData(i.HatchLineThickness));
               });

            cfg.CreateMap<FillStyleData, FillStyle>().IgnoreAllNullStructure();

            cfg.CreateMap<Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontStyle, FontStyleData>()
                .ForMember(data => data.Size, y => {
                    y.MapFrom(i => Units.PointsData(i.Size));
                });

            cfg.CreateMap<FontStyleData, Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontStyle>()
                .IgnoreAllNullStructure();

            // Drawn becomes the DTO numerator and Real the denominator, with both values passed
            // through PointsData.
            cfg.CreateMap<GraphicalObjects.Implementation.Document.Scale, ScaleData>()
                .ForMember(data => data.Numenator, y => {
                    y.MapFrom(i => Units.PointsData(i.Drawn));
                })
                .ForMember(data => data.Denominator, y =>
                {
                    y.MapFrom(i => Units.PointsData(i.Real));
                });

            // ConstructUsing builds the Scale through its constructor with the numerator first,
            // matching the order used when writing Drawn and Real out.
            cfg.CreateMap<ScaleData, GraphicalObjects.Implementation.Document.Scale>().IgnoreAllNullStructure()
                .ConstructUsing(data => new GraphicalObjects.Implementation.Document.Scale(data.Numenator, data.Denominator));

            // System.Windows.Size is a struct, so the DTO members are filled from the converted
            // Width and Height rather than copied as an object.
            cfg.CreateMap<System.Windows.Size, SizeData>()
                .ForMember(data => data.Width, y =>
                {
                    y.MapFrom(i => Units.PointsData(i.Width));
                })
                .ForMember(data => data.Height, y =>
                {
                    y.MapFrom(i => Units.PointsData(i.Height));
                });

            cfg.CreateMap<SizeData, System.Windows.Size>().IgnoreAllNullStructure();

            // All four sides are converted independently, so an asymmetric margin such as 10/0/5/0
            // keeps each side's own value.
            cfg.CreateMap<Margin, MarginData>()              
                 .ForMember(data => data.Top, y =>
                 {
                     y.MapFrom(i => Units.PointsData(i.Top));
                 })
                 .ForMember(data => data.Left, y =>
                 {
                     y.MapFrom(i => Units.PointsData(i.Left));
                 })
                 .ForMember(data => data.Right, y =>
                 {
                     y.MapFrom(i => Units.PointsData(i.Right));
                 })
                 .ForMember(data => data.Bottom, y =>
                 {
                     y.MapFrom(i => Units.PointsData(i.Bottom));
                 });

            cfg.CreateMap<MarginData, Margin>().IgnoreAllNullStructure();

            // Colour channels have no units and map by name with no conversion.
            cfg.CreateMap<System.Windows.Media.Color, ColorData>();

            cfg.CreateMap<ColorData, System.Windows.Media.Color>().IgnoreAllNullStructure();

            // Vector components are treated as lengths and converted, while Point at 135 maps by
            // name with no unit call.
            cfg.CreateMap<System.Windows.Vector, VectorData>()
                .ForMember(data => data.X, y => { y.MapFrom(i => Units.PointsData(i.X)); })
                .ForMember(data => data.Y, y => { y.MapFrom(i => Units.PointsData(i.Y)); });

            cfg.CreateMap<VectorData, System.Windows.Vector>().IgnoreAllNullStructure();

            cfg.CreateMap<System.Windows.Point, PointData>();

            cfg.CreateMap<PointData, System.Windows.Point>().IgnoreAllNullStructure();

            // The poly segment maps are declared plainly in both directions, and neither carries
            // IgnoreAllNullStructure.
            cfg.CreateMap<DrawingPolySegment, DrawingPolySegmentData>();
            cfg.CreateMap<DrawingPolySegmentData, DrawingPolySegment>();

            cfg.CreateMap<System.Windows.Rect, RectData>();

            cfg.CreateMap<RectData, System.Windows.Rect>().IgnoreAllNullStructure();
        }
    }
}
