/*
 * Mutable holder for a schematic font's size, rotation, style flags and name, converting to and
 * from font IDs through SchDataFontManager. The constructor and the Id setter fill every field
 * from an existing ID. The property setters change only the local fields. Reading Id asks the font
 * manager for the ID of the current combination, so edits reach an ID only when Id is read.
 */
using Melnotro.Sch.DataModel.FontManager;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils
{
    /// <summary>
    /// Provide a TFont like structure.
    /// This class was made to provide functionality some melnotro functions and old
    /// legacy library editor code.
    /// </summary>
    public class FontDetails
    {
        private int fontSize;
        private int fontRotation;
        private bool fontUnderline;
        private bool fontItalic;
        private bool fontBold;
        private bool fontStrikeOut;
        /// <summary>
        /// Starts as an empty string so the name is not null before a font manager lookup fills it.
        /// </summary>
        private string fontName = "";

        public int Id
        {
            get
            {
                return SchDataFontManager.Instance.GetFontID(fontSize, fontRotation, fontUnderline, fontItalic, fontBold, fontStrikeOut, fontName);
            }
            set
            {
                SchDataFontManager.Instance.GetFontSpec(value, ref fontSize, ref fontRotation, ref fontUnderline, ref fontItalic, ref fontBold, ref fontStrikeOut, ref fontName);
            }
        }

        public int Size
        {
            get { return fontSize; }
            set { fontSize = value; }
        }

        public TRotationBy90 Rotation
        {
            // Rotation is stored as an int and cast to and from TRotationBy90.
            get { return (TRotationBy90)fontRotation; }
            set { fontRotation = (int)value; }
        }

        public bool Underline
        {
            get { return fontUnderline; }
            set { fontUnderline = value; }
        }

        public bool Italic
        {
            get { return fontItalic; }
            set { fontItalic = value; }
        }

        public bool Bold
        {
            get { return fontBold; }
            set { fontBold = value; }
        }

        public bool StrikeOut
        {
            get { return fontStrikeOut; }
            set { fontStrikeOut = value; }
        }

        public string Name
        {
            get { return fontName; }
            set { fontName = value; }
        }

        public FontDetails(int fontId)
        {
            SchDataFontManager.Instance.GetFontSpec(fontId, ref fontSize, ref fontRotation, ref fontUnderline, ref fontItalic, ref fontBold, ref fontStrikeOut, ref fontName);
        }
    }
}
