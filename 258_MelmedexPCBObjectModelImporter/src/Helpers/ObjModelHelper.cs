using System;
using System.Collections.Generic;
using Melmedex.Ansoft.Edb.Cell;

namespace Melmedex.PCBObjectModel.Importer.Helpers
{
    internal static class ObjModelHelper
    {
        public static EDP.ICMP_Point GetPoint(double x, double y)
        {
            return new EDP.CMP_Point()
            {
                X = x,
                Y = y
            };
        }

        /// <summary>
        /// Lazily yields layers by index from 0 to the count taken once at the start.
        /// </summary>
        public static IEnumerable<EDP.ICMP_PhysicalLayer> GetAllLayers(this EDP.ICMP_SubStack subStack)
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

        public static EDP.TCMP_LayerKind GetLayerKindFromGuid(string layerTypeGuid)
        {
            // Input is upper-cased to match the upper-case constants; null and unlisted
            // identifiers give Unknown.
            switch (layerTypeGuid?.ToUpperInvariant())
            {
                case Consts.SignalLayerTypeId:
                case Consts.FoilLayerTypeId:
                case Consts.PlaneLayerTypeId:
                    return EDP.TCMP_LayerKind.eTCMP_LayerKindRouting;

                case Consts.OverlayLayerTypeId:
                    return EDP.TCMP_LayerKind.eTCMP_LayerKindOverlay;

                case Consts.PasteMaskTypeId:
                    return EDP.TCMP_LayerKind.eTCMP_LayerKindPasteMask;

                case Consts.SolderMaskLayerTypeId:
                    return EDP.TCMP_LayerKind.eTCMP_LayerKindSolderMask;

                case Consts.DielectricLayerTypeId:
                case Consts.IsolationLayerTypeId:
                    return EDP.TCMP_LayerKind.eTCMP_LayerKindDielectric;

                case Consts.CoreLayerTypeId:
                    return EDP.TCMP_LayerKind.eTCMP_LayerKindCore;

                case Consts.PrepregLayerTypeId:
                    return EDP.TCMP_LayerKind.eTCMP_LayerKindPrepreg;

                default:
                    return EDP.TCMP_LayerKind.eTCMP_LayerKindUnknown;
            }
        }

        /// <summary>
        /// Parts are split on '-'; for example, "True-x-false" gives [true, defaultValue, false].
        /// Null or empty input returns null, not an empty array.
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
                // Splits only at "}-{", so hyphens inside each braced identifier are kept. The +1
                // makes i point just past the closing brace.
                var i = guid.IndexOf("}-{", startIndex) + 1;
                // No further separator means the rest of the string is the last item.
                if (i == 0)
                    i = guid.Length;

                var s = guid.Substring(startIndex, i - startIndex);
                r.Add(s);

                // Skips the hyphen so the next item starts at its opening brace.
                startIndex = i + 1;

            } while (startIndex < guid.Length);

            return r.ToArray();
        }
    }
}
