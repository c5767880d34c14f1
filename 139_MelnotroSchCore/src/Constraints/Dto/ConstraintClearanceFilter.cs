/*
 * XML shape of a clearance filter: a name and an expression as attributes, under a
 * CClearanceFilter element when it is the root.
 */
using System.Xml.Serialization;

namespace Melnotro.Sch.Core.Constraints.Dto
{
    [XmlRoot("CClearanceFilter")]
    [XmlInclude(typeof(ConstraintClearancesMatrixConstraint))]
    public class ConstraintClearanceFilter
    {
        [XmlAttribute("Name")]
        public string Name { get; set; }

        [XmlAttribute("Expression")]
        public string Expression { get; set; }
    }
}
