/*
 * Extension helpers that format and parse Guids in the board's braced upper-case form, turn
 * lengths into integer board coordinates and snap them to a grid, swap two values, and mirror a
 * start and stop layer across a conductive layer list.
 */
using Melnotro.Data.Dimensional;
using System;

namespace Melnotro.LayerStackManager.Module.PcbIntegration
{
    internal static class Helper
    {
        public static string ToPCBString(this Guid id)
        {
            return id.ToString("B").ToUpperInvariant();
        }

        public static Guid ToGuid(this string s)
        {
            if (!Guid.TryParse(s, out Guid result))
            {
                // A string that fails to parse throws instead of yielding Guid.Empty.
                throw new Exception("Invalid GUID string: " + s);
            }

            return result;
        }

        public static int ToPCBCoords(this LengthValue lengthValue)
        {
            return (EDP.Utils.MilsToCoord(lengthValue.ConvertTo(LengthUnit.Mils).Value));
        }

        public static int RoundPCBCoords(this int coordValue, int tolerance = 10)
        {
            // Integer division truncates toward zero: with tolerance 10, 1237 gives 1230 and -1237
            // gives -1230.
            return (coordValue / tolerance) * tolerance;
        }

        public static void Swap<T>(ref T x, ref T y)
        {
            T temp = y;
            y = x;
            x = temp;
        }

        public static bool MirrorLayers<TLayer>(System.Collections.Generic.IList<TLayer> conductiveLayers, ref TLayer startLayer, ref TLayer stopLayer)
        {
            // With fewer than four layers the referenced layers are left as they were.
            if (conductiveLayers.Count < 4)
            {
                return false;
            }

            var startLayerIndex = conductiveLayers.IndexOf(startLayer);
            var stopLayerIndex = conductiveLayers.IndexOf(stopLayer);

            // Index i maps to Count - 1 - i, so in a six-layer list indices 1 and 2 become 4 and
            // 3.
            startLayerIndex = conductiveLayers.Count - 1 - startLayerIndex;
            stopLayerIndex = conductiveLayers.Count - 1 - stopLayerIndex;

            startLayer = conductiveLayers[startLayerIndex];
            stopLayer = conductiveLayers[stopLayerIndex];

            return true;
        }
    }
}
