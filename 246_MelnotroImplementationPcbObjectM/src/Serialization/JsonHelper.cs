/*
 * Creates an empty model object whose concrete type comes from the JSON object's kind. The
 * "ObjectKind" property is checked first, and only when it is missing or empty is "GeometryKind"
 * used. An unsupported kind, or a JSON object with neither property, throws JsonException. The
 * returned instance carries no data from the JSON. PCBObjectsSerializer.Deserialize fills it
 * afterwards with PopulateObject, so this helper only decides which type to build.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RT_Comparison.Interfaces;
using System.Collections.Generic;

namespace Melnotro.Implementation.PcbObjectModel.Serialization
{
    static class JsonHelper
    {
        public static ICMP_PCBObject CreateObjectFromJsonObject(JObject obj)
        {
            var type = (string)obj["ObjectKind"];
            if (!string.IsNullOrEmpty(type))
            {
                switch (type)
                {
                    case "Track":
                        return Factory.CreateTrack();
                    case "Arc":
                        return Factory.CreateArc();
                    case "Fill":
                        return Factory.CreateFill();
                    case "Region":
                        return Factory.CreateRegion();
                    case "PolygonPour":
                        return Factory.CreatePolygonPour();
                    case "Via":
                        return Factory.CreateVia();
                    case "Pad":
                        return Factory.CreatePad();
                    case "Text":
                        return Factory.CreateText();
                    case "Component":
                        return Factory.CreateComponent();
                    default:
                        throw new JsonException("Unsupported object kind \"" + type + "\"");
                }
            }

            // "Arc" appears in both switches. Under ObjectKind it gives an arc object, and under
            // GeometryKind it gives an arc geometry.
            var geomType = (string)obj["GeometryKind"];
            if (!string.IsNullOrEmpty(geomType))
            {
                switch (geomType)
                {
                    case "Stack":
                        return Factory.CreateStackGeometry();
                    case "Polygon":
                        return Factory.CreatePolygonGeometry();
                    case "CurvedPolygon":
                        return Factory.CreateCurvedPolygonGeometry();
                    case "Contour":
                        return Factory.CreateContourGeometry();
                    case "CurvedContour":
                        return Factory.CreateCurvedContourGeometry();
                    case "RoundedRect":
                        return Factory.CreateRoundedRectGeometry();
                    case "Rect":
                        return Factory.CreateRectGeometry();
                    case "Arc":
                        return Factory.CreateArcGeometry();
                    case "Segment":
                        return Factory.CreateSegmentGeometry();
                    default:
                        throw new JsonException("Unsupported geometry kind \"" + geomType + "\"");
                }
            }
            throw new JsonException("Unknown object");
        }

        /// <summary>
        /// The string must be a JSON object. JObject.Parse throws for malformed text or for a
        /// top-level array or value.
        /// </summary>
        public static ICMP_PCBObject CreateObjectFromJsonStr(string jsonStr)
        {
            return CreateObjectFromJsonObject(JObject.Parse(jsonStr));
        }
    }
}
