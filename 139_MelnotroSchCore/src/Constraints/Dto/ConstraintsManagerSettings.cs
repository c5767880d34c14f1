/*
 * Settings block holding only the unit system, as a string attribute.
 */
namespace Melnotro.Sch.Core.Constraints.Dto;

[System.Xml.Serialization.XmlRoot("Settings")]
public class ConstraintsManagerSettings
{
    [System.Xml.Serialization.XmlAttribute("UnitSystem")]
    public string UnitSystem { get; set; }
}
