using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using Melnotro.GeometryMaker.GeometryItem;
using SharpDX.Mathematics.Interop;
using Point = System.Windows.Point;


namespace Melnotro.GeometryMaker
{
  /// <summary>
  /// Группа рисуемых элементов
  /// </summary>
  public class GeometryGroupContext : IGeometryGroupContext
  {
    /// <summary>
    /// Exposes the live transform stack rather than a snapshot, so a child group created while a
    /// transform is pushed here starts from that pushed state.
    /// </summary>
    public IDrawTransform WorldTransform => transform;

    public GeometryItemsGroup Group { get; }

    public I2DGeometryMaker GeometryMaker { get; }

    private Stack<RawRectangleF>? clips;
    /// <summary>
    /// Starts empty; the constructor adds the group's base transform as the bottom layer, and later
    /// pushes compose on top of it.
    /// </summary>
    private StackTransform transform = new StackTransform();

    /// <summary>
    /// Создание контекста для рисования
    /// </summary>
    /// <param name="geometryMaker"></param>
    /// <param name="group">Группа рисуемых элементов</param>
    /// <param name="drawTransform">Трансформация</param>
    public GeometryGroupContext(GeometryItemsGroup group, IDrawTransform drawTransform, I2DGeometryMaker geometryMaker)
    {
      GeometryMaker = geometryMaker;

      Group = group;
      // The base transform must go in first so that every item drawn through this context passes
      // through it.
      transform.Add(drawTransform);
    }

    /// <summary>
    /// The returned handle pops this transform when disposed. Items added while it is pushed are
    /// built with the stack in that state.
    /// </summary>
    public IDisposable PushTransform(IDrawTransform transform)
    {
      if (this.transform == null)
      {
        this.transform = new StackTransform();
      }
      return this.transform.Push(transform);
    }

    public IDisposable PushClip(int x1, int y1, int x2, int y2)
    {
      // The corners are converted through the current transform before being stored, so clips are
      // kept in transformed coordinates.
      double xmin = x1, ymin = y1;
      double xmax = x2, ymax = y2;
      transform.ApplyCoordXY(ref xmin, ref ymin);
      transform.ApplyCoordXY(ref xmax, ref ymax);
      if (clips == null)
      {
        clips = new Stack<RawRectangleF>();
      }
      // Min/Max puts the corners back in order after the transform, which may flip an axis. For
      // example, a mirrored x that maps 10 and 20 to -10 and -20 gives left -20 and right -10.
      clips.Push(new RawRectangleF((float)Math.Min(xmin, xmax), (float)Math.Min(ymin, ymax), (float)Math.Max(xmax, xmin), (float)Math.Max(ymax, ymin)));
      // Disposing pops whatever clip is on top, so clip handles have to be disposed in the reverse
      // order of their pushes.
      return new EventDisposible(() => clips.Pop());
    }

    /// <summary>
    /// Рисование дуги
    /// </summary>
    /// <param name="pen">Параметры рисования</param>
    /// <param name="x">Координата x центра</param>
    /// <param name="y">Координата y центра</param>
    /// <param name="width">Ширина эллипса</param>
    /// <param name="height">Высота эллипса</param>
    /// <param name="startAngle">Начальный угол</param>
    /// <param name="endAngle">Конечный угол</param>
    public void DrawArc(PenInfo pen, double x, double y, double width, double height, double startAngle, double endAngle)
    {
      AddItem(new ArcGeometryItem(pen, x, y, width, height, startAngle, endAngle, transform!));
    }

    /// <summary>
    /// Рисование изображения
    /// </summary>
    /// <param name="image">Изображение</param>
    /// <param name="x1">Координата x левой верхней точки</param>
    /// <param name="y1">Координата y левой верхней точки</param>
    /// <param name="x2">Координата x правой нижней точки</param>
    /// <param name="y2">Координата y правой нижней точки</param>
    /// <param name="alpha">Коэфициент прозрачности от 0 до 1</param>
    /// <param name="ownImage">true - переход полная ответственность за image, данный метод может его перекинуть по своему усмотренич, например с последующим Dispose</param>
    public void DrawImage(Image image, double x1, double y1, double x2, double y2, double alpha, bool ownImage)
    {
      AddItem(new ImageGeometryItem(image, x1, y1, x2, y2, alpha, transform, ownImage));
    }

