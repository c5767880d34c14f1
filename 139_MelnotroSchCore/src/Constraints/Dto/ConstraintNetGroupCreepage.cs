/*
 * Creepage rule of a net group: target scope and distance, both kept as strings.
 */
namespace Melnotro.Sch.Core.Constraints.Dto;

public class ConstraintNetGroupCreepage
{
    [System.Xml.Serialization.XmlAttribute("ToScope")]
    public string ToScope { get; set; }

    [System.Xml.Serialization.XmlAttribute("Distance")]
    public string Distance { get; set; }
}
