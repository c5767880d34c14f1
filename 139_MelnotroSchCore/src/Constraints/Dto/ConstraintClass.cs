/*
 * XML shape of a constraint class, adding a name and a predefined flag to
 * ConstraintObject<Constraint>; XmlInclude registers the four class kinds allowed in its place.
 */
using System.Xml.Serialization;
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Core.Constraints.Dto
{
    [XmlInclude(typeof(ConstraintNetClass))]
    [XmlInclude(typeof(ConstraintDifferentialPairClass))]
    [XmlInclude(typeof(ConstraintxSignalClass))]
    [XmlInclude(typeof(ConstraintxNetClass))]
    public class ConstraintClass : ConstraintObject<Constraint>
    {
        [XmlAttribute("Name")]
        public string Name { get; set; }

        [XmlAttribute("IsPredefined")]
        public bool IsPredefined { get; set; }
    }
}