    /// <summary>
    /// Рисование изображения
    /// </summary>
    /// <param name="image">Изображение</param>
    /// <param name="source">Координаты исходного изображения</param>
    /// <param name="dest">Координаты выходного изображения</param>
    /// <param name="alpha">Коэфициент прозрачности от 0 до 1</param>
    /// <param name="ownImage">true - переход полная ответственность за image, данный метод может его перекинуть по своему усмотренич, например с последующим Dispose</param>
    public void DrawImage(Image image, List<RectangleD> source, List<RectangleD> dest, double alpha, bool ownImage)
    {
      // Only a Bitmap is drawn. Any other Image is ignored and nothing is added.
      if (!(image is Bitmap bitmap))
      {
        return;
      }

      // With either list empty there is no piece to draw, so no item is added.
      if (source.Count == 0 || dest.Count == 0)
      {
        return;
      }

      var coords = new ImageGeometryCoords();
      // Source and destination rectangles are paired by index, and extra entries in the longer
      // list are dropped. For example, 3 sources and 2 destinations give 2 pieces.
      for (int i = 0; i < source.Count && i < dest.Count; i++)
      {
        coords.Add(source[i], dest[i], transform);
      }

      AddItem(new ImageGeometryItem(bitmap, coords, alpha, ownImage));
    }

    /// <summary>
    /// Рисование линий
    /// </summary>
    /// <param name="pen">Параметры рисования</param>
    /// <param name="x1">Координата x первой точки</param>
    /// <param name="y1">Координата y первой точки</param>
    /// <param name="x2">Координата x второй точки</param>
    /// <param name="y2">Координата y второй точки</param>
    public void DrawLine(PenInfo pen, double x1, double y1, double x2, double y2)
    {
      AddItem(new LinesGeometryItem(pen, x1, y1, x2, y2, transform));
    }

    /// <summary>
    /// Рисование ломаной
    /// </summary>
    /// <param name="pen">Параметры рисования</param>
    /// <param name="points">Координата точек</param>
    public void DrawLines(PenInfo pen, Point[] points)
    {
      // A single point or an empty array makes no segment, so nothing is added.
      if (points.Length > 1)
      {
        AddItem(new LinesGeometryItem(pen, points, transform));
      }
    }

    /// <summary>
    /// Рисование прямоугольника
    /// </summary>
    /// <param name="pen">Параметры рисования</param>
    /// <param name="x1">Координата x левой верхней точки</param>
    /// <param name="y1">Координата y левой верхней точки</param>
    /// <param name="x2">Координата x правой нижней точки</param>
    /// <param name="y2">Координата y правой нижней точки</param>
    public void DrawRectangle(PenInfo pen, double x1, double y1, double x2, double y2)
    {
      // Corners are turned into a centre and a size, with Abs so the corners may come in any
      // order. For example, (30,60)-(10,20) gives centre (20,40) and size 20x40. Zero radii give
      // square corners.
      var item = new RoundedRectangleGeometryItem(pen, null, (x1 + x2) / 2, (y1 + y2) / 2, Math.Abs(x2 - x1), Math.Abs(y2 - y1), 0, 0, false, transform);
      AddItem(item);
    }

    /// <summary>
    /// Рисование текста
    /// </summary>
    /// <param name="s">Текст</param>
    /// <param name="font">Шрифт</param>
    /// <param name="brush">Заливка</param>
    /// <param name="x">Координата x левой верхней точки</param>
    /// <param name="y">Координата y левой верхней точки</param>
    public void DrawString(string s, FontInfo font, BrushInfo brush, double x, double y)
    {
      // false means the text follows the group transform.
      AddItem(new TextGeometryItem(s, font, brush, x, y, false, transform));
    }

    /// <summary>
    /// Рисование текста не зависящего от трансформации
    /// </summary>
    /// <param name="s">Текст</param>
    /// <param name="font">Шрифт</param>
    /// <param name="brush">Заливка</param>
    /// <param name="x">Координата x левой верхней точки</param>
    /// <param name="y">Координата y левой верхней точки</param>
    public void DrawFixedString(string s, FontInfo font, BrushInfo brush, double x, double y)
    {
      // true marks the text as not following the transform. The position is still passed along
      // with the transform.
      AddItem(new TextGeometryItem(s, font, brush, x, y, true, transform));
    }

