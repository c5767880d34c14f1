/*
 * An AutoMapper configuration that turns template primitives (lines, images, rectangles, arcs,
 * labels and their fonts) into drawing document items. Every item map includes the base sheet map,
 * so each mapped item is marked non-selectable and as coming from a template. Each item is
 * constructed with an id from the DrawingDocument that the caller must place in the mapping
 * context items under the key "DrawingDocument". Arcs and labels get extra geometry fixes in
 * AfterMap, which runs after their members are mapped.
 */
using System.Windows;
using System.Windows.Media;
using AutoMapper;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.Board;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Arc.PointEditors;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Extensions;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.Infrastructure.Mapping.Templates.Converters;
using Melnotro.Designer.SystemDesign.Infrastructure.Mapping.Templates.Resolvers;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Designer.Templates;
using Melnotro.Designer.Templates.Primitives;
using FontStyle = Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontStyle;

namespace Melnotro.Designer.SystemDesign.Infrastructure.Mapping.Templates
{
    /// <summary>
    /// Passing Configuration to the base constructor gives every instance the same set of maps; the
    /// class holds no per-instance state.
    /// </summary>
    public class TemplateMappingConfiguration : MapperConfiguration
    {
        #region Fields

        /// <summary>
        /// These strategies are static, so one pair is shared by every instance and every arc
        /// mapped.
        /// </summary>
        private static readonly FirstExtremePointEditStrategy extremePoint1EditStrategy = new();
        private static readonly SecondExtremePointEditStrategy extremePoint2EditStrategy = new();
        /// <summary>
        /// An end angle equal to this value is folded to 0 before the arc's end point is placed.
        /// </summary>
        private const int CircleInDegrees = 360;
        /// <summary>
        /// Scales template font sizes, e.g. a size of 12 becomes 12 * 0.83 = 9.96.
        /// </summary>
        private const double RenderCoefficient = 0.83;

        #endregion

        public TemplateMappingConfiguration() : base(Configuration)
        {
        }

        #region Configuration

