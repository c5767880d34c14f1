/*
 * Builds the entries listed in SchSheetSpec.SheetEntries, either with neutral defaults or from the
 * pieces of a V5 sheet entry record. The V5 constructor turns the one-letter form code into a
 * PinShape through the private helper below, and maps the side token through an inherited helper.
 */
using System;

namespace KiCadLib.SCH
{
    internal class SchSheetEntry : SchTextBase
    {
        /// <summary>
        /// Defaults are empty text, unspecified shape, position (0, 0), Right orientation and zero
        /// size.
        /// </summary>
        public SchSheetEntry(string version) : base(version) 
        {
            Value = String.Empty;
            Shape = PinShape.Unspecified;
            Pos = new Pt(0, 0);
            Orient = Orientation.Right;
            Height = 0;
            Width = 0;
        }
        public SchSheetEntry(string version, string text, string form, string side, 
            double posX, double posY, int size) : base(version) 
        {
            Value = text;
            Shape = PinShapeFromV5SheetEntryToken(form);
            Pos = new Pt(posX, posY);
            Orient = PinOrienFromV5StringToken(side);
            // A single size feeds both Height and Width, so a size of 50 gives a 50 by 50 text
            // box.
            Height = size;
            Width = size;
        }
        private static PinShape PinShapeFromV5SheetEntryToken(string token)
        {
            // A null or empty form yields Unspecified instead of throwing.
            if (String.IsNullOrEmpty(token))
            {
                return PinShape.Unspecified;
            }
            // V5 sheet entry “form”: I / O / B / T / U
            switch (token)
            {
                case "I": return PinShape.Input;
                case "O": return PinShape.Output;
                case "B": return PinShape.Bidirectional;
                case "T": return PinShape.TriState;
                // "U", lowercase letters and any other unknown token all fall through to
                // Unspecified, so the match is case-sensitive.
                case "U":
                default: return PinShape.Unspecified;
            }
        }
    }
}
