/*
 * Collects board geometry (contour outlines, marker points, rectangles and tracks) and renders it
 * to a bitmap. Every Add method and Save do nothing unless the instance was built enabled. Load is
 * not gated itself, but the Add calls it makes are. Save first finds the bounding box of all items
 * with CalculateSize, sizes the bitmap from it, then draws contours, tracks, rectangles and points
 * in that order, so later layers sit on top. The min and max bounds are shared fields read by
 * CorrectCoords, and the drawing helpers use a Graphics object that exists only inside Save.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using PCB;
using Point = System.Drawing.Point;

namespace ActiveRoute;

internal class DebugVisualizer {
  /// <summary>
  /// Pixel border on each side of the bitmap; CorrectCoords offsets every coordinate by it, so an
  /// item at minX lands at pixel 20 rather than on the edge.
  /// </summary>
  private const int Margin = 20;
  /// <summary>
  /// Board units per pixel: a span of 1,000,000 units becomes 100 pixels, and integer division
  /// truncates anything finer.
  /// </summary>
  private const int Scale = 10000;

  private readonly bool enabled;
  private readonly List<DebugItem> items;
  /// <summary>
  /// CalculateSize fills the bounding box and Save sets the bitmap size in pixels; CorrectCoords
  /// reads minX and maxY.
  /// </summary>
  private int minX, minY, maxX, maxY, width, height;
  private Graphics graphics = null!;

  public DebugVisualizer(bool argEnabled) {
    enabled = argEnabled;
    items = new List<DebugItem>();
  }

  private enum ItemType {
    Contour,
    Point,
    Rect,
    Track
  }

  /// <summary>
  /// Each view filters the mixed list by its Type tag before casting; the tag is fixed by each
  /// subclass constructor, which is what keeps the cast valid.
  /// </summary>
  private IEnumerable<ContourItem> Contours => items.Where(i => i.Type == ItemType.Contour).Cast<ContourItem>();
  private IEnumerable<PointItem> Points => items.Where(i => i.Type == ItemType.Point).Cast<PointItem>();
  private IEnumerable<RectItem> Rects => items.Where(i => i.Type == ItemType.Rect).Cast<RectItem>();
  private IEnumerable<TrackItem> Tracks => items.Where(i => i.Type == ItemType.Track).Cast<TrackItem>();

  private class DebugItem {
    public DebugItem(ItemType type, int width, Color color) {
      Type = type;
      Width = width;
      Color = color;
    }

    public ItemType Type { get; }
    public int Width { get; set; }
    public Color Color { get; set; }
  }

  private class ContourItem : DebugItem {
    /// <summary>
    /// Drops any vertex equal to one already kept, even when the two are not adjacent; DrawContours
    /// closes the polygon itself by joining the last point back to the first.
    /// </summary>
    public ContourItem(IPCB_Contour contour) : base(ItemType.Contour, 2, Color.GreenYellow) {
      Points = new List<Point>();
      var count = contour.GetState_Count();
      for (var i = 0; i < count; i++) {
        var x = contour.GetState_PointX(i);
        var y = contour.GetState_PointY(i);
        if (!Points.Any(p => p.X == x && p.Y == y)) {
          Points.Add(new Point(x, y));
        }
      }
    }

    public List<Point> Points { get; }
  }

  private class PointItem : DebugItem {
    public PointItem() : base(ItemType.Point, 6, Color.Red) { }

    public int X { get; set; }
    public int Y { get; set; }
  }

  private class RectItem : DebugItem {
    public RectItem() : base(ItemType.Rect, 2, Color.Red) { }

    public int X1 { get; set; }
    public int Y1 { get; set; }
    public int X2 { get; set; }
    public int Y2 { get; set; }
    public int Rot { get; set; }
  }

  private class TrackItem : DebugItem {
    public TrackItem() : base(ItemType.Track, 2, Color.Aqua) { }

    public int X1 { get; set; }
    public int Y1 { get; set; }
    public int X2 { get; set; }
    public int Y2 { get; set; }
  }

  public void AddContour(IPCB_Contour contour) {
    if (!enabled) {
      return;
    }
    items.Add(new ContourItem(contour));
  }

  public void AddPoint(Color color, int x, int y) {
    if (!enabled) {
      return;
    }
    items.Add(new PointItem { Color = color, X = x, Y = y });
  }

  public void AddRect(Color color, int x1, int y1, int x2, int y2, int rot) {
    if (!enabled) {
      return;
    }
    items.Add(new RectItem { Color = color, X1 = x1, Y1 = y1, X2 = x2, Y2 = y2, Rot = rot });
  }

  public void AddTrack(Color color, int x1, int y1, int x2, int y2) {
    if (!enabled) {
      return;
    }
    items.Add(new TrackItem { Color = color, X1 = x1, Y1 = y1, X2 = x2, Y2 = y2 });
  }

  /// <summary>
  /// Replaces all items with ones parsed from lines shaped like type|color|arg|arg, e.g.
  /// point|#FF0000|100|200 gives a red point at (100, 200). Lines with fewer than four fields, or
  /// with a color or number that fails to parse, are skipped.
  /// </summary>
  public void Load(string fileName) {
    items.Clear();
    var lines = File.ReadAllLines(fileName);
    foreach (var line in lines) {
      var parts = line.Split('|');
      if (parts.Length < 4) {
        continue;
      }
      string itemType;
      Color color;
      int[] args;
      try {
        itemType = parts[0].ToLower();
        color = ColorTranslator.FromHtml(parts[1]);
        args = parts.Skip(2).Select(int.Parse).ToArray();
      } catch (Exception) {
        continue;
      }
      // The guarded cases skip a known type whose argument count is wrong; any other type, contour
      // included, matches no case and is ignored.
      switch (itemType) {
        case "point" when args.Length != 2:
        case "rect" when args.Length != 5:
        case "track" when args.Length != 4:
          continue;
        case "point":
          AddPoint(color, args[0], args[1]);
          break;
        case "rect":
          AddRect(color, args[0], args[1], args[2], args[3], args[4]);
          break;
        case "track":
          AddTrack(color, args[0], args[1], args[2], args[3]);
          break;
      }
    }
  }

  public void Save(string fileName) {
    if (!enabled) {
      return;
    }
    if (!CalculateSize()) {
      return;
    }
    // E.g. a 2,000,000 by 500,000 unit box gives 200 by 50 pixels, and the bitmap adds 2 * Margin
    // to each dimension for 240 by 90.
    width = (maxX - minX) / Scale;
    height = (maxY - minY) / Scale;
    var bitmap = new Bitmap(width + 2 * Margin, height + 2 * Margin);
    graphics = Graphics.FromImage(bitmap);
    DrawContours();
    DrawTracks();
    DrawRects();
    DrawPoints();
    graphics.Dispose();
    bitmap.Save(fileName);
  }

  private bool CalculateSize() {
    minX = minY = int.MaxValue;
    maxX = maxY = int.MinValue;
    if (!items.Any()) {
      return false;
    }
    foreach (var p in Contours.SelectMany(c => c.Points)) {
      minX = Math.Min(minX, p.X);
      minY = Math.Min(minY, p.Y);
      maxX = Math.Max(maxX, p.X);
      maxY = Math.Max(maxY, p.Y);
    }
    foreach (var p in Points) {
      minX = Math.Min(minX, p.X);
      minY = Math.Min(minY, p.Y);
      maxX = Math.Max(maxX, p.X);
      maxY = Math.Max(maxY, p.Y);
    }
    foreach (var r in Rects) {
      minX = Math.Min(minX, r.X1);
      minY = Math.Min(minY, r.Y1);
      maxX = Math.Max(maxX, r.X1);
      maxY = Math.Max(maxY, r.Y1);
      minX = Math.Min(minX, r.X2);
      minY = Math.Min(minY, r.Y2);
      maxX = Math.Max(maxX, r.X2);
      maxY = Math.Max(maxY, r.Y2);
    }
    foreach (var t in Tracks) {
      minX = Math.Min(minX, t.X1);
      minY = Math.Min(minY, t.Y1);
      maxX = Math.Max(maxX, t.X1);
      maxY = Math.Max(maxY, t.Y1);
      minX = Math.Min(minX, t.X2);
      minY = Math.Min(minY, t.Y2);
      maxX = Math.Max(maxX, t.X2);
      maxY = Math.Max(maxY, t.Y2);
    }
    return true;
  }

  private void DrawContours() {
    foreach (var contour in Contours) {
      // Starting from the last point makes the first line the closing edge, so each contour is
      // drawn as a closed loop.
      var prevPoint = contour.Points.Last();
      foreach (var point in contour.Points) {
        Line(prevPoint.X, prevPoint.Y, point.X, point.Y, contour.Width, contour.Color);
        prevPoint = point;
      }
    }
  }

  private void DrawPoints() {
    foreach (var point in Points) {
      Rect(point.X, point.Y, point.Width, point.Color);
    }
  }

  private void DrawRects() {
    foreach (var rect in Rects) {
      Rect(rect.X1, rect.Y1, rect.X2, rect.Y2, rect.Width, rect.Color);
    }
  }

  private void DrawTracks() {
    foreach (var track in Tracks) {
      Line(track.X1, track.Y1, track.X2, track.Y2, track.Width, track.Color);
      // Endpoints get filled circles twice the pen width, always in Lime whatever the track color.
      Ellipse(track.X1, track.Y1, track.Width * 2, Color.Lime);
      Ellipse(track.X2, track.Y2, track.Width * 2, Color.Lime);
    }
  }

  private void Rect(int x, int y, int w, Color color) {
    CorrectCoords(ref x, ref y);
    var brush = new SolidBrush(color);
    graphics.FillRectangle(brush, new Rectangle(x - w / 2, y - w / 2, w, w));
    brush.Dispose();
  }

  /// <summary>
  /// Outlines the axis-aligned box with the two corners as opposite vertices, using four lines of
  /// pen width w.
  /// </summary>
  private void Rect(int x1, int y1, int x2, int y2, int w, Color color) {
    Line(x1, y1, x1, y2, w, color);
    Line(x1, y2, x2, y2, w, color);
    Line(x2, y2, x2, y1, w, color);
    Line(x2, y1, x1, y1, w, color);
  }

  private void Ellipse(int x, int y, int w, Color color) {
    CorrectCoords(ref x, ref y);
    var brush = new SolidBrush(color);
    graphics.FillEllipse(brush, new Rectangle(x - w / 2, y - w / 2, w, w));
    brush.Dispose();
  }

  private void Line(int x1, int y1, int x2, int y2, int w, Color color) {
    CorrectCoords(ref x1, ref y1);
    CorrectCoords(ref x2, ref y2);
    var pen = new Pen(color, w);
    graphics.DrawLine(pen, x1, y1, x2, y2);
    pen.Dispose();
  }

  /// <summary>
  /// X is shifted by minX; Y is measured down from maxY because bitmap rows grow downward. Both are
  /// then scaled and offset by Margin. E.g. with minX 0 and maxY 500000, the point (100000, 400000)
  /// maps to (30, 30).
  /// </summary>
  private void CorrectCoords(ref int x, ref int y) {
    x = Margin + (x - minX) / Scale;
    y = Margin + (maxY - y) / Scale;
  }
}
