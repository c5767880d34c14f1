/*
 * Named node container that also lists nets and pin pairs, each as ConstraintBase items under
 * CNets and CPinPairs, alongside the inherited ConstraintNodes and constraint lists.
 */
namespace Melnotro.Sch.Core.Constraints.Dto
{
    public class ConstraintxNet : ConstraintNodesContainer
    {
        [System.Xml.Serialization.XmlAttribute("Name")]
        public string Name { get; set; }

        [System.Xml.Serialization.XmlArray("CNets")]
        [System.Xml.Serialization.XmlArrayItem("CNet")]
        public System.Collections.Generic.List<ConstraintBase> ConstraintNets { get; set; }

        [System.Xml.Serialization.XmlArray("CPinPairs")]
        [System.Xml.Serialization.XmlArrayItem("CPinPair")]
        public System.Collections.Generic.List<ConstraintBase> ConstraintPinPairs { get; set; }
    }
}
