/*
 * Builds one text line per 3D body, describing its model geometry (checksum, cylinder, extruded
 * outline or sphere) and then its placement, rotation and standoff, and hashes the result to a
 * Base64 string. The lines are sorted and joined, so body order does not change the result. An
 * empty body list hashes the model file name instead.
 */
using System.Globalization;
using System.Linq;
using Melnotro.Designer.Mechatronic;
using RT_PCB;

namespace Melnotro.Sch.DataModel.Utils;

internal static class PcbComponentUtils
{
    public static string CalculateComponentBodiesHash(
        List<IPCB_ComponentBody> bodies,
        string modelFileName)
    {
        // Rounding can turn 359.6 into 360, and this maps it to 0, so arc angles of 0 and 360 give
        // the same text.
        static double ReturnZeroIf360Angle(double angle) => angle == 360 ? 0 : angle;

        // Folds any angle into [0, 360): -90 becomes 270 and 720 becomes 0.
        static double AngleNormalize(double angle)
        {
            while (angle < 0)
            {
                angle += 360;
            }

            while (angle >= 360)
            {
                angle -= 360;
            }

            return angle;
        }

        // With this false, each body's origin, projection, rotations and standoff are read and
        // hashed; with it true they stay zero.
        var hashPositionInvariant = false;
        // Enables the fallback that hashes modelFileName when there are no bodies.
        var hashModelFilenameSourceWhenEmpty = true;
        var hashComponents = new List<string>();
        // This is declared outside the loop and cleared for each body, so a model type that matches
        // no branch contributes only its own placement text.
        var resultStr = string.Empty;

        foreach (var body in bodies)
        {
            resultStr = string.Empty;
            // Null bodies and bodies without a model add nothing, so a list holding only such
            // bodies hashes the empty join, not the file name.
            if (body == null)
            {
                continue;
            }

            var model = body.GetModel();
            if (model == null)
            {
                continue;
            }

            if (model.GetState_ModelType() == T3DModelType.eGenericChecksum)
            {
                resultStr = model.GetChecksum().ToString(CultureInfo.InvariantCulture);
            }
            else if (model.GetState_ModelType() == T3DModelType.e3DModelType_Cylinder
                     && model is IPCB_ModelProperties_Cylinder cylinder)
            {
                resultStr = $"Cylinder R={cylinder.GetState_Radius()} H={cylinder.GetState_Height()}";
            }
            else if (model.GetState_ModelType() == T3DModelType.eExtrudedFromFile
                     && model is IPCB_ModelProperties_Extruded extruded)
            {
                resultStr = $"Extruded MinZ={extruded.GetState_MinZ()} MaxZ={extruded.GetState_MaxZ()}";
                // Outline segments are added only when the body also exposes a region shape, in
                // their stored order, so a reordered outline changes the hash.
                if (body is IPCB_RegionShape shape)
                {
                    for (var i = 0; i < shape.GetState_ShapeSegmentCount(); i++)
                    {
                        var segment = shape.GetState_ShapeSegment(i);
                        resultStr += $" PolySegment ";
                        resultStr += segment.Kind == TPolySegmentType.ePolySegmentLine ? "Line" : "Arc";
                        resultStr += $" : V {segment.vx}, {segment.vy}; ";
                        if (segment.Kind == TPolySegmentType.ePolySegmentArc)
                        {
                            // Arc angles are rounded to whole degrees before the 360-to-0 mapping;
                            // Math.Round uses banker's rounding, so 0.5 becomes 0.
                            resultStr += $"Center {segment.cx} {segment.cy}; Radius {segment.Radius}; Angle1 {ReturnZeroIf360Angle(Math.Round(segment.Angle1, 0))}; Angle2 {ReturnZeroIf360Angle(Math.Round(segment.Angle2, 0))}";
                        }
                    }
                }
            }
            else if (model is IPCB_ModelProperties_Sphere sphere)
            {
                resultStr = $"Sphere R={sphere.GetState_Radius()}";
            }

            double modelRotX = 0;
            double modelRotY = 0;
            double modelRotZ = 0;
            var standoffHeight = 0;
            var boardSize = 0;
            var modelLocationX = 0;
            var modelLocationY = 0;

            if (!hashPositionInvariant)
            {
                var location = model.GetOrigin();
                modelLocationX = location.x;
                modelLocationY = location.y;

                boardSize = (int)body.GetBodyProjection();

                model.GetState(out modelRotX, out modelRotY, out modelRotZ, out standoffHeight);
            }

            // Rotations are rounded to three decimals before normalizing, so 359.9996 rounds to
            // 360 and then becomes 0, matching a rotation of 0.
            resultStr +=
                $" Location X={modelLocationX.ToString(CultureInfo.InvariantCulture)} Y={modelLocationY.ToString(CultureInfo.InvariantCulture)} BoardSize={boardSize.ToString(CultureInfo.InvariantCulture)} Rotation X={AngleNormalize(Math.Round(modelRotX, 3)).ToString(CultureInfo.InvariantCulture)} Y={AngleNormalize(Math.Round(modelRotY, 3)).ToString(CultureInfo.InvariantCulture)} Z={AngleNormalize(Math.Round(modelRotZ, 3)).ToString(CultureInfo.InvariantCulture)} Standoffheight={standoffHeight.ToString(CultureInfo.InvariantCulture)}";
            hashComponents.Add(resultStr);
        }
        // Sorting makes the result independent of the order of bodies in the list.
        hashComponents.Sort();
        var componentHashString = string.Join(" ", hashComponents);
        // Match ECO comparator - IBIS file not appended if bodies exist.
        if (!bodies.Any() & hashModelFilenameSourceWhenEmpty)
        {
            // With no bodies the joined string is empty, and the model file name replaces it.
            componentHashString = modelFileName;
        }
        return CalculateStringHash(componentHashString);
    }

    /// <summary>
    /// ASCII encoding turns any non-ASCII character into '?', so strings that differ only in such
    /// characters hash alike; the MelnotroMD5 digest is returned as Base64.
    /// </summary>
    private static string CalculateStringHash(string str)
    {
        using var md5 = new MelnotroMD5();
        byte[] data = System.Text.Encoding.ASCII.GetBytes(str);
        return Convert.ToBase64String(md5.ComputeHash(data, 0, data.Length));
    }
}
