/*
 * Provides a helper that projects a point onto a line and a wrapper that creates schematic objects
 * through the shared server in GlobalVars.
 */
using CRLib.SCH;
using SCH;
using Utils = global::EDP.Utils;
using TObjectId = Rt_Schematic.TObjectId;
using TObjectCreationMode = Rt_Schematic.TObjectCreationMode;

namespace SDKImporter.Zuken.CR5000.SCH;

internal class SchematicsUtils
{
    public static Pt GetPerpendicularFromPtToLine(Pt lineStart, Pt lineFinish, Pt from)
    {
        var x = lineStart.X;
        var y = lineStart.Y;

        var x1 = lineFinish.X;
        var y1 = lineFinish.Y;

        var x2 = from.X;
        var y2 = from.Y;

        var bX = x1 - x;
        var bY = y1 - y;

        // Vertical and horizontal lines are handled first, so the slope division below never
        // divides by zero.
        if (bX == 0) return new Pt(x, from.Y);
        if (bY == 0) return new Pt(from.X, y);

        var b = bY / bX;

        var c = y - b * x;

        // This is the foot on the infinite line, not clamped to the segment. For example,
        // (0,0)-(2,2) from (2,0) gives b=1, c=0, retX=4/4=1 and retY=1.
        var retX = (bY * y2 - bY * c + bX * x2) / (bX + bY * b);
        var retY = -bX * (retX - x2) / bY + y2;

        if (double.IsNaN(retX) || double.IsNaN(retY)) return null;

        retX = Utils.Round(retX);
        retY = Utils.Round(retY);

        return new Pt(retX, retY);
    }

    public static ISch_BasicContainer CreateSCHObject(TObjectId objectId)
    {
        return ISch_ServerInterfaceHelper.SchObjectFactory(GlobalVars.SCHServer, objectId, TObjectCreationMode.eCreate_Default);
    }
}
