// The exchange schema's (IDX 2.0) classes that the designer writes, reads and names in its data set
// body's element list, written from their callers: only the members they use.
namespace IdxSchema2 {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/grouping")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/grouping", IsNullable=true)]
    public abstract partial class EDMDGroup : EDMDCollaborationObject {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/grouping")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/grouping", IsNullable=true)]
    public partial class EDMDGeneralClassification : EDMDGroup {
    }

}
