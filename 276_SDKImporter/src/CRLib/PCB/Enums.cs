/*
 * Enumerations for arc direction, coordinate unit, conductive layer kind and the layout options of
 * dimensions, each reserving 0 for UNKNOWN. Members of the first three carry Name attributes, and
 * ConductiveLayerType also carries Caption attributes; the lookups in EnumUtils read these
 * attributes.
 */
using SDKImporter.Common;


namespace CRLib.PCB
{
    enum ArcDirection
    {
        [Name("UNKNOWN")]
        UNKNOWN = 0,

        [Name("CCW")]
        CCW = 1,

        [Name("CW")]
        CW = 2
    }

    enum CRUnit
    {
        [Name("UNKNOWN")]
        UNKNOWN = 0,

        [Name("DBUNIT")]
        DBUNIT = 1,

        [Name("MIL")]
        MIL = 2
    }

    enum ConductiveLayerType
    {
        [Name("UNKNOWN"), Caption("UNKNOWN")]
        UNKNOWN = 0,

        [Name("NOWIRE"), Caption("NOWIRE")]
        NOWIRE = 1,

        [Name("POSI"), Caption("POSI")]
        POSI = 2,
    }

    /// <summary>
    /// The dimension enums carry no attributes, so Name() and Caption() give the member identifier
    /// itself.
    /// </summary>
    enum DimArrowDir
    {
        UNKNOWN = 0,
        INSIDE = 1,
        OUTSIDE = 2,
    }

    enum DimArrowShape
    {
        UNKNOWN = 0,
        NONE = 1,
        ARROW = 2,
        JIS_ARROW = 3
    }

    enum DimMeasureType
    {
        UNKNOWN = 0,
        VECTOR = 1,
        DEGREE_60 = 2,
        HORIZONTAL = 3,
        VERTICAL = 4
    }

    enum DimTextDir
    {
        UNKNOWN = 0,
        HORIZONTAL = 1,
        PARALLEL = 2,
        VERTICAL = 3
    }

    enum DimToleAlign
    {
        UNKNOWN = 0,
        LINE = 1,
        COLUMN = 2
    }
}