        private static void Configuration(IMapperConfigurationExpression cfg)
        {
            // Derived maps pull this in with IncludeBase, so these two values apply to every item
            // type below.
            cfg.CreateMap<SheetTemplatePrimitive, DrawingDocumentItem>()
                .ForMember(item => item.Selectable, opts => opts.MapFrom(prim => false))
                .ForMember(item => item.OriginatedFromTemplate, opts => opts.MapFrom(prim => true));

            // The id is generated at construction, so every mapped line takes a fresh id from the
            // document in the context. The dash pattern comes from the style converter and the
            // thickness from the size converter; only those two parts of the converted styles are
            // used.
            cfg.CreateMap<LineTemplatePrimitive, LineDocumentItem>()
                .IncludeBase<SheetTemplatePrimitive, DrawingDocumentItem>()
                .ConstructUsing((src, context) => new(context.GetItem<DrawingDocument>("DrawingDocument").GenItemId()))
                .ForMember(item => item.StartPoint, opts => opts.MapFrom<PointResolverStart>())
                .ForMember(item => item.EndPoint, opts => opts.MapFrom<PointResolverEnd>())
                .ForMember(item => item.LineStyle, opts => opts.MapFrom(src => new LineStyle()
                {
                    Color = src.Color,
                    DashPattern = LineStyleTemplateConverter.Convert(src.Style).DashPattern,
                    Thickness = LineThicknessTemplateConverter.Convert(src.Size).Thickness
                }));

            // The resolvers are created per member with the source member names "Rect" and
            // "ImagePath".
            cfg.CreateMap<ImageTemplatePrimitive, PictureDocumentItem>()
                .IncludeBase<SheetTemplatePrimitive, DrawingDocumentItem>()
                .ConstructUsing((src, context) => new(context.GetItem<DrawingDocument>("DrawingDocument").GenItemId()))
                .ForMember(item => item.Rect, opts => opts.MapFrom((src, dest, result, context) => new RectangleResolver("Rect").Resolve(src, dest, default, context)))
                .ForMember(item => item.Bitmap, opts => opts.MapFrom((src, dst, result, context) => new BitmapResolver("ImagePath").Resolve(src, dst, result, context)));

            // Unlike lines, rectangles set no dash pattern, only colour and thickness.
            cfg.CreateMap<RectangleTemplatePrimitive, RectangleDocumentItem>()
                .IncludeBase<SheetTemplatePrimitive, DrawingDocumentItem>()
                .ConstructUsing((src, context) => new(context.GetItem<DrawingDocument>("DrawingDocument").GenItemId()))
                .ForMember(item => item.Rect, opts => opts.MapFrom((src, dest, result, context) => new RectangleResolver("Rect").Resolve(src, dest, default, context)))
                .ForMember(item => item.LineStyle, opts => opts.MapFrom(src => new LineStyle()
                {
                    Color = src.Color,
                    Thickness = LineThicknessTemplateConverter.Convert(src.Size).Thickness
                }))
                .ForMember(item => item.FillStyle, opts =>
                    opts.MapFrom(src => new FillStyle()
                    {
                        Color = src.IsTransparent ? Color.FromArgb(127, src.FillColor.R, src.FillColor.G, src.FillColor.B) : src.FillColor
                    }));

            cfg.CreateMap<ArcTemplatePrimitive, ArcDocumentItem>()
                .IncludeBase<SheetTemplatePrimitive, DrawingDocumentItem>()
                .ConstructUsing((src, context) => new(context.GetItem<DrawingDocument>("DrawingDocument").GenItemId()))
                .ForMember(item => item.CenterPoint, opts => opts.MapFrom((src, dest, result, context) =>
                {
                    // The centre is the midpoint of the resolved rectangle, e.g. Left 10, Top 20,
                    // Width 40, Height 30 gives (30, 35).
                    var rect = new RectangleResolver("Rect").Resolve(src, dest, default, context);

                    return new Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
                }))
                .ForMember(item => item.StartAngle, opts => opts.MapFrom(i => i.StartAngle))
                .ForMember(item => item.EndAngle, opts => opts.MapFrom(i => i.EndAngle))
                .ForMember(item => item.Radius, opts => opts.MapFrom<RadiusResolver>())
                .ForMember(item => item.LineStyle, opts => opts.MapFrom(src => new LineStyle()
                {
                    Color = src.Color,
                    Thickness = LineThicknessTemplateConverter.Convert(src.Size).Thickness
                }))
                .AfterMap((primitive, item) =>
                {
                    // The middle point must be set before the end points are edited. It is placed
                    // straight above the centre (page Y grows upwards), one radius away, so the arc has a point on its
                    // circle before the extreme-point strategies run.
                    item.MiddlePoint = item.CenterPoint + new Vector(0, item.Radius);

                    // The start point is edited first, from StartAngle, after the middle point has
                    // been placed.
                    extremePoint1EditStrategy.EditPoint(item,
                        ArcGeometryHelper.GetPointByAngle(item, item.StartAngle));
                    // An EndAngle of 360 is mapped to 0, so a full-circle end is placed at the
                    // same point as angle 0.
                    extremePoint2EditStrategy.EditPoint(item,
                        ArcGeometryHelper.GetPointByAngle(item, item.EndAngle == CircleInDegrees ? 0 : item.EndAngle));
                });

            // Decorations are built from the four boolean style flags by GetFontDecorationFlags.
            cfg.CreateMap<TemplatePrimitiveFont, FontStyle>()
                .ForMember(item => item.Size, opts => opts.MapFrom(i => i.Size * RenderCoefficient))
                .ForMember(item => item.Color, opts => opts.MapFrom(primitive => primitive.Color))
                .ForMember(item => item.FamilyName, opts => opts.MapFrom(i => i.FontName))
                .ForMember(item => item.Decorations, opts => opts.MapFrom(primitive => GetFontDecorationFlags(primitive)));

            // UseDocumentFont is set false and Font is mapped through the font map above; the
            // item's Color is copied from the font's colour.
            cfg.CreateMap<LabelTemplatePrimitive, TextDocumentItem>()
                .ConstructUsing((src, context) => new(context.GetItem<DrawingDocument>("DrawingDocument").GenItemId()))
                .IncludeBase<SheetTemplatePrimitive, DrawingDocumentItem>()
                .ForMember(item => item.UseDocumentFont, opts => opts.MapFrom(i => false))
                .ForMember(item => item.Text, opts => opts.MapFrom(i => i.Text))
                .ForMember(item => item.Color, opts => opts.MapFrom(i => i.Font.Color))
                .ForMember(item => item.Font, opts => opts.MapFrom(i => i.Font))
                .ForMember(item => item.Rect, opts => opts.MapFrom((src, dest, result, context) => new RectangleResolver("Rect").Resolve(src, dest, default, context)))
                .ForMember(item => item.Rotation, opts => opts.MapFrom(p => RotationTemplateConverter.Convert(p.Orientation)))
                .AfterMap((primitive, item) =>
                {
                    // Rect is a value type, so this is a copy; the offsets below read the
                    // unchanged item.Rect, and the result is written back after the switch.
                    var rect = item.Rect;

                    switch (item.Rotation)
                    {
                        // Example for width 100 and height 20: dx = 10 - 50 = -40, dy = -10 + 50 +
                        // grid size = 40 + grid size.
                        case OrthogonalRotation.Ccw90:
                            rect.Offset(item.Rect.Height / 2 - item.Rect.Width / 2, -item.Rect.Height / 2 + item.Rect.Width / 2 + RenderingDefaults.DefaultGridSize);
                            break;
                        case OrthogonalRotation.Ccw180:
                            // Shifts right by the height minus two grid sizes, with no vertical
                            // move.
                            rect.Offset(item.Rect.Height - 2 * RenderingDefaults.DefaultGridSize, 0);
                            break;
                        case OrthogonalRotation.Ccw270:
                            // Example for width 100 and height 20: dx = -10 + 50 = 40, dy = 10 -
                            // 50 = -40. Any rotation without a case leaves Rect as mapped.
                            rect.Offset(-item.Rect.Height / 2 + item.Rect.Width / 2, item.Rect.Height / 2 - item.Rect.Width / 2);
                            break;
                    }

                    item.Rect = rect;
                });
        }

        #region Methods

        /// <summary>
        /// ORs one flag per true property onto None, so all-false input gives None and, e.g., Bold
        /// plus Underline gives Bold | Underline.
        /// </summary>
        private static Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontDecorationFlags GetFontDecorationFlags(TemplatePrimitiveFont primitive)
            => Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontDecorationFlags.None |
                (primitive.Bold ? Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontDecorationFlags.Bold : Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontDecorationFlags.None) |
                (primitive.Italic ? Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontDecorationFlags.Italic : Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontDecorationFlags.None) |
                (primitive.StrikeOut ? Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontDecorationFlags.StrikeOut : Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontDecorationFlags.None) |
                (primitive.Underline ? Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontDecorationFlags.Underline : Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontDecorationFlags.None);

        #endregion

        #endregion
    }
}
