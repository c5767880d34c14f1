/*
 * Renders per-layer shape values that arrive as text holding a shape kind and, after a comma, an
 * optional sub-kind. For the user form it parses each part back into its enum and passes it to the
 * shape or sub-kind converter. A set sub-kind takes priority over the shape kind. In the other
 * form the raw text passes through unchanged.
 */
using TeldeZa.Pcb.Context;
using System;

namespace TeldeZa.Pcb.Converters;

/// <summary>
/// PCB property for layer converter for shapes.
/// </summary>
internal class PcbShapeKindOnLayerConverter : PcbPropertyOnLayerConverter<string>
{
    /// <summary>
    /// Created once per instance and reused for every value this converter formats.
    /// </summary>
    PcbShapeKindConverter padShapeKindConverter = new PcbShapeKindConverter();

    PcbShapeSubKindConverter padShapeSubKindConverter = new PcbShapeSubKindConverter();

    public PcbShapeKindOnLayerConverter(Func<RT_PCB.IPCB_Primitive, Basic.TV7_Layer, string> propOnLayerCallback)
        : base(propOnLayerCallback)
    {

    }

    protected override string ValueToString(string value, IPcbComparisonContext context, bool userRepresentation)
    {
        if (userRepresentation)
        {
            string[] vals = value.Split(',');
            if (vals.Length > 1)
            {
                // Enum.TryParse matches member names and also accepts numeric text. If the second
                // part fails to parse, the method returns "Unknown" at once, even when the shape
                // part would parse.
                var shapeSubKind = Enum.TryParse(vals[1], out RT_PCB.TShapeSubKind subKind);
                if (!shapeSubKind)
                {
                    return "Unknown";
                }
                // With eNoKind the code falls through to the shape kind. So "eRectangular,eNoKind"
                // gives "Rectangular", while "eRounded,eChamferedRectangle" gives "Chamfered
                // Rectangle".
                if (subKind != RT_PCB.TShapeSubKind.eNoKind)
                {
                    return padShapeSubKindConverter.ToString(subKind, context);

                }
            }

            // Text without a comma, such as "eOctagonal", reaches this line directly and is read
            // as the shape kind alone. Parts after the second are ignored.
            var shapeKind = Enum.TryParse(vals[0], out RT_PCB.TShape kind);
            if (!shapeKind)
            {
                return "Unknown";
            }
            return padShapeKindConverter.ToString(kind, context);
        }
        else
        {
            return value;
        }
    }
}
