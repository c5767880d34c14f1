/*
 * Pair of from and to scope strings, listed under a net group's Preserved array.
 */
namespace Melnotro.Sch.Core.Constraints.Dto;

public class ConstraintNetGroupPreservedScope
{
    [System.Xml.Serialization.XmlAttribute("FromScope")]
    public string FromScope { get; set; }

    [System.Xml.Serialization.XmlAttribute("ToScope")]
    public string ToScope { get; set; }
}
