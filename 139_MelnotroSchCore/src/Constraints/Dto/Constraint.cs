/*
 * XML shape of one constraint, stored as attributes of a Constraint element; XmlInclude lets the
 * clearances-matrix constraint subtype stand where a Constraint is declared.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Melnotro.Sch.Core.Constraints.Dto
{
    [XmlRoot("Constraint")]
    [XmlInclude(typeof(ConstraintClearancesMatrixConstraint))]
    public class Constraint : ConstraintBase
    {
        [XmlAttribute("Kind")]
        public int Kind { get; set; }

        /// <summary>
        /// With DefaultValue(""), XmlSerializer omits an empty name, and the scopes behave alike;
        /// Comment has no such attribute and is written even when empty.
        /// </summary>
        [XmlAttribute("Name")]
        [DefaultValue("")]
        public string Name { get; set; } = string.Empty;

        [XmlAttribute("Comment")]
        public string Comment { get; set; } = string.Empty;

        [XmlAttribute("Scope1")]
        [DefaultValue("")]
        public string Scope1Expression { get; set; } = string.Empty;

        [XmlAttribute("Scope2")]
        [DefaultValue("")]
        public string Scope2Expression { get; set; } = string.Empty;

        [XmlAttribute("Description")]
        public string Description { get; set; }

        [XmlAttribute("Attributes")]
        public string Attributes { get; set; }
    }
}
