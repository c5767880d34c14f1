// The exchange schema's (IDX 2.0) classes that the designer writes, reads and names in its data set
// body's element list, written from their callers: only the members they use.
namespace IdxSchema2 {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm", IsNullable=true)]
    public partial class EDMDStratum : EDMDItemShape {
        /// <summary>
        /// Each entry becomes a ShapeElement element holding the id of a shape element object
        /// written elsewhere in the data set. Array order is kept.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ShapeElement", DataType="IDREF")]
        public string[] ShapeElement { get; set; }
        /// <summary>
        /// Has no Specified flag, so it is always written.
        /// </summary>
        public EDMDStratumType StratumType { get; set; }
        /// <summary>
        /// Written only when StratumSurfaceDesignationSpecified is true. Setting the value alone
        /// leaves it out.
        /// </summary>
        public EDMDStratumSurfaceDesignation StratumSurfaceDesignation { get; set; }
        /// <summary>
        /// The flag is not serialized. On read, XmlSerializer sets it true when the element is
        /// present.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StratumSurfaceDesignationSpecified { get; set; }
        /// <summary>
        /// Holds the id of another object in the data set, not the technology data itself.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF")]
        public string StratumTechnology { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm", IsNullable=true)]
    public partial class EDMDAssemblyComponent : EDMDItemShape {
        /// <summary>
        /// Same unwrapped list of shape element ids as the stratum.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ShapeElement", DataType="IDREF")]
        public string[] ShapeElement { get; set; }
        /// <summary>
        /// Written only when AssemblyComponentTypeSpecified is true. On read, that flag is set when
        /// the element is present.
        /// </summary>
        public EDMDAssemblyComponentType AssemblyComponentType { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AssemblyComponentTypeSpecified { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm", IsNullable=true)]
    public partial class EDMDFunctionalItemShape : EDMDItemShape {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm", IsNullable=true)]
    public partial class EDMDNonFeatureItemShape : EDMDItemShape {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm", IsNullable=true)]
    public partial class EDMDInterStratumFeature : EDMDItemShape {
        /// <summary>
        /// Same unwrapped list of shape element ids as the stratum.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ShapeElement", DataType="IDREF")]
        public string[] ShapeElement { get; set; }
        /// <summary>
        /// Has no Specified flag, so it is always written.
        /// </summary>
        public EDMDInterStratumFeatureType InterStratumFeatureType { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm", IsNullable=true)]
    public abstract partial class EDMDKeepConstraint : EDMDItemShape {
        /// <summary>
        /// Declared on the abstract base, so keep-in and keep-out objects write their shape element
        /// ids the same way.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ShapeElement", DataType="IDREF")]
        public string[] ShapeElement { get; set; }
        /// <summary>
        /// Each entry is written as its own Purpose element with no wrapper. A null array writes
        /// none.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Purpose")]
        public EDMDKeepConstraintPurpose[] Purpose { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm", IsNullable=true)]
    public partial class EDMDKeepIn : EDMDKeepConstraint {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm", IsNullable=true)]
    public partial class EDMDKeepOut : EDMDKeepConstraint {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm", IsNullable=true)]
    public partial class EDMDItemConstraint : EDMDCollaborationObject {
    }

}
