// The exchange schema's (IDX 2.0) classes that the designer writes, reads and names in its data set
// body's element list, written from their callers: only the members they use.
namespace IdxSchema2 {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/administration")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/administration", IsNullable=true)]
    public partial class EDMDPerson : EDMDCollaborationObject {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/administration")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/administration", IsNullable=true)]
    public partial class EDMDOrganisation : EDMDCollaborationObject {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/administration")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/administration", IsNullable=true)]
    public abstract partial class EDMDRole : EDMDCollaborationObject {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/administration")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/administration", IsNullable=true)]
    public abstract partial class EDMDRoleOnObject : EDMDRole {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/administration")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/administration", IsNullable=true)]
    public partial class EDMDRoleOnConstraint : EDMDRoleOnObject {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/administration")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/administration", IsNullable=true)]
    public partial class EDMDRoleOnItemInstance : EDMDRoleOnObject {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/administration")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/administration", IsNullable=true)]
    public partial class EDMDRoleOnItem : EDMDRoleOnObject {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/administration")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/administration", IsNullable=true)]
    public partial class EDMDRoleInOrganisation : EDMDRole {
    }

}
