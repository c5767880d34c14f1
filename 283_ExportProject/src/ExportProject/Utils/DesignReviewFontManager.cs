/*
 * Wraps a schematic font manager to look up font specifications by id and return them as immutable
 * Font objects. TextStyle turns a Font plus a color into the exported TextStyle DTO. Lookups go
 * straight to the wrapped manager each time. The only stored state is the manager and a default
 * font id used by GetFontOverride.
 */
using ExportProject.Sch.Dto;

namespace ExportProject.Utils
{
    public class DesignReviewFontManager
    {
        /// <summary>
        /// An id equal to this value is replaced by defaultFontId in GetFontOverride.
        /// </summary>
        private const int MagicFontId = 1;
        private int defaultFontId;
        private ISch_FontManager fontManager;

        public DesignReviewFontManager(ISch_FontManager fontManager, int defaultFontId)
        {
            this.fontManager = fontManager;
            this.defaultFontId = defaultFontId;
        }

        internal static TextStyle TextStyle(Font font, uint color)
        {
            return new TextStyle
            {
                Bold = font.Bold,
                Color = color,
                FontName = font.FontName,
                FontSize = font.Size,
                Italic = font.Italic,
                StrikeOut = font.StrikeOut,
                Underline = font.Underline,
            };
        }

        /// <summary>
        /// With defaultFontId 5, fontId 1 looks up font 5, while fontId 3 looks up font 3.
        /// </summary>
        internal Font GetFontOverride(int fontId)
        {
            if (fontId == MagicFontId)
            {
                fontId = defaultFontId;
            }

            return GetFontById(fontId);
        }

        /// <summary>
        /// Unlike GetFontOverride, this passes every id through unchanged.
        /// </summary>
        internal Font GetFont(int fontId)
        {
            return GetFontById(fontId);
        }

        /// <summary>
        /// The locals are seeded and then filled in by GetFontSpec through its ref parameters. Only
        /// the name, size and four style flags go into the Font; orientation is read but discarded.
        /// </summary>
        private Font GetFontById(int fontId)
        {
            int size = 1;
            int orientation = 1;
            bool italic = false;
            bool bold = false;
            bool underline = false;
            bool strikeout = false;
            string fontName = string.Empty;

            fontManager.GetFontSpec(fontId, ref size, ref orientation, ref italic, ref bold, ref underline, ref strikeout, ref fontName);
            return new Font(fontName, size, bold, underline, italic, strikeout);
        }

        /// <summary>
        /// Asks the wrapped manager for the size directly, without building a Font.
        /// </summary>
        internal int GetFontSize(int fontId)
        {
            return fontManager.GetFontSize(fontId);
        }

        internal class Font
        {
            public Font(string fontName, int size, bool italic, bool bold, bool underline, bool strikeOut)
            {
                FontName = fontName;
                Size = size;
                Italic = italic;
                Bold = bold;
                Underline = underline;
                StrikeOut = strikeOut;
            }

            public string FontName { get; }
            public int Size { get; }
            public bool Italic { get; }
            public bool Bold { get; }
            public bool Underline { get; }
            public bool StrikeOut { get; }
        }
    }
}
