namespace Melnotro.Designer.Mechatronic.Contracts
{

    /// <summary>
    /// Geometric shape type used in MLS
    /// </summary>
    public enum GeometricShapeType
    {
        /// <summary>
        /// Arc and ArcSimple are two separate kinds of arc; both must be handled wherever arcs are
        /// processed.
        /// </summary>
        Arc,

        BSpline,

        Circle,

        Complex,

        Ellipse,

        EllipticalArc,
         
        Parabola,

        Polyline,

        ArcSimple,
        ARCELLIEPSE,
        ELLIPTICALARC,
        ELLIPTICALARCELLIPSE,
    }
}