    /// <summary>
    /// Рисование эллипса
    /// </summary>
    /// <param name="pen">Параметры рисования</param>
    /// <param name="x">Координата x центра</param>
    /// <param name="y">Координата y центра</param>
    /// <param name="width">Ширина эллипса</param>
    /// <param name="height">Высота эллипса</param>
    public void DrawEllipse(PenInfo pen, double x, double y, double width, double height)
    {
      // An ellipse is a rounded rectangle whose corner radii are half its size. For example, 40x20
      // gives radii 20 and 10, so the corners meet.
      AddItem(new RoundedRectangleGeometryItem(pen, null, x, y, width, height, width / 2, height / 2, false, transform));
    }

    /// <summary>
    /// Рисование эллипса не зависящего от трансформации
    /// </summary>
    /// <param name="pen">Параметры рисования</param>
    /// <param name="x">Координата x центра</param>
    /// <param name="y">Координата y центра</param>
    /// <param name="width">Ширина эллипса</param>
    /// <param name="height">Высота эллипса</param>
    public void DrawFixedEllipse(PenInfo pen, double x, double y, double width, double height)
    {
      AddItem(new RoundedRectangleGeometryItem(pen, null, x, y, width, height, width / 2, height / 2, true, transform));
    }

    /// <summary>
    /// Заливка эллипса
    /// </summary>
    /// <param name="brush">Параметры заливки</param>
    /// <param name="x">Координата x центра</param>
    /// <param name="y">Координата y центра</param>
    /// <param name="width">Ширина эллипса</param>
    /// <param name="height">Высота эллипса</param>
    public void FillEllipse(BrushInfo brush, double x, double y, double width, double height)
    {
      AddItem(new RoundedRectangleGeometryItem(null, brush, x, y, width, height, width / 2, height / 2, false, transform));
    }

    /// <summary>
    /// Заливка эллипса не зависящего от трансформации
    /// </summary>
    /// <param name="brush">Параметры заливки</param>
    /// <param name="x">Координата x центра</param>
    /// <param name="y">Координата y центра</param>
    /// <param name="width">Ширина эллипса</param>
    /// <param name="height">Высота эллипса</param>
    public void FillFixedEllipse(BrushInfo brush, double x, double y, double width, double height)
    {
      AddItem(new RoundedRectangleGeometryItem(null, brush, x, y, width, height, width / 2, height / 2, true, transform));
    }

    /// <summary>
    /// Рисование полигона
    /// </summary>
    /// <param name="pen">Параметры рисования</param>
    /// <param name="points">Координаты точек</param>
    public void DrawPolygon(PenInfo pen, Point[] points)
    {
      // A polygon needs at least three points; with fewer, nothing is added.
      if (points.Length > 2)
      {
        AddItem(new PolyGeometryItem(pen, null, points, transform));
      }
    }

    /// <summary>
    /// Заливка полигона
    /// </summary>
    /// <param name="brush">Параметры заливки</param>
    /// <param name="points">Координаты точек</param>
    public void FillPolygon(BrushInfo brush, Point[] points)
    {
      // A fill needs at least three points to enclose an area; with fewer, nothing is added.
      if (points.Length > 2)
      {
        AddItem(new PolyGeometryItem(null, brush, points, transform));
      }
    }

    /// <summary>
    /// Заливка прямоугольника
    /// </summary>
    /// <param name="brush">Параметры заливки</param>
    /// <param name="x1">Координата x левой верхней точки</param>
    /// <param name="y1">Координата y левой верхней точки</param>
    /// <param name="x2">Координата x правой нижней точки</param>
    /// <param name="y2">Координата y правой нижней точки</param>
    public void FillRectangle(BrushInfo brush, double x1, double y1, double x2, double y2)
    {
      // Same corner-to-centre conversion as DrawRectangle, with a brush and no pen.
      var item = new RoundedRectangleGeometryItem(null, brush, (x1 + x2) / 2, (y1 + y2) / 2, Math.Abs(x2 - x1), Math.Abs(y2 - y1), 0, 0, false, transform);
      AddItem(item);
    }

