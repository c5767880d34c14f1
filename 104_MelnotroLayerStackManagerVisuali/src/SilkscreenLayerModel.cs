/*
 * Builds a silkscreen layer as a box with cuts and, when Texture is set, paints a fixed set of
 * markings onto one face of it. Rebuild names the box after the layer and assigns it as Content
 * before any texturing. DrawTexture receives per-face draw areas and draws only on the one
 * matching TexturedSide.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using HelixToolkit.Wpf;

namespace Melnotro.LayerStackManager.Visualization;

/// <summary>
/// Encapsulates a visual model of a silkscreen layer.
/// </summary>
internal class SilkscreenLayerModel : LayerModel
{
    /// <summary>Whether we should texturize on one side of the layer</summary>
    public bool Texture { get; set; }
    /// <summary>
    /// Top maps to the top face in DrawTexture; any other value maps to the bottom face.
    /// </summary>
    public TextureOrientation TexturedSide { get; set; }

    public SilkscreenLayerModel(ILayer baseLayer) : base(baseLayer)
    {
    }
    public override void Rebuild()
    {
        var model = this.GetBoxWithCutsGeometry(this.Width, this.Length, this.Height);
        model.Material = FrontMaterial;
        model.BackMaterial = BackMaterial;
        AttachedProperties.SetName(model, this.Layer.Name);
        Content = model;

        // Texturing runs after Content is set, so with Texture false the box keeps only its plain
        // materials.
        if (Texture)
        {
            ApplyTextureToBox(model, Width, Length, Height, Outline, Hatch);
        }
    }
    protected override void DrawTexture(DrawingContext drawingContext, int imageWidth, int imageHeight, List<DrawInfo> drawList)
    {
        FaceOrientation faceSide = this.TexturedSide == TextureOrientation.Top ? FaceOrientation.Top : FaceOrientation.Bottom;
        var drawInfo = drawList.FirstOrDefault(di => di.FaceSide == faceSide);

        // Nothing is drawn if no draw area matches the chosen face.
        if (drawInfo == null)
            return;

        // Moves the origin to the face rectangle, so all later coordinates are fractions of w and
        // h inside it; the final Pop undoes this.
        drawingContext.PushTransform(new TranslateTransform(drawInfo.Rect.Left, drawInfo.Rect.Top));

        int w = (int)drawInfo.Rect.Width;
        int h = (int)drawInfo.Rect.Height;

        Color color = Colors.White;
        // White at alpha 128 of 255, half opaque, used for every stroke and label.
        color = Color.FromArgb(128, color.R, color.G, color.B);
        Pen pen = new Pen(new SolidColorBrush(color), 4);

        // First mark: round pads at 20% and 70% of h, each lead running 45% of the span inward,
        // ending in two parallel bars 20% of w long; with h = 100 the bars sit at y = 42.5 and
        // 47.5.
        double r = w * 0.02;
        Point p0 = new Point(w * 0.2, h * 0.2);
        Point p1 = new Point(w * 0.2, h * 0.7);
        drawingContext.DrawEllipse(null, pen, new Point(p0.X, p0.Y - r), r, r);
        drawingContext.DrawEllipse(null, pen, new Point(p1.X, p1.Y + r), r, r);
        double dist = (p1 - p0).Length * 0.45;
        Point p2 = new Point(p0.X, p0.Y + dist);
        Point p3 = new Point(p1.X, p1.Y - dist);
        drawingContext.DrawLine(pen, p0, p2);
        drawingContext.DrawLine(pen, p1, p3);
        dist = w * 0.2 * 0.5;
        drawingContext.DrawLine(pen, new Point(p2.X - dist, p2.Y), new Point(p2.X + dist, p2.Y));
        drawingContext.DrawLine(pen, new Point(p3.X - dist, p3.Y), new Point(p3.X + dist, p3.Y));

        // The label is rotated -90 degrees about its anchor so it reads vertically, and popped
        // straight after drawing.
        FormattedText text = Utils.CreateText("C3", 40, color, false, "Verdana, Arial");
        p0 = new Point(w * 0.05, h * 0.6);
        drawingContext.PushTransform(new RotateTransform(-90, p0.X, p0.Y));
        drawingContext.DrawText(text, p0);
        drawingContext.Pop();

        // Second mark: pads at 35% and 90% of h, leads 20% of the span, and a rectangle filling
        // the gap; with h = 100 the span is 55, leads end at 46 and 79, and the rectangle is 33
        // tall and 11.55 wide.
        p0 = new Point(w * 0.7, h * 0.35);
        p1 = new Point(w * 0.7, h * 0.9);
        drawingContext.DrawEllipse(null, pen, new Point(p0.X, p0.Y - r), r, r);
        drawingContext.DrawEllipse(null, pen, new Point(p1.X, p1.Y + r), r, r);
        dist = (p1 - p0).Length * 0.2;
        p2 = new Point(p0.X, p0.Y + dist);
        p3 = new Point(p1.X, p1.Y - dist);
        drawingContext.DrawLine(pen, p0, p2);
        drawingContext.DrawLine(pen, p1, p3);
        double height = (p2 - p3).Length;
        dist = height * 0.35;
        drawingContext.DrawRectangle(null, pen, new Rect(p2.X - dist * 0.5, p2.Y, dist, height));

        text = Utils.CreateText("R5", 40, color, false, "Verdana, Arial");
        p0 = new Point(w * 0.5, h * 0.6);
        drawingContext.PushTransform(new RotateTransform(-90, p0.X, p0.Y));
        drawingContext.DrawText(text, p0);
        drawingContext.Pop();

        // Pops the translate pushed for the face rectangle.
        drawingContext.Pop();
    }

    public enum TextureOrientation
    {
        Top,
        Bottom
    }
}
