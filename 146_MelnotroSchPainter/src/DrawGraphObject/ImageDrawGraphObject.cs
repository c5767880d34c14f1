/*
 * Draws a schematic image inside the rectangle spanned by its location and corner. DrawBitmap
 * renders the image. When the output is not a metafile and the image yields a Bitmap, it uses a
 * plain bitmap geometry item; otherwise it uses a SchImageGeometryItem that carries the metafile
 * and PDF flags. If the image has no positive original size, DoDraw draws a text frame with the
 * image's error text instead. A solid image also gets a border rectangle in its colour and line
 * width, whether or not the bitmap was drawn.
 */
using System.Drawing;
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using Melnotro.GeometryMaker;
using Melnotro.GeometryMaker.GeometryItem;
using Melnotro.Sch.Painter.Extensions;
using rt_basic;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
    public class ImageDrawGraphObject : RectangleDrawGraphObject
    {
        /// <summary>
        /// Returns false without drawing when either original dimension is zero or negative, which
        /// tells DoDraw to fall back to the error frame. Returns true once a geometry item has been
        /// passed to the draw group.
        /// </summary>
        private bool DrawBitmap(ISchPainterContext context, ISchImage image, TLocation location, TLocation corner)
        {
            int width = 0;
            int height = 0;
            image.GetImageOriginalSize(ref width, ref height);
            if (width <= 0 || height <= 0)
                return false;

            GeometryItemBase imageGeometry;

            // Every condition must hold for the plain bitmap path. Metafile output, another image
            // type, or a non-Bitmap image all go to the else branch.
            if (!context.Settings.IsMetaFile && image is ISchematicImage sourceImage && sourceImage.GetImage() is Bitmap bitmap)
            {
                imageGeometry = new ImageGeometryItem(bitmap, location.X, location.Y, corner.X, corner.Y, 1.0, context.DrawGroup.WorldTransform, false);
            }
            else
            {
                // The fallback item gets the default horizontal system font and a red brush, along
                // with the world transform and colour mode.
                FontInfo fontInfo = GetFontInfo(context, context.FontManager.GetState_DefaultHorizontalSysFontId());
                imageGeometry = new SchImageGeometryItem(image, fontInfo, GetBrushInfo(context, Color.Red, false), location.X, location.Y, corner.X, corner.Y, context.DrawGroup.WorldTransform, context.Settings.PaintColorMode)
                {
                    IsMetaFile = context.Settings.IsMetaFile,
                    IsPdfExport = context.Settings.IsPdfExport
                };
            }

            context.DrawGroup.DrawGeometryItem(imageGeometry);
            return true;
        }

        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            if (!(graphicalObject.DrawObj is ISchImage obj))
                return;

            TLocation location = obj.GetState_Location();
            TLocation corner = obj.GetState_Corner();
            Color borderAreaColor = ColorManager.FromDelphiColor(obj.GetState_Color());

            if (!DrawBitmap(context, obj, location, corner))
            {
                // The frame is anchored at the location itself, with width and height taken as
                // absolute differences. Example: location (100, 500) and corner (400, 200) give a
                // frame at (100, 500) of size 300 by 300.
                Rectangle textFrameSize = new Rectangle(location.X, location.Y, (location.X - corner.X).MathAbs(), (location.Y - corner.Y).MathAbs());
                FontInfo textFont = GetFontInfo(context, context.FontManager.GetState_DefaultHorizontalSysFontId());
                Color textFillColor = ColorManager.FromDelphiColor(obj.GetState_AreaColor());
                DrawTextFrame(context, obj.GetState_ErrorText(), textFont, textFrameSize, borderAreaColor, textFillColor, THorizontalAlign.eHorizontalCentreAlign);
            }
                
            if (obj.GetState_IsSolid())
            {
                // Taking the minimum of each coordinate normalises the border whichever corner is
                // the location. Example: location (400, 200) and corner (100, 500) give Left 100,
                // Top 200, Right 400, Bottom 500.
                Rectangle rectangleFrameSize = new Rectangle(System.Math.Min(location.X, corner.X), System.Math.Min(location.Y, corner.Y), (location.X - corner.X).MathAbs(), (location.Y - corner.Y).MathAbs());
                // The stored line width is an index into SchematicConstants.LineWidth.
                PenInfo borderPen = GetPenInfo(context, borderAreaColor, SchematicConstants.LineWidth[obj.GetState_LineWidth()]);
                DrawRectangle(context, borderPen, rectangleFrameSize.Left, rectangleFrameSize.Top, rectangleFrameSize.Right, rectangleFrameSize.Bottom);
            }
        }
    }
}
