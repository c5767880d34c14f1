/*
 * Parses a polygon drawing line into a SymPolygon: four header values, then NumVertex X/Y pairs,
 * then a fill code.
 */
using System.Collections.Generic;
using SDKImporter.Common.Tokenize;

namespace KiCadLib.SCH
{
    internal class SymPolygon : SymDrawingBase
    {
        public int NumVertex { get; set; }

        /// <summary>
        /// List of Pt objects.
        /// </summary>
        public PtList Vertex { get; set; }

        /// <summary>
        /// Vertex stays null until CreateFromTokenList assigns a new list.
        /// </summary>
        public SymPolygon()
        {
        }

        // P Vertex_Count Unit_Number Convert Thickness Segment_0_Start_X Segment_0_Start_Y Segment_0_End_X Segment_0_End_Y ... Segment_n_End_Y Fill_Flag
        public static SymPolygon CreateFromTokenList(List<Token> tokens)
        {
            // The five header tokens are required; the coordinate pairs and the fill code are read
            // by position after them.
            if (tokens.Count < 5)
            {
                return null;
            }

            var polygon = new SymPolygon();
            polygon.NumVertex = tokens[1].IntValue;
            polygon.UnitNumber = tokens[2].IntValue;
            polygon.AlternateNumber = tokens[3].IntValue;
            polygon.PenSize = tokens[4].IntValue;
            var tokenIndex = 5;
            var count = polygon.NumVertex;
            polygon.Vertex = new PtList();

            // Pair i sits at indices 5 + 2i and 6 + 2i, so with NumVertex = 3 the pairs use
            // indices 5 to 10 and the fill code is read at 11. A zero or negative count adds no
            // vertices and reads the fill at 5.
            while (count > 0)
            {
                polygon.Vertex.Add(new Pt(tokens.SecureGetAt(tokenIndex).GetValueAsDouble(),
                    tokens.SecureGetAt(tokenIndex + 1).GetValueAsDouble()));
                count--;
                tokenIndex += 2;
            }

            polygon.Fill = GetFillType(tokens[tokenIndex].Value);
            return polygon;
        }
    }
}
