using Melnotro.GeometryMaker.GeometryItem;
using SharpDX.Mathematics.Interop;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Melnotro.GeometryMaker
{
#pragma warning disable CA1416

  /// <summary>
  /// Records drawing into a tree of named groups, measures text and builds page shadow images.
  /// Dispose releases the measuring Graphics.
  /// </summary>
  public class GeometryMaker : I2DGeometryMaker, IDisposable
  {
    /// <summary>
    /// The transform given to new groups when keepGroupTransform is false or there is no parent.
    /// </summary>
    public IDrawTransform WorldTransform { get; set; } = new ScaleTransform(0, 0, 1, 1);

    /// <summary>
    /// Контейнер элементов
    /// </summary>
    private GeometryStorage storage;

    /// <summary>
    /// Text longer than this is measured on its first 8192 characters only.
    /// </summary>
    private const int MaxLongChar = 8192;
    private const int HeavyDocShadowSize = 14;
    /// <summary>
    /// Shadow depth in pixels: 14 on the heavy sides (bottom, right) and 4 on the light ones (top,
    /// left).
    /// </summary>
    private const int LightDocShadowSize = 4;

    public SharpDX.Mathematics.Interop.RawVector2 MeasureString(string text, FontInfo fontInfo, bool includeExtent, bool withWhiteChars = false)
    {
      if (string.IsNullOrEmpty(text))
      {
        return new SharpDX.Mathematics.Interop.RawVector2(0, 0);
      }
      // A single GDI+ Graphics object is shared by every call, and GDI+ objects are not
      // thread-safe, so measuring is serialised.
      lock (measure)
      {
        if (text.Length > MaxLongChar)
        {
          return InternalMeasureString(fontInfo, text.Substring(0, MaxLongChar), includeExtent, withWhiteChars);
        }
        return InternalMeasureString(fontInfo, text, includeExtent, withWhiteChars);
      }
    }

    private SharpDX.Mathematics.Interop.RawVector2 InternalMeasureString(FontInfo fontInfo, string text, bool includeExtent, bool withWhiteChars)
    {
      var gdiFont = fontInfo.ToGdiMeasureFont();

      using var stringFormat = (System.Drawing.StringFormat)System.Drawing.StringFormat.GenericTypographic.Clone();
      if (withWhiteChars)
      {
        stringFormat.FormatFlags |= System.Drawing.StringFormatFlags.MeasureTrailingSpaces;
      }
      // int.MaxValue as the layout width keeps the text on one line.
      var size = measure.MeasureString(text, gdiFont, int.MaxValue, stringFormat);

      // Without the extent, the right side bearing of the last non-space character is removed so
      // the width stops at that glyph's ink. Trailing spaces are skipped to find that character.
      if (!includeExtent)
      {
        int i = text.Length - 1;
        while (i >= 0 && text[i] == ' ')
          i--;

        if (i >= 0)
        {
          var fontWeight = fontInfo.Bold ? FontWeights.Bold : FontWeights.Regular;
          var mediaFontStyle = fontInfo.Italic ? FontStyles.Italic : FontStyles.Normal;
          var family = new FontFamily(gdiFont.FontFamily.Name);
          var typeFace = new Typeface(family, mediaFontStyle, fontWeight, FontStretches.Normal);
          if (typeFace.TryGetGlyphTypeface(out var glyphTypeface) && glyphTypeface.CharacterToGlyphMap.TryGetValue(text[i], out var glypher))
          {
            // Bearings are in em units, so they are multiplied by the GDI font size to get the
            // same units as the measured width.
            size.Width -= (float)glyphTypeface.RightSideBearings[glypher] * gdiFont.Size;
          }
        }
      }

      // The measured size is scaled by Size/100, so a size 12 font gives a factor of 0.12.
      var k = (float)fontInfo.Size / 100f;

      return new SharpDX.Mathematics.Interop.RawVector2(
        size.Width * k,
        size.Height * k);
    }

    /// <summary>
    /// Row-major index into the alpha buffer. Mirroring flips rows for horizontal strips and
    /// columns for vertical ones. For example, with height 4, row 0 becomes row 3.
    /// </summary>
    private int GetAlphaIndex(int height, int width, int x, int y, bool isHorizontal, bool mirrorImage)
    {
      if (mirrorImage)
      {
        if (isHorizontal)
          y = (height - y - 1);
        else
          x = (width - x - 1);
      }

      return y * width + x;
    }

    /// <summary>
    /// n is the depth into the shadow out of m, and p is the position along the edge out of q.
    /// Alpha falls quadratically with depth from about 128: with m=14, n=0 gives (13/14)^2*128 ≈
    /// 110, and the last row gives 0.
    /// </summary>
    private double GetAlphaStep(int n, double m, int p, int q, ShadowType shadowType)      // process at document
    {
      /// heavy and light shadow coefficiency
      double delta = (double)(m - (n + 1)) / m;
      double shadow = delta * delta * 128;
      switch (shadowType)
      {
        case ShadowType.Light:     // process for only light shadow
          // A light corner fades in over its first lightCornerThreshold pixels (5). Positions
          // below 4 are dimmed by a further 0.6.
          if (p <= lightCornerThreshold)
          {
            double offset = p / (lightCornerThreshold * 1.0);
            shadow = shadow * offset * offset;
            if (p < 0.4 * 10)
            {
              shadow *= 0.6;
            }
          }
          break;
        case ShadowType.Heavy:    // process for only heavy shadow
          // A heavy corner fades out over the last heavyCornerThreshold pixels (17) of the strip.
          // The last 14 are dimmed by a further 0.6.
          if (q - p <= heavyCornerThreshold)
          {
            double offset = (q - p) / (heavyCornerThreshold * 1.0);
            shadow = shadow * offset * offset;
            if (q - p <= HeavyDocShadowSize)
            {
              shadow *= 0.6;
            }
          }
          break;
      }
      return shadow;
    }
    /// <summary>
    /// Returns width*height alpha bytes, one for each pixel, in row-major order.
    /// </summary>
    private byte[] UpdateShadowAlpha(int width, int height, bool isHorizontal, bool mirrorImage, ShadowType shadowType)              // Update the alpha of the pixels
    {
      // The shadow color is black
      byte[] tmpimg = new byte[width * height];

      for (int x = 0; x < width; x++)
      {
        for (int y = 0; y < height; y++)
        {
          byte step;
          if (isHorizontal)
            step = (byte)System.Math.Round(GetAlphaStep(y, height, x, width, shadowType));
          else
            step = (byte)System.Math.Round(GetAlphaStep(x, width, y, height, shadowType));

          // The index can be mirrored, so this pass may write rows or columns in reverse order.
          int pos = GetAlphaIndex(height, width, x, y, isHorizontal, mirrorImage);
          tmpimg[pos] = step;
        }
      }

      return tmpimg;
    }

    private void UpdateShadowImage(System.Drawing.Bitmap bitmap, bool isHorizontal, bool mirrorImage, ShadowType shadowType)              // Update the alpha of the pixels
    {
      var width = bitmap.Width;
      var height = bitmap.Height;

      byte[] tmpimg = UpdateShadowAlpha(width, height, isHorizontal, mirrorImage, shadowType);

      for (int x = 0; x < width; x++)
      {
        for (int y = 0; y < height; y++)
        {
          int pos = x + width * y;

          // Each pixel is black, with the computed alpha as its transparency.
          bitmap.SetPixel(x, y, System.Drawing.Color.FromArgb((int)tmpimg[pos], System.Drawing.Color.Black));
        }
      }
    }

    private void DrawShadow(System.Drawing.Rectangle rect, int width, int height, bool isHorizontal, bool mirrorImage, ShadowType shadowType)
    {
      if (width * height == 0)
      {
        return;
      }
      // Format32bppArgb keeps the alpha channel that the shadow depends on.
      using (var bitmap = new System.Drawing.Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb))       // Create the shadow image
      {
        UpdateShadowImage(bitmap, isHorizontal, mirrorImage, shadowType);

        for (int x = rect.Left; x < rect.Right; x += bitmap.Width)
        {
          for (int y = rect.Top; y < rect.Bottom; y += bitmap.Height)
          {
          }
        }
      }
    }

    /// <summary>
    /// Take care of this type of shadow, the alpha of the part completely occluded is 0, the alpha of corner part is from 0 to 128
    ///
    /// shadow type   earse corner radius
    ///
    /// light shadow  4DXU
    /// heavy shadow  14DXU
    /// </summary>
    /// <param name="rect"></param>
    /// <param name="top">if true then  if the rect is top and right is False </param>
    private void DrawHorizontalShadow(System.Drawing.Rectangle rect, bool top)
    {
      System.Drawing.Rectangle r;

      // Light shadow
      //if the rect is bottom and left, then shadow is below; if the rect is top and  right, then the shadow is above
      if (top)
      {
        // The top edge gets a light strip above the page, and the bottom edge gets a heavy strip
        // below it. The zero x and width are replaced on the next line.
        r = new System.Drawing.Rectangle(0, rect.Top - LightDocShadowSize, 0, LightDocShadowSize); //light
      }
      else
      {
        r = new System.Drawing.Rectangle(0, rect.Bottom, 0, HeavyDocShadowSize);//heavy
      }

      //get the left position and width info, this is always needed no matter if it is light or heavy shadow or if it is above or below
      r = new System.Drawing.Rectangle(rect.Left - LightDocShadowSize, r.Top, (int)System.Math.Round(lightCornerThreshold), r.Height);                     // for light corner
      // A top strip is drawn mirrored so that it fades upward, away from the page.
      DrawShadow(r, r.Width, r.Height, true, top, ShadowType.Light);

      //get the circle width
      int lightEraseCircleWidth = (int)System.Math.Round(lightCornerThreshold) - LightDocShadowSize;
      // With thresholds of 5 and 17, these widths are 1 and 3, so the middle segment is rect.Width
      // - 4 pixels long.
      int heavyEraseCircleWidth = (int)System.Math.Round(heavyCornerThreshold) - HeavyDocShadowSize;

      r = new System.Drawing.Rectangle(r.Right, r.Top, rect.Width - lightEraseCircleWidth - heavyEraseCircleWidth, r.Height);                          // for normal
      // Along the middle the alpha depends only on depth, so a one-pixel-wide strip is enough to
      // tile it.
      DrawShadow(r, 1, r.Height, true, top, ShadowType.Normal);

      r = new System.Drawing.Rectangle(r.Right, r.Top, (int)System.Math.Round(heavyCornerThreshold), r.Height);                                       // for heavy corner
      DrawShadow(r, r.Width, r.Height, true, top, ShadowType.Heavy);
    }

    private void DrawVerticalShadow(System.Drawing.Rectangle rect, bool right)
    {
      System.Drawing.Rectangle r;

      // right shadow
      if (right)
      {
        r = new System.Drawing.Rectangle(rect.Right, rect.Top, HeavyDocShadowSize, rect.Height);               // right shadow
      }
      else
      {
        r = new System.Drawing.Rectangle(rect.Left - LightDocShadowSize, rect.Top, LightDocShadowSize, rect.Height);     // left shadow
      }
      r = new System.Drawing.Rectangle(r.Left, rect.Top - LightDocShadowSize, r.Width, (int)System.Math.Round(lightCornerThreshold));      // for light corner
      // The left side is mirrored so its shadow fades away from the page, in the opposite
      // direction to the right side.
      DrawShadow(r, r.Width, r.Height, false, !right, ShadowType.Light);

      //get the circle width
      int lightEraseCircleWidth = (int)System.Math.Round(lightCornerThreshold) - LightDocShadowSize;
      int heavyEraseCircleWidth = (int)System.Math.Round(heavyCornerThreshold) - HeavyDocShadowSize;

      r = new System.Drawing.Rectangle(r.Left, r.Bottom, r.Width, rect.Height - lightEraseCircleWidth - heavyEraseCircleWidth);                        // for normal
      // The middle segment is a one-pixel-tall strip, because along the edge the alpha varies only
      // with depth.
      DrawShadow(r, r.Width, 1, false, !right, ShadowType.Normal);

      r = new System.Drawing.Rectangle(r.Left, r.Bottom, r.Width, (int)System.Math.Round(heavyCornerThreshold));                                     // for heavy corner
      DrawShadow(r, r.Width, r.Height, false, !right, ShadowType.Heavy);
    }

    /// <summary>
    /// Shadows are built in this order: bottom, right, top, left.
    /// </summary>
    public void DrawShadowAroundRectangle(int x1, int y1, int width, int height)
    {
      var rect = new System.Drawing.Rectangle(x1, y1,
                                                           width, height);
      DrawHorizontalShadow(rect, false);    // doc bottom
      DrawVerticalShadow(rect, true);       // doc right
      DrawHorizontalShadow(rect, true);     // doc top
      DrawVerticalShadow(rect, false);      // doc left
    }

    /// <summary>
    /// True, if groups save the current drawing transformation
    /// или false, тогда в таких группах применяется WorldTransform объекта
    /// </summary>
    private bool keepGroupTransform;
    /// <summary>
    /// A Graphics on the desktop handle, used only for measuring text. Dispose releases it.
    /// </summary>
    private System.Drawing.Graphics measure = System.Drawing.Graphics.FromHwnd(IntPtr.Zero);
    /// <summary>
    /// Rounded to whole pixels: 1.2*14 = 16.8 becomes 17, and 1.2*4 = 4.8 becomes 5.
    /// </summary>
    private double heavyCornerThreshold = (int)System.Math.Round(1.2 * HeavyDocShadowSize);
    private double lightCornerThreshold = (int)System.Math.Round(1.2 * LightDocShadowSize);

    public GeometryMaker(bool keepGroupTransform)
    {
      this.keepGroupTransform = keepGroupTransform;

      storage = new GeometryStorage();
    }

    public void Dispose()
    {
      ClearCache();
      measure.Dispose();
    }

    /// <summary>
    /// Удаление всех элементов группы
    /// </summary>
    /// <param name="id">Имя группы</param>
    public void ClearGroup(String parent, String id)
    {
      storage.ClearGroup(parent, id);
    }

    /// <summary>
    /// Удаление всех элементов
    /// </summary>
    public void ClearCache()
    {
      storage.ClearCache();
    }

    /// <summary>
    /// Проверка существования определенной группы на объекте
    /// </summary>
    /// <param name="parentId">Имя родительской группы</param>
    /// <param name="groupId">Имя проверяемой группы</param>
    /// <returns></returns>
    public bool HasGroup(String parentId, String groupId = "", bool iterateAllLevels = false)
    {
      return storage.HasGroup(parentId, groupId, iterateAllLevels);
    }

    /// <summary>
    /// Удаление группы
    /// </summary>
    /// <param name="groupId">Имя группы</param>
    public void DeleteGroup(String parentId, String groupId, bool iterateAllLevels = false)
    {
      storage.DeleteGroup(parentId, groupId, iterateAllLevels);
    }

    /// <summary>
    /// Удаление группы
    /// </summary>
    /// <param name="groupId">Имя группы</param>
    public void DeleteEmptyGroup(String parentId, String groupId, bool iterateAllLevels = false)
    {
      storage.DeleteEmptyGroup(parentId, groupId, iterateAllLevels);
    }

    /// <summary>
    /// Создание (поиск) группы
    /// </summary>
    /// <param name="parent">Родительская группа</param>
    /// <param name="id">Имя группы</param>
    /// <returns></returns>
    public IGeometryGroupContext CreateOrFindGroup(IGeometryGroupContext parent, String id)
    {
      var transform = GetNewGroupTransform(parent);
      return storage.CreateOrFindGroup(parent, id, transform, this);
    }

    /// <summary>
    /// With keepGroupTransform set, a child group inherits its parent's live transform stack,
    /// including any pushes made there. Otherwise it uses this object's WorldTransform.
    /// </summary>
    private IDrawTransform GetNewGroupTransform(IGeometryGroupContext parent)
    {
      if (keepGroupTransform)
      {
        return parent?.WorldTransform ?? WorldTransform;
      }
      else
      {
        return WorldTransform;
      }
    }

    /// <summary>
    /// Создание группы, если такой группы ещё нет
    /// </summary>
    /// <param name="parent">Родительская группа</param>
    /// <param name="id">Имя группы</param>
    /// <param name="context">Контейнер</param>
    public bool CreateOrFindEmptyGroup(IGeometryGroupContext parent, String id, out IGeometryGroupContext context)
    {
      var transform = GetNewGroupTransform(parent);

      return storage.CreateOrFindEmptyGroup(parent, id, out context, transform, this);
    }

    public void CreateGroupAfter(string insertAfterGroupId, string id)
    {
      storage.CreateGroupAfter(insertAfterGroupId, id);
    }

    /// <summary>
    /// Отображение всех групп
    /// </summary>
    /// <param name="graphics">Настройки</param>
    /// <param name="drawRect">Рамка вывода</param>
    public void Present(I2DGraphics graphics, RawRectangleF drawRect, float zoom)
    {
      // EndDraw runs in finally, so an exception during drawing still ends the draw.
      graphics.StartDraw();
      try
      {
        storage.Draw(graphics, drawRect, zoom);
      }
      finally
      {
        graphics.EndDraw();
      }
    }

    /// <summary>
    /// Задать прозрачность группы
    /// </summary>
    /// <param name="name">Имя группы</param>
    /// <param name="alpha">Cмешивание по умолчанию 0</param>
    public void MakeGroupTransparent(String name, byte alpha)
    {
      storage.MakeGroupTransparent(name, alpha);
    }

    /// <summary>
    /// Габариты всех групп
    /// </summary>
    /// <returns>Габариты</returns>
    public RawRectangleF GetBounds()
    {
      return storage.GetBounds();
    }

    /// <summary>
    /// Поиск элемента с которой пересекается точка под курсором
    /// </summary>
    /// <param name="point">Точка относительно х,у</param>
    /// <returns>Найденный элемент</returns>
    public IGeometryItemsGroup HitTest(RawVector2 point)
    {
      return storage.HitTest(point);
    }

    /// <summary>
    /// Поиск элементов с которыми пересекается точка под курсором
    /// </summary>
    /// <param name="point">Точка относительно х,у</param>
    /// <returns>Найденный элемент</returns>
    public IEnumerable<IGeometryItemsGroup> HitTestFull(RawVector2 point)
    {
      return storage.HitTestFull(point);
    }

    private enum ShadowType
    {
      Normal = 0,
      Light = 1,
      Heavy = 2,
    }
  }

#pragma warning restore CA1416
}
