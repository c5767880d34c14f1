/*
 * Caches font specifications from the schematic font manager by font id, building a Font from the
 * values that GetFontSpec writes into its ref arguments.
 */
using Rt_Schematic;
using System.Collections.Generic;
#nullable enable

namespace TeldeZa.Sch.FontManagement
{
    internal class FontManager
    {
        private readonly ISch_FontManager schFontManager;
        /// <summary>
        /// Per-id cache; it also holds null for ids that got no font.
        /// </summary>
        private readonly Dictionary<int, Font> fonts = new Dictionary<int, Font>();

        public FontManager(ISch_FontManager schFontManager)
        {
            this.schFontManager = schFontManager;
        }

        public Font? GetFont(int fontId)
        {
            Font? value;
            if (fonts.TryGetValue(fontId, out value))
            {
                return value;
            }

            // Size stays -1 when GetFontSpec doesn't set it, which is read as no font for this id.
            int size = -1;
            int rotation = -1;
            bool underline = false;
            bool italic = false;
            bool bold = false;
            bool strikeout = false;
            string? fontName = null;
            this.schFontManager.GetFontSpec(fontId, ref size, ref rotation, ref underline, ref italic, ref bold, ref strikeout, ref fontName);

            if (size != -1)
            {
                 value = new Font
                {
                    Size = size,
                    Rotation = rotation,
                    Underline = underline,
                    Italic = italic,
                    Bold = bold,
                    Strikeout = strikeout,
                    FontName = fontName
                }; 
            }

            // The null result is cached too, so an unknown id is queried only once and later calls
            // return null from the cache.
            fonts.Add(fontId, value);//null too
            return value;
        }
    }
}
