/*
 * Declares the calls for drawing into one geometry group. GeometryMaker, Group and WorldTransform
 * expose what the context is tied to; the Draw, Fill and Fixed methods take double coordinates,
 * while DrawGeometryItem and AddItem take prebuilt GeometryItemBase items. Clip and transform
 * scopes are returned as IDisposable values.
 */
using System;
using System.Collections.Generic;
using Melnotro.GeometryMaker.GeometryItem;
using System.Drawing;
using System.Windows;

namespace Melnotro.GeometryMaker
{
    public interface IGeometryGroupContext
    {
        I2DGeometryMaker GeometryMaker { get; }

        GeometryItemsGroup Group { get; }

        IDrawTransform WorldTransform { get;  }

        void DrawArc(PenInfo pen, double x, double y, double width, double height, double startAngle, double endAngle);

        void DrawEllipse(PenInfo pen, double x, double y, double width, double height);
        void DrawFixedEllipse(PenInfo pen, double x, double y, double width, double height);

        /// <summary>
        /// This overload places the image between corner points x1,y1 and x2,y2; the next one takes
        /// matching lists of source and destination rectangles.
        /// </summary>
        void DrawImage(System.Drawing.Image image, double x1, double y1, double x2, double y2, double alpha, bool ownImage);

        void DrawImage(System.Drawing.Image image, List<RectangleD> source, List<RectangleD> dest, double alpha, bool ownImage);

        void DrawLine(PenInfo pen, double x1, double y1, double x2, double y2);

        void DrawLines(PenInfo pen, System.Windows.Point[] points);

        void DrawPolygon(PenInfo pen, System.Windows.Point[] points);

        void DrawRectangle(PenInfo pen, double x1, double y1, double x2, double y2);

        void DrawRoundedRectangle(PenInfo pen, double x1, double y1, double x2, double y2, double cornerXRadius, double cornerYRadius);


        void DrawString(string s, FontInfo font, BrushInfo brush,
            double x, double y);

        void DrawFixedString(string s, FontInfo font, BrushInfo brush,
            double x, double y);

        void FillEllipse(BrushInfo brush, double x, double y, double width, double height);

        void FillFixedEllipse(BrushInfo brush, double x, double y, double width, double height);

        void FillPolygon(BrushInfo brush, System.Windows.Point[] points);


        void FillRectangle(BrushInfo brush, double x1, double y1, double x2, double y2);

        void FillRoundedRectangle(BrushInfo brush, double x1, double y1, double x2, double y2, double cornerXRadius, double cornerYRadius);

        /// <summary>
        /// Unlike FillRectangle, which takes two corners, the fixed forms take a centre and a size,
        /// as their parameter names show.
        /// </summary>
        void FillFixedRectangle(BrushInfo brush, double xc, double yc, double width, double height);
        void DrawFixedRectangle(PenInfo pen, double xc, double yc, double width, double height);

        void DrawGeometryItem(GeometryItemBase item);

        /// <summary>
        /// Returns clip item, which should be disposed at the and of region
        /// </summary>
        IDisposable PushClip(Int32 x1, Int32 y1, Int32 x2, Int32 y2);

        /// <summary>
        /// Returns an IDisposable like PushClip and takes an IDrawTransform rather than the
        /// Matrix3x2 used by I2DGraphics.PushTransform.
        /// </summary>
        IDisposable PushTransform(IDrawTransform transform);

        void AddItem(GeometryItemBase item);


    }
}