    /// <summary>
    /// Заливка прямоугольника не зависящего от трансформации
    /// </summary>
    /// <param name="brush">Параметры заливки</param>
    /// <param name="xc">Координата x центра</param>
    /// <param name="yc">Координата y центра</param>
    /// <param name="width">Ширина прямоугольника</param>
    /// <param name="height">Высота прямоугольника</param>
    public void FillFixedRectangle(BrushInfo brush, double xc, double yc, double width, double height)
    {
      // Unlike FillRectangle, this takes the centre and size directly, not two corners.
      AddItem(new RoundedRectangleGeometryItem(null, brush, xc, yc, width, height, 0, 0, true, transform));
    }

    /// <summary>
    /// Рисование прямоугольника не зависящего от трансформации
    /// </summary>
    /// <param name="pen">Параметры рисования</param>
    /// <param name="xc">Координата x центра</param>
    /// <param name="yc">Координата y центра</param>
    /// <param name="width">Ширина прямоугольника</param>
    /// <param name="height">Высота прямоугольника</param>
    public void DrawFixedRectangle(PenInfo pen, double xc, double yc, double width, double height)
    {
      AddItem(new RoundedRectangleGeometryItem(pen, null, xc, yc, width, height, 0, 0, true, transform));
    }

    /// <summary>
    /// Добавление объекта в группу
    /// </summary>
    /// <param name="item">Объект</param>
    public void DrawGeometryItem(GeometryItemBase item)
    {
      // Goes through AddItem so the current clip is attached here too.
      AddItem(item);
    }

    /// <summary>
    /// Рисование прямоугольника с закругленными углами
    /// </summary>
    /// <param name="pen">Параметры рисования</param>
    /// <param name="x1">Координата x левой верхней точки</param>
    /// <param name="y1">Координата y левой верхней точки</param>
    /// <param name="x2">Координата x правой нижней точки</param>
    /// <param name="y2">Координата y правой нижней точки</param>
    /// <param name="cornerXRadius">Радиус по x на углу</param>
    /// <param name="cornerYRadius">Радиус по y на углу</param>
    public void DrawRoundedRectangle(PenInfo pen, double x1, double y1, double x2, double y2, double cornerXRadius, double cornerYRadius)
    {
      // Corners are normalised to a centre and size as in DrawRectangle; the radii are passed
      // unchanged.
      var item = new RoundedRectangleGeometryItem(pen, null, (x1 + x2) / 2, (y1 + y2) / 2, Math.Abs(x2 - x1), Math.Abs(y2 - y1), cornerXRadius, cornerYRadius, false, transform);
      AddItem(item);
    }

    /// <summary>
    /// Заливка прямоугольника с закругленными углами
    /// </summary>
    /// <param name="brush">Параметры заливки</param>
    /// <param name="x1">Координата x левой верхней точки</param>
    /// <param name="y1">Координата y левой верхней точки</param>
    /// <param name="x2">Координата x правой нижней точки</param>
    /// <param name="y2">Координата y правой нижней точки</param>
    /// <param name="cornerXRadius">Радиус по x на углу</param>
    /// <param name="cornerYRadius">Радиус по y на углу</param>
    public void FillRoundedRectangle(BrushInfo brush, double x1, double y1, double x2, double y2, double cornerXRadius, double cornerYRadius)
    {
      var item = new RoundedRectangleGeometryItem(null, brush, (x1 + x2) / 2, (y1 + y2) / 2, Math.Abs(x2 - x1), Math.Abs(y2 - y1), cornerXRadius, cornerYRadius, false, transform);
      AddItem(item);
    }

    /// <summary>
    /// Добавление объекта в группу
    /// </summary>
    /// <param name="item">Объект</param>
    public void AddItem(GeometryItemBase item)
    {
      // Only the innermost clip is attached; outer clips are not intersected with it. For example,
      // an outer clip of 0..100 and an inner clip of 50..200 give the item 50..200.
      if (clips?.Count > 0)
      {
        item.Clip = clips.Peek();
      }
      Group.AddItem(item);
    }
  }
}
