/*
 * Z-axis clearance rule of a net group: target scope and distance as strings.
 */
namespace Melnotro.Sch.Core.Constraints.Dto;

public class ConstraintNetGroupZAxisClearance
{
    [System.Xml.Serialization.XmlAttribute("ToScope")]
    public string ToScope { get; set; }

    [System.Xml.Serialization.XmlAttribute("Distance")]
    public string Distance { get; set; }
}
