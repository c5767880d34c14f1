/*
 * Base XML shape carrying only an Id attribute; XmlInclude registers the derived types
 * XmlSerializer may meet where a ConstraintBase is declared.
 */
using System.Xml.Serialization;

namespace Melnotro.Sch.Core.Constraints.Dto
{
    [XmlInclude(typeof(Constraint))]
    [XmlInclude(typeof(ConstraintNode))]
    [XmlInclude(typeof(Core.Constraints.ConstraintObject))]
    [XmlInclude(typeof(ConstraintClearancesMatrixScope))]
    public class ConstraintBase
    {
        [XmlAttribute("Id")]
        public string Id { get; set; }

        public ConstraintBase()
        {
        }
    }
}
