// The exchange schema's (IDX 2.0) classes that the designer writes, reads and names in its data set
// body's element list, written from their callers: only the members they use.
namespace IdxSchema2 {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/external")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/external", IsNullable=true)]
    public abstract partial class EDMD3dMasterPart : EDMDShapeDescription {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/external")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/external", IsNullable=true)]
    public partial class EDMD3DMasterPart_TypeA : EDMD3dMasterPart {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/external")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/external", IsNullable=true)]
    public partial class EDMD3DMasterPart_TypeB : EDMD3dMasterPart {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/external")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/external", IsNullable=true)]
    public partial class EDMDExternalGeometricModel : EDMDShapeDescription {
    }

}
