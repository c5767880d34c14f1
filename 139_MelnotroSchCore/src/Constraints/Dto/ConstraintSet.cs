/*
 * Named constraint set of T constraints, with a raw int set type and the origin board id as a
 * string, all as attributes.
 */
namespace Melnotro.Sch.Core.Constraints.Dto;

public class ConstraintSet<T> : ConstraintObject<T> where T : Constraint
{
    [System.Xml.Serialization.XmlAttribute("Name")]
    public string Name { get; set; }

    [System.Xml.Serialization.XmlAttribute("ConstraintSetType")]
    public int ConstraintSetType { get; set; }

    [System.Xml.Serialization.XmlAttribute("OriginBoardId")]
    public string OriginBoardId { get; set; }
}
