// The exchange schema's (IDX 2.0) classes that the designer writes, reads and names in its data set
// body's element list, written from their callers: only the members they use.
namespace IdxSchema2 {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2", IsNullable=true)]
    public partial class EDMDCurveSet2d : EDMDShapeDescription {
        /// <summary>
        /// Has no Specified flag, so it is always part of the curve set's output.
        /// </summary>
        public EDMDShapeDescriptionType ShapeDescriptionType { get; set; }
        /// <summary>
        /// The two bound objects are written as separate child elements, and a null bound is
        /// omitted. Each one is a length property object, not a bare number, so it is written with
        /// whatever members that type carries.
        /// </summary>
        public EDMDLengthProperty LowerBound { get; set; }
        public EDMDLengthProperty UpperBound { get; set; }
        /// <summary>
        /// Each entry is written as its own DetailedGeometricModelElement element holding only an
        /// id. The point or curve it names is written elsewhere in the data set under that id.
        /// Example: entries c1 and c2 produce two sibling elements whose text is c1 and c2, in
        /// array order. A null array writes no such elements.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DetailedGeometricModelElement", DataType="IDREF")]
        public string[] DetailedGeometricModelElement { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2", IsNullable=true)]
    public abstract partial class EDMDPoint : EDMDDetailedGeometricModelElement {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2", IsNullable=true)]
    public partial class EDMDCartesianPoint : EDMDPoint {
        /// <summary>
        /// Coordinates are length property objects, not raw doubles. A null coordinate is omitted
        /// rather than written as zero.
        /// </summary>
        public EDMDLengthProperty X { get; set; }
        public EDMDLengthProperty Y { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2", IsNullable=true)]
    public partial class EDMDPointOnCurveDistance : EDMDPoint {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2", IsNullable=true)]
    public partial class EDMDPointOnCurveIntersection : EDMDPoint {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2", IsNullable=true)]
    public abstract partial class EDMDCurve : EDMDDetailedGeometricModelElement {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2", IsNullable=true)]
    public partial class EDMDParabola : EDMDCurve {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2", IsNullable=true)]
    public partial class EDMDOffsetCurve : EDMDCurve {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2", IsNullable=true)]
    public abstract partial class EDMDCircle : EDMDCurve {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2", IsNullable=true)]
    public partial class EDMDCircleCenter : EDMDCircle {
        /// <summary>
        /// The centre is referenced by id, not embedded. The point with that id must therefore be
        /// in the data set as its own element for the reference to resolve. Several circles can
        /// share one centre point this way.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF")]
        public string Center { get; set; }
        /// <summary>
        /// Written as a child element holding a length property, and omitted when null.
        /// </summary>
        public EDMDLengthProperty Diameter { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2", IsNullable=true)]
    public partial class EDMDCircle3Point : EDMDCircle {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2", IsNullable=true)]
    public partial class EDMDEllipse : EDMDCurve {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2", IsNullable=true)]
    public partial class EDMDArc : EDMDCurve {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2", IsNullable=true)]
    public partial class EDMDPolyLine : EDMDCurve {
        /// <summary>
        /// A length property object, omitted when null.
        /// </summary>
        public EDMDLengthProperty Thickness { get; set; }
        /// <summary>
        /// Each entry is written as a Point element holding the id of a point object defined
        /// elsewhere in the data set. Array order becomes element order, and that order is the
        /// order in which the points are joined. Example: ids p1, p2, p3 give three Point elements
        /// in that sequence. A null array writes none.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Point", DataType="IDREF")]
        public string[] Point { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2", IsNullable=true)]
    public partial class EDMDCompositeCurve : EDMDCurve {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2", IsNullable=true)]
    public partial class EDMDBSplineCurve : EDMDCurve {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2", IsNullable=true)]
    public partial class EDMDLine : EDMDCurve {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2", IsNullable=true)]
    public partial class EDMDTrimmedCurve : EDMDCurve {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2", IsNullable=true)]
    public partial class EDMDHyperbola : EDMDCurve {
    }

}
