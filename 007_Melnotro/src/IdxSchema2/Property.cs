// The exchange schema's (IDX 2.0) classes that the designer writes, reads and names in its data set
// body's element list, written from their callers: only the members they use.
namespace IdxSchema2 {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property", IsNullable=true)]
    public partial class EDMDProperty : EDMDObject {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property", IsNullable=true)]
    public abstract partial class EDMDConstrainedProperty : EDMDProperty {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property", IsNullable=true)]
    public partial class EDMDLengthProperty : EDMDConstrainedProperty {
        /// <summary>
        /// Holds the length as a plain double. The reader's shown code takes its lengths from user
        /// property text, not from this member.
        /// </summary>
        public double Value { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property", IsNullable=true)]
    public partial class EDMDLogicProperty : EDMDProperty {
        /// <summary>
        /// Plain boolean value. The reader's shown code takes its flags from user property text
        /// through Bool, not from this member.
        /// </summary>
        public bool Value { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property", IsNullable=true)]
    public partial class EDMDColorProperty : EDMDProperty {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property", IsNullable=true)]
    public partial class EDMDClearanceStateProperty : EDMDProperty {
    }

    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDUserSimpleProperty))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property", IsNullable=true)]
    public abstract partial class EDMDUserProperty : EDMDProperty {
        /// <summary>
        /// The reader names each simple user property by Key[0].ObjectName and ignores any further
        /// keys. A property whose Key is null or empty is dropped, so a property meant to be read
        /// needs at least one key entry.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Key")]
        public EDMDName[] Key { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property", IsNullable=true)]
    public partial class EDMDUserSimpleProperty : EDMDUserProperty {
        /// <summary>
        /// Raw text of the property. The reader keeps it as a string and parses it only when asked:
        /// as an invariant-culture number, as a bool, as a "|"- and ";"-separated list, or as JSON.
        /// Text that fails to parse reads as 0, false or null, not as an error.
        /// </summary>
        public string Value { get; set; }
    }

}
