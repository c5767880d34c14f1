/*
 * Group of plain constraints tagged with an int Kind, used for the OtherConstraints list of
 * ConstraintsData.
 */
namespace Melnotro.Sch.Core.Constraints.Dto;

public class ConstraintsGroup
{
    [System.Xml.Serialization.XmlArray("Constraints")]
    [System.Xml.Serialization.XmlArrayItem("Constraint")]
    public System.Collections.Generic.List<Constraint> Constraints { get; set; }

    [System.Xml.Serialization.XmlAttribute("Kind")]
    public int Kind { get; set; }
}
