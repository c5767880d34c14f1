/*
 * Holds a symbol circle and builds it from a V5 token line.
 */
using SDKImporter.Common.Tokenize;
using System.Collections.Generic;

namespace KiCadLib.SCH
{
    internal class SymCircle : SymDrawingBase
    {
        public Pt Position { get; set; }
        public double Radius { get; set; }

        public SymCircle()
        {
            Position = new Pt(0, 0);
        }

        /// <summary>
        /// Needs at least 8 tokens, else returns null. After the key, the tokens are center X and
        /// Y, radius, unit, alternate, pen size and fill. The radius is read as a double, while the
        /// center is read as integers.
        /// </summary>
        public static SymCircle CreateFromTokenList(List<Token> tokens)
        {
            if (tokens.Count < 8)
            {
                return null;
            }

            SymCircle circle = new SymCircle
            {
                Position =
                {
                    X = tokens[1].IntValue,
                    Y = tokens[2].IntValue
                },
                Radius = tokens[3].GetValueAsDouble(),
                UnitNumber = tokens[4].IntValue,
                AlternateNumber = tokens[5].IntValue,
                PenSize = tokens[6].IntValue,
                Fill = GetFillType(tokens[7].Value)
            };

            return circle;
        }
    }
}
