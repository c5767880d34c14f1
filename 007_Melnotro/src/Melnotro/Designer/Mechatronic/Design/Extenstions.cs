/*
 * Converts between the integer BoardPoint and the native library's TPoint2D. The conversion back
 * to BoardPoint truncates doubles toward zero and sets only X and Y.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using RT_PolyShapeUtils_Interfaces;

namespace Melnotro.Designer.Mechatronic.Design
{
    public static class Extenstions
    {
        public static TPoint2D ToTPoint2D(this BoardPoint pnt)
        {
            return new TPoint2D { X = pnt.X, Y = pnt.Y };
        }


        public static BoardPoint ToBoardPoint(this TPoint2D pnt)
        {
            return new BoardPoint { X = (int)pnt.X, Y = (int)pnt.Y };
        }
    }
}
