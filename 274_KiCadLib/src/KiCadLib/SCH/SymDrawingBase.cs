/*
 * Base for symbol drawing items, holding unit, alternate, pen, line and fill settings. Its factory
 * picks the concrete item type from the first token of a V5 drawing line.
 */
using SDKImporter.Common.Tokenize;
using System;
using System.Collections.Generic;

namespace KiCadLib.SCH
{
    internal class SymDrawingBase
    {
        public int UnitNumber { get; set; }
        public int AlternateNumber { get; set; }
        public int PenSize { get; set; }
        public FillType Fill { get; set; }
        public LineType LineType { get; set; }
        public StrokeBase Stroke {  get; set; }

        public SymDrawingBase()
        {
            UnitNumber = 0;
            AlternateNumber = 0;
            Fill = FillType.None;
            LineType = LineType.Solid;
            this.Stroke = null;
        }

        /// <summary>
        /// Case-sensitive: 'F' gives PenColor, 'f' gives BackgroundColor, and anything else,
        /// including 'N' or null, gives None.
        /// </summary>
        public static FillType GetFillType(string fill)
        {
            if (fill == "F")
            {
                return FillType.PenColor;
            }
            else if (fill == "f")
            {
                return FillType.BackgroundColor;
            }
            else
            {
                return FillType.None;
            }
        }

        /// <summary>
        /// Maps S, X, T, P, C and A to a rectangle, pin, text, polygon, circle and arc; only pins
        /// receive the owning symbol. Any other key is written to the console and null is returned,
        /// which LibSymbol skips.
        /// </summary>
        public static SymDrawingBase Parse(string version, List<Token> tokens, LibSymbol owner)
        {
            SymDrawingBase ret = null;
            switch (tokens.SecureGetAt(0).Value)
            {
                case "S":
                    ret = SymRectangle.CreateFromTokenList(tokens);
                    break;
                case "X":
                    ret = SymPin.CreateFromTokenList(tokens, owner);
                    break;
                case "T":
                    ret = SymText.CreateFromTokenList(version, tokens);
                    break;
                case "P":
                    ret = SymPolygon.CreateFromTokenList(tokens);
                    break;
                case "C":
                    ret = SymCircle.CreateFromTokenList(tokens);
                    break;
                case "A":
                    ret = SymArc.CreateFromTokenList(tokens);
                    break;
                default:
                    Console.WriteLine("unknown {0}", tokens[0].Value);
                    ret = null;
                    break;
            }

            return ret;
        }
    }
}
