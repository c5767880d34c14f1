/*
 * Parses a text drawing line into a SymText whose SchTextBase carries value, position, size and
 * style. It starts from centered, plain, height-60 defaults with value "~".
 */
using System.Collections.Generic;
using SDKImporter.Common.Tokenize;

namespace KiCadLib.SCH
{
    internal class SymText : SymDrawingBase
    {
        public SchTextBase Text { get; set; }

        public int Type { get; set; }

        public SymText(string version)
        {
            Text = new SchTextBase(version)
            {
                Value = "~",
                Pos = new Pt(0, 0),
                Height = 60,
                HorizAlign = SchTextBase.HorizontalAlign.Center,
                VertAlign = SchTextBase.VerticalAlign.Center,
                Italic = false,
                Bold = false,
                Hide = false
            };
            Type = 0;
        }

        // T Orientation Pos_X Pos_Y Size Type Unit Convert "Text" Italic/Normal Bold/Normal H/L/C T/B/C
        public static SymText CreateFromTokenList(string version, List<Token> tokens)
        {
            if (tokens.Count < 8)
            {
                return null;
            }

            var symText = new SymText(version);
            // Only "0" means horizontal (Right); any other orientation token gives Up.
            symText.Text.Orient = tokens[1].Value == "0" ? SchTextBase.Orientation.Right : SchTextBase.Orientation.Up;
            symText.Text.Pos = new Pt(tokens[2].IntValue, tokens[3].IntValue);
            symText.Text.Height = tokens[4].IntValue;
            symText.Type = tokens[5].IntValue;
            symText.UnitNumber = tokens[6].IntValue;
            symText.AlternateNumber = tokens[7].IntValue;
            symText.Text.Value = tokens[8].Value;

            // The trailing style fields are optional and read only when present: Italic needs the
            // exact word "Italic", Bold needs an integer value of 1, and the last two map
            // alignment codes.
            if (tokens.Count > 9)
            {
                symText.Text.Italic = tokens[9].Value == "Italic";
            }

            if (tokens.Count > 10)
            {
                symText.Text.Bold = tokens[10].GetValueAsInt() == 1;
            }

            if (tokens.Count > 11)
            {
                symText.Text.HorizAlign = SchTextBase.HorizontalAlignFromV5Token(tokens[11].Value);
            }

            if (tokens.Count > 12)
            {
                symText.Text.VertAlign = SchTextBase.VerticalAlignFromV5Token(tokens[12].Value);
            }

            return symText;
        }
    }
}
