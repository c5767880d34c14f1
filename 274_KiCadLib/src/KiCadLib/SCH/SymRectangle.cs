/*
 * Parses a rectangle drawing line into a SymRectangle with two corner points, unit, alternate
 * number, pen size and fill.
 */
using System.Collections.Generic;
using SDKImporter.Common.Tokenize;

namespace KiCadLib.SCH
{
    internal class SymRectangle : SymDrawingBase
    {
        public Pt P1 { get; set; }

        public Pt P2 { get; set; }

        public SymRectangle()
        {
            P1 = new Pt(0, 0);
            P2 = new Pt(0, 0);
        }

        // S Start_X Start_Y End_X End_Y Unit_Number Convert Thickness Fill_Type
        public static SymRectangle CreateFromTokenList(List<Token> tokens)
        {
            // Indices 0 to 8 are read, so nine tokens are needed. The nested initializers write
            // integer coordinates into the Pts the constructor created.
            if (tokens.Count < 9)
            {
                return null;
            }

            return new SymRectangle
            {
                P1 = { X = tokens[1].IntValue, Y = tokens[2].IntValue },
                P2 = { X = tokens[3].IntValue, Y = tokens[4].IntValue },
                UnitNumber = tokens[5].IntValue,
                AlternateNumber = tokens[6].IntValue,
                PenSize = tokens[7].IntValue,
                Fill = GetFillType(tokens[8].Value)
            };
        }
    }
}
