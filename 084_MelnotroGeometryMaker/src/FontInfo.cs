/*
 * Holds a font description (family, style flags, size and rotation) and builds GDI+ and
 * DirectWrite font objects from it, each on first use. The public constructor resolves the family
 * through GDI+ and WPF. This yields the real and localized names plus two metrics: factor, which
 * turns a cell height into an em size, and LineSpaceRatio. Transform maps Size and Rotation
 * through an IDrawTransform into TransformedSize and TransformedRotation. It changes the instance
 * only the first time; later calls return either the same instance or a new copy. The built fonts
 * are reused until ClearCache or Dispose releases them, after which they are rebuilt on the next
 * request.
 */
using EDP;
using System;
using System.Reflection;
using System.Windows;

namespace Melnotro.GeometryMaker
{
    public class FontInfo : IDisposable
    {
        #region Consts

        /// <summary>
        /// Cell height, in pixels, that ToGdiMeasureFont uses regardless of Size; e.g. with factor
        /// 0.87 that font has an em size of 87 px.
        /// </summary>
        public const float MeasureSize = 100;
        /// <summary>
        /// Tolerance below which two sizes or rotations count as equal in GetRotated and Transform.
        /// </summary>
        private const float FontEpsilon = 0.001f;
        /// <summary>
        /// Em size used only to open the GDI+ font while reading family metrics. It is also the
        /// fallback TransformedSize when the transform zooms the size to zero.
        /// </summary>
        private const float DefaultSize = 10f;
        /// <summary>
        /// Names of non-public properties of System.Windows.Media.Typeface, read by reflection in
        /// GetFontStretch and GetFontWeight.
        /// </summary>
        private const string CanonicalStretch = "CanonicalStretch";
        private const string CanonicalWeight = "CanonicalWeight";
        #endregion // Consts

        #region Private fields

        /// <summary>
        /// Native objects built on demand; ClearCache disposes each one and resets it to null so it
        /// is rebuilt on next use.
        /// </summary>
        private SharpDX.DirectWrite.TextFormat dxfont = null;
        private System.Drawing.Font gdifont = null;
        private System.Drawing.Font gdiMeasurefont = null;
        #endregion // Private fields

        #region Methods 

        public void ClearCache()
        {
            dxfont?.Dispose();
            gdifont?.Dispose();
            gdiMeasurefont?.Dispose();

            dxfont = null;
            gdifont = null;
            gdiMeasurefont = null;
        }

        #region IDisposable

        public void Dispose()
        {
            ClearCache();
        }

        #endregion // IDisposable

        #endregion // Methods 

        #region Public properties

        /// <summary>
        /// Name of font family.
        /// </summary>
        public string FontName { get; }

        /// <summary>
        /// Is text underlined
        /// </summary>
        public bool Underline { get; }

        /// <summary>
        /// Is text italic
        /// </summary>
        public bool Italic { get; }

        /// <summary>
        /// Is text bolded
        /// </summary>
        public bool Bold { get; }

        /// <summary>
        /// Is text striked out
        /// </summary>
        public bool Strikout { get; }

        /// <summary>
        /// Localized name
        /// </summary>
        public string LocalizedName { get; }

        /// <summary>
        /// Angle of rotation
        /// </summary>
        public double Rotation { get; }

        /// <summary>
        /// Returns this when the angle is within FontEpsilon of Rotation. Otherwise it returns a
        /// copy with the new angle and TransformedSize 0, so the copy counts as not yet
        /// transformed.
        /// </summary>
        public FontInfo GetRotated(double value)
        {
            if (Math.Abs(value - Rotation) < FontEpsilon)
                return this;
            return new FontInfo(Size, value, Underline, Italic, Bold, Strikout,
                FontName, factor, 0, 0, LocalizedName);
        }

        /// <summary>
        /// Angle of rotation after IDrawTransform::Transform call in absolute system
        /// </summary>
        public float TransformedRotation { get; private set; }
        #endregion // Public properties

        #region Size properties

        /// <summary>
        /// Height of font in terms of IDrawTransform
        /// </summary>
        public double Size { get; private set; }

        /// <summary>
        /// Visual height of font in absolute measures
        /// </summary>
        public float TransformedSize { get; private set; }
        /// <summary>
        /// (lineSpace - cellSpace) / lineSpace
        /// </summary>
        public float LineSpaceRatio { get; private set; }
        #endregion // Size properties

