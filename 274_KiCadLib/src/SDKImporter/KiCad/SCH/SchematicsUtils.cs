/*
 * Finds the foot of the perpendicular from a point to the infinite line through two points,
 * returning a new rounded Pt or null.
 */
using EDP;
using KiCadLib.SCH;

namespace SDKImporter.KiCad.SCH
{
    class SchematicsUtils
    {
        public static Pt GetPerpendicularFromPtToLine(Pt lineStart, Pt lineFinish, Pt from)
        {
            var lineOrgX = lineStart.X;
            var lineOrgY = lineStart.Y;

            var lineTargetX = lineFinish.X;
            var lineTargetY = lineFinish.Y;

            var valueFromX = from.X;
            var valueFromY = from.Y;

            var deltaX = lineTargetX - lineOrgX;
            var deltaY = lineTargetY - lineOrgY;

            // A vertical line, or equal endpoints, keeps the line's X and the point's Y, and
            // avoids dividing by zero deltaX.
            if (deltaX == 0)
            {
                return new Pt(lineOrgX, from.Y);
            }

            // Horizontal lines skip the later division by deltaY.
            if (deltaY == 0)
            {
                return new Pt(from.X, lineOrgY);
            }

            var slope = deltaY / deltaX;

            // Y = A * X + C
            var C = lineOrgY - (slope * lineOrgX);

            // Line and perpendicular solved together: (0,0)-(2,2) from (2,0) gives X 4/4=1, Y 1.
            var X = ((deltaY * valueFromY) - (deltaY * C) + (deltaX * valueFromX)) / (deltaX + slope * deltaY);

            var Y = (-deltaX * (X - valueFromX) / deltaY) + valueFromY;

            if (double.IsNaN(X) || double.IsNaN(Y))
            {
                return null;
            }

            X = Utils.Round(X);
            Y = Utils.Round(Y);

            return new Pt(X, Y);
        }
    }
}
