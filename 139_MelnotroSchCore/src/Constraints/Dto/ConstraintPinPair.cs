/*
 * Named pin pair with an IsSource flag and primitive strings; Primitives has no XmlArrayItem, so
 * items get the default element name.
 */
namespace Melnotro.Sch.Core.Constraints.Dto
{
    public class ConstraintPinPair : ConstraintObject<Constraint>
    {
        [System.Xml.Serialization.XmlAttribute("Name")]
        public string Name { get; set; }

        [System.Xml.Serialization.XmlAttribute("IsSource")]
        public bool IsSource { get; set; }

        [System.Xml.Serialization.XmlArray("Primitives")]
        public System.Collections.Generic.List<string> Primitives { get; set; }
    }
}
