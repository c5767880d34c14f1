/*
 * Holds a point set from text through XY, which parses the text at once.
 */
using System;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    public class CopperDM_Point
    {
        public string XY { set => boardPoint = ParsePoint(value); }
        public BoardPoint Point => boardPoint;

        private BoardPoint boardPoint;
        /// <summary>
        /// Splits on '|', drops the first character of the first piece and the last character of
        /// the second, so "(12|34)" gives X 12 and Y 34. Fewer than two pieces returns default, and
        /// a non-numeric piece yields 0.
        /// </summary>
        public static BoardPoint ParsePoint(string value)
        {
            var str = value.Split('|');

            if (str.Length < 2)
                return default;

            Func<string, int> parseStr = (string x) => { int.TryParse(x, out var result); return result; };
            return new BoardPoint
            {
                X = parseStr(str[0].Substring(1, str[0].Length - 1)),
                Y = parseStr(str[1].Substring(0, str[1].Length - 1))
            };
        }
    }
}
