/*
 * Clearance matrix to-scope holding a default constraint, a CCMConstraints list of further
 * constraints, and the id of a constraint set, written as the SetId attribute.
 */
using Melnotro.Sch.Core.Constraints.Dto;

namespace Melnotro.Sch.Core.Constraints.Dto
{
    public class ConstraintClearancesMatrixToScope : ConstraintClearancesMatrixScope
    {
        public ConstraintClearancesMatrixConstraint DefaultConstraintClearancesMatrixConstraint { get; set; }

        [System.Xml.Serialization.XmlArray("CCMConstraints")]
        [System.Xml.Serialization.XmlArrayItem("CCMConstraint")]
        public System.Collections.Generic.List<ConstraintClearancesMatrixConstraint> ConstraintClearancesMatrixConstraints { get; set; }

        [System.Xml.Serialization.XmlAttribute("SetId")]
        public string ConstraintSetId { get; set; }
    }
}