        /// <summary>
        /// Ratio of em height to cell height (ascent plus descent) taken from the family metrics;
        /// it stays 1 when the constructor falls back after an error.
        /// </summary>
        private double factor = 1;
        private System.Drawing.FontStyle GetGdiStyle()
        {
            var style = System.Drawing.FontStyle.Regular;
            if (Underline)
            {
                style |= System.Drawing.FontStyle.Underline;
            }
            if (Italic)
            {
                style |= System.Drawing.FontStyle.Italic;
            }
            if (Bold)
            {
                style |= System.Drawing.FontStyle.Bold;
            }
            if(Strikout)
            {
                style |= System.Drawing.FontStyle.Strikeout;
            }
            return style;
        }

        #region Constructors

        /// <summary>
        /// Used by GetRotated and Transform; it takes factor from the source instance instead of
        /// querying GDI+ again.
        /// </summary>
        private FontInfo(double size, double rotation, bool underline, bool italic, bool bold, bool strikout,
            string fontName, double factor, float transformedSize, float transformedRotation, string localizedName)
        {
            Size = size;
            Rotation = rotation;

            Underline = underline;
            Italic = italic;
            Bold = bold;
            Strikout = strikout;

            FontName = fontName;
            this.factor = factor;

            TransformedSize = transformedSize;
            TransformedRotation = transformedRotation;
            LocalizedName = localizedName;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public FontInfo(double size, double rotation, bool underline, bool italic, bool bold, bool strikout, string fontName)
        {
            Size = size;
            Rotation = rotation;

            Underline = underline;
            Italic = italic;
            Bold = bold;
            Strikout = strikout;

            // The style is needed both to open the font and for the metric queries, which GDI+
            // answers per style.
            var gdiStyle = GetGdiStyle();
            try
            {
                using (var font = new System.Drawing.Font(fontName, DefaultSize, gdiStyle))
                {
                    // Takes the name GDI+ actually resolved, which can differ from fontName when
                    // the requested family is not installed.
                    FontName = font.FontFamily.Name;
                    var family = new System.Windows.Media.FontFamily(FontName);
                    // The first entry of the WPF family's FamilyNames becomes LocalizedName; with
                    // no entries, the resolved name is reused.
                    if (family.FamilyNames.Count > 0)
                    {
                        var Names = new string[family.FamilyNames.Count];
                        family.FamilyNames.Values.CopyTo(Names, 0);
                        LocalizedName = Names[0];
                    }
                    else
                    {
                        LocalizedName = FontName;
                    }

                    double emHeight = font.FontFamily.GetEmHeight(gdiStyle);
                    var cellAscent = font.FontFamily.GetCellAscent(gdiStyle);
                    var cellDescent = font.FontFamily.GetCellDescent(gdiStyle);
                    // Worked example: emHeight 1000, ascent 900 and descent 250 give factor 1000 /
                    // 1150 ≈ 0.87, so Size 10 later becomes an em size of about 8.7 before zoom.
                    factor = emHeight / (cellAscent + cellDescent);
         
                    var lineSpace = font.FontFamily.GetLineSpacing(gdiStyle);
                    var cellSpace = cellAscent + cellDescent;
                    var ls = lineSpace - cellSpace;
                    // Share of the line spacing that is extra gap beyond the cell; e.g. lineSpace
                    // 1200 with a cell of 1150 gives 50 / 1200 ≈ 0.042.
                    LineSpaceRatio = (float)ls / (float)lineSpace;
                }
            }
            catch
            {
                // Any failure above leaves the font on the generic sans-serif family, with factor
                // 1 and LineSpaceRatio 0.
                var fontFamily = new System.Drawing.FontFamily(System.Drawing.Text.GenericFontFamilies.SansSerif);
                FontName = fontFamily.Name;
                LocalizedName = FontName;
            }
        }

        #endregion // Constructors

        public FontInfo Transform(IDrawTransform transform)
        {
            // Size is treated as a cell height, so factor converts it to an em size before the
            // zoom; e.g. Size 10, factor 0.87 and zoom 2 give 17.4.
            var transformedSize = (float)transform.ApplyZoom(Size * factor);
            if (transformedSize == 0)
            {
                transformedSize = DefaultSize;
            }
            var trasnformedRotation = Rotation;
            transform.ApplyRotation(ref trasnformedRotation);
            var transformedRotation = (float)trasnformedRotation;

            // A TransformedSize of 0 means this instance was never transformed. It is therefore
            // updated in place, dropping any fonts cached at the old size, instead of being
            // copied.
            if (TransformedSize == 0)
            {
                ClearCache();
                TransformedSize = transformedSize;
                TransformedRotation = transformedRotation;
                return this;
            }

            // Transforms that land on the same size and angle reuse this instance and its cached
            // fonts. A different result gets a fresh instance, so existing caches stay tied to
            // their own size.
            if (Math.Abs(TransformedRotation - transformedRotation) < FontEpsilon &&
                Math.Abs(TransformedSize - transformedSize) < FontEpsilon)
            {
                return this;
            }

            return new FontInfo(Size, Rotation, Underline, Italic, Bold, Strikout,
                FontName, factor, transformedSize, transformedRotation, LocalizedName);

        }

        #region GDI+

        /// <summary>
        /// Convert info to System.Drawing.Font
        /// </summary>
        /// <returns></returns>
        public System.Drawing.Font ToGdiFont()
        {
            // Before any Transform, Size is used directly in pixels without factor. Afterwards
            // TransformedSize is used, which already includes factor and zoom.
            if (gdifont == null)
            {
                if (TransformedSize == 0)
                {
                    gdifont = new System.Drawing.Font(FontName, (float)Size, GetGdiStyle(), System.Drawing.GraphicsUnit.Pixel);
                }
                else
                {
                    gdifont = new System.Drawing.Font(FontName, TransformedSize, GetGdiStyle(), System.Drawing.GraphicsUnit.Pixel);
                }
            }
            return gdifont;
        }

        /// <summary>
        /// Convert info to large-size font to measure string size
        /// </summary>
        /// <returns></returns>
        public System.Drawing.Font ToGdiMeasureFont()
        {
            if (gdiMeasurefont == null)
            {
                // Builds the same style flags as GetGdiStyle.
                var style = System.Drawing.FontStyle.Regular;
                if (Underline)
                {
                    style |= System.Drawing.FontStyle.Underline;
                }
                if (Italic)
                {
                    style |= System.Drawing.FontStyle.Italic;
                }
                if (Bold)
                {
                    style |= System.Drawing.FontStyle.Bold;
                }
                if (Strikout)
                {
                    style |= System.Drawing.FontStyle.Strikeout;
                }
                // e.g. factor 0.87 gives an 87 px em, which makes a font whose cell height is
                // MeasureSize.
                var size = (float)(MeasureSize * factor);
                gdiMeasurefont = new System.Drawing.Font(FontName, size, style, System.Drawing.GraphicsUnit.Pixel);
            }
            return gdiMeasurefont;
        }

        #endregion // GDI+

        #region DirectX

        private SharpDX.DirectWrite.FontStretch GetFontStretch(System.Windows.Media.Typeface face)
        {
            var stretch = SharpDX.DirectWrite.FontStretch.Normal;
            // Reads a non-public property by reflection; if it is absent or of another type,
            // Normal stretch is kept.
            var propertyInfo = face.GetType().GetProperty(CanonicalStretch, BindingFlags.NonPublic | BindingFlags.Instance);
            if (propertyInfo != null)
            {
                var actualStretch = propertyInfo.GetValue(face);
                if (actualStretch is System.Windows.FontStretch)
                {
                    var ws = (System.Windows.FontStretch)actualStretch;
                    stretch = ws.ToDirectX();
                }
            }
            return stretch;
        }

        private SharpDX.DirectWrite.FontWeight GetFontWeight(System.Windows.Media.Typeface face)
        {
            var weight = SharpDX.DirectWrite.FontWeight.Normal;
            // Same reflection lookup for weight, with Normal as the fallback.
            var propertyInfo = face.GetType().GetProperty(CanonicalWeight, BindingFlags.NonPublic | BindingFlags.Instance);
            if (propertyInfo != null)
            {
                var actualWeight = propertyInfo.GetValue(face);
                if (actualWeight is System.Windows.FontWeight)
                {
                    var aw = (System.Windows.FontWeight)actualWeight;
                    weight = aw.ToDirectX();
                }
            }
            return weight;
        }

        /// <summary>
        /// Convert info to DirectX text format
        /// </summary>
        /// <param name="factory"></param>
        /// <returns></returns>
        public SharpDX.DirectWrite.TextFormat ToDirectX(SharpDX.DirectWrite.Factory factory)
        {
            // Built on the first call, so later calls return this same format even when given a
            // different factory.
            if (dxfont == null)
            {
                // Weight comes from the typeface unless Bold overrides it. DirectWrite receives
                // LocalizedName as the family name and TransformedSize as the size.
                var typeFace = new System.Windows.Media.Typeface(FontName);

                var fontWeight = GetFontWeight(typeFace);
                var fontStyle = SharpDX.DirectWrite.FontStyle.Normal;
                if (Italic)
                {
                    fontStyle = SharpDX.DirectWrite.FontStyle.Italic;
                }
                if (Bold)
                {
                    fontWeight = SharpDX.DirectWrite.FontWeight.Bold;
                }
                dxfont = new SharpDX.DirectWrite.TextFormat(factory, LocalizedName, fontWeight, fontStyle, GetFontStretch(typeFace), TransformedSize);
            }
            return dxfont;
        }

        #endregion // DirectX
    }
}
