// The exchange schema's (IDX 2.0) classes that the designer writes, reads and names in its data set
// body's element list, written from their callers: only the members they use.
namespace IdxSchema2 {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/foundation")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/foundation", IsNullable=true)]
    public abstract partial class EDMDObject {
        /// <summary>
        /// Written as an XML attribute of type xs:ID. Every IDREF-typed member in these classes
        /// holds one of these values to point at another object. IDs therefore need to be unique
        /// within one data set for each reference to resolve to a single object.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
        public string id { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/foundation")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/foundation", IsNullable=true)]
    public abstract partial class EDMDExtensibleObject : EDMDObject {
        /// <summary>
        /// Written as child elements. A null string is left out of the output entirely.
        /// </summary>
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// XmlElement on an array writes one UserProperty element per entry, with no wrapping
        /// element. A null array writes none, and on read the repeated elements are collected back
        /// into the array.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("UserProperty")]
        public EDMDUserProperty[] UserProperty { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/foundation")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/foundation", IsNullable=false)]
    public partial class EDMDDataSet {
        /// <summary>
        /// The document root. Its Header and Body are single child elements, and a null one is
        /// omitted.
        /// </summary>
        public EDMDHeader Header { get; set; }
        public EDMDDataSetBody Body { get; set; }
        /// <summary>
        /// Written in the same unwrapped, repeated form as UserProperty. Array order becomes
        /// element order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ProcessInstruction")]
        public EDMDProcessInstruction[] ProcessInstruction { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/foundation")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/foundation", IsNullable=true)]
    public partial class EDMDHeader : EDMDExtensibleObject {
        /// <summary>
        /// A plain string element, omitted when null.
        /// </summary>
        public string CreatorSystem { get; set; }
        /// <summary>
        /// Holds the id of another object in the data set, not a length value itself.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF")]
        public string GlobalUnitLength { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/foundation")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/foundation", IsNullable=true)]
    public partial class EDMDName {
        /// <summary>
        /// Two independent string elements. Either one may be null and is then omitted.
        /// </summary>
        public string SystemScope { get; set; }
        public string ObjectName { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/foundation")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/foundation", IsNullable=true)]
    public abstract partial class EDMDDesignator {
        public string SystemScope { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/foundation")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/foundation", IsNullable=true)]
    public partial class EDMDTransformation {
        /// <summary>
        /// Unlike the third-axis terms below, it has no Specified flag.
        /// </summary>
        public EDMDTransformationType TransformationType { get; set; }
        /// <summary>
        /// The four in-plane terms are plain doubles, so they are always written and are 0 when
        /// unset. Example: a 2D identity placement sets xx=1, xy=0, yx=0, yy=1.
        /// </summary>
        public double xx { get; set; }
        public double xy { get; set; }
        /// <summary>
        /// XmlSerializer writes this element only when xzSpecified is true. A null value with the
        /// flag set is written as a nil element, because IsNullable is true.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> xz { get; set; }
        /// <summary>
        /// The flag itself is never serialized. On read, XmlSerializer sets it true when the
        /// element is present.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool xzSpecified { get; set; }
        public double yx { get; set; }
        public double yy { get; set; }
        /// <summary>
        /// yz, zx, zy and zz follow the same value-plus-flag pattern as xz. A 2D placement leaves
        /// all five flags false, so only the in-plane terms and the translations appear.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> yz { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool yzSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> zx { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool zxSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> zy { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool zySpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> zz { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool zzSpecified { get; set; }
        /// <summary>
        /// Translations are objects, and a null one is omitted. A 2D placement can leave tz null.
        /// </summary>
        public EDMDLengthProperty tx { get; set; }
        public EDMDLengthProperty ty { get; set; }
        public EDMDLengthProperty tz { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/foundation")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/foundation", IsNullable=true)]
    public abstract partial class EDMDShapeDescription : EDMDCollaborationObject {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/foundation")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/foundation", IsNullable=true)]
    public partial class EDMDShapeElement : EDMDCollaborationObject {
        /// <summary>
        /// Written only when ShapeElementTypeSpecified is true, so setting the type alone does not
        /// put it in the output.
        /// </summary>
        public EDMDShapeElementType ShapeElementType { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShapeElementTypeSpecified { get; set; }
        /// <summary>
        /// Holds the id of the object that defines this element's shape.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF")]
        public string DefiningShape { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/foundation")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/foundation", IsNullable=true)]
    public abstract partial class EDMDItemShape : EDMDCollaborationObject {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/foundation")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/foundation", IsNullable=true)]
    public abstract partial class EDMDDetailedGeometricModelElement : EDMDCollaborationObject {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/foundation")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/foundation", IsNullable=true)]
    public partial class EDMDSystem : EDMDCollaborationObject {
        /// <summary>
        /// A plain string element, omitted when null.
        /// </summary>
        public string GlobalName { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/foundation")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/foundation", IsNullable=true)]
    public partial class EDMDExternalSource : EDMDCollaborationObject {
    }

}
