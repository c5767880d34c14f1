/*
 * Connects EDB data to the comparison object model. It builds points, enumerates the layers of a
 * substack, and maps layer-type GUIDs to layer kinds. It also splits dash-joined lists of booleans
 * or GUIDs into arrays.
 */
using System;
using System.Collections.Generic;
using Melmedex.Ansoft.Edb.Cell;
using RT_Comparison.Interfaces;

namespace Melmedex.PCBObjectModel.Importer.Helpers
{
    internal static class ObjModelHelper
    {
        public static TCMP_Point GetPoint(double x, double y)
        {
            return new TCMP_Point()
            {
                X = x,
                Y = y
            };
        }

        /// <summary>
        /// Enumerates lazily, and reads the layer count only once, when enumeration begins.
        /// </summary>
        public static IEnumerable<ICMP_PhysicalLayer> GetAllLayers(this ICMP_SubStack subStack)
        {
            var count = subStack.GetLayerCount();
            for (var i = 0; i < count; i++)
            {
                yield return subStack.GetLayer(i);
            }
        }

        public static bool IsPlaneLayerTypeGuid(string layerTypeGuid)
        {
            return string.Equals(layerTypeGuid, Consts.PlaneLayerTypeId, StringComparison.OrdinalIgnoreCase);
        }

        public static TCMP_LayerKind GetLayerKindFromGuid(string layerTypeGuid)
        {
            // Upper-casing makes the match case-insensitive against the upper-case constants. A
            // null GUID, or any type not listed, returns Unknown.
            switch (layerTypeGuid?.ToUpperInvariant())
            {
                case Consts.SignalLayerTypeId:
                case Consts.FoilLayerTypeId:
                case Consts.PlaneLayerTypeId:
                    return TCMP_LayerKind.Conductive;

                case Consts.OverlayLayerTypeId:
                    return TCMP_LayerKind.SilkScreen;

                case Consts.PasteMaskTypeId:
                    return TCMP_LayerKind.PasteMask;

                case Consts.SolderMaskLayerTypeId:
                    return TCMP_LayerKind.SolderMask;

                case Consts.DielectricLayerTypeId:
                case Consts.IsolationLayerTypeId:
                    return TCMP_LayerKind.Dielectric;

                case Consts.CoreLayerTypeId:
                    return TCMP_LayerKind.Core;

                case Consts.PrepregLayerTypeId:
                    return TCMP_LayerKind.Prepreg;

                default:
                    return TCMP_LayerKind.Unknown;
            }
        }

        /// <summary>
        /// Splits on '-' and parses each piece, putting defaultValue in place of any piece
        /// bool.TryParse rejects, so "True-x-false" gives [true, defaultValue, false]. Null or
        /// empty input returns null, not an empty array.
        /// </summary>
        public static bool[] SplitBool(string boolValues, bool defaultValue = false)
        {
            if (string.IsNullOrEmpty(boolValues))
                return null;

            var parts = boolValues.Split('-');
            var result = new bool[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                if (!bool.TryParse(parts[i], out bool val))
                    val = defaultValue;

                result[i] = val;
            }

            return result;
        }

        public static string[] SplitGuid(string guid)
        {
            if (string.IsNullOrEmpty(guid))
                return null;

            var r = new List<string>();
            var startIndex = 0;
            do
            {
                // Splits only at "}-{", so the hyphens inside a braced GUID stay intact. For
                // "{A}-{B}", the match at index 2 gives i = 3, which yields "{A}" and sets
                // startIndex to 4. The next search fails, so i becomes the length 7, which yields
                // "{B}"; startIndex then becomes 8 and the loop ends.
                var i = guid.IndexOf("}-{", startIndex) + 1;
                if (i == 0)
                    i = guid.Length;

                var s = guid.Substring(startIndex, i - startIndex);
                r.Add(s);

                startIndex = i + 1;

            } while (startIndex < guid.Length);

            return r.ToArray();
        }
    }
}
