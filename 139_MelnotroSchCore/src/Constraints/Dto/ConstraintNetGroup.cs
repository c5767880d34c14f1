/*
 * Net group with a name, its members as scope strings, preserved from/to scope pairs, and three
 * rule lists of layer rules, creepage rules and z-axis clearance rules, each naming a target
 * scope.
 */
namespace Melnotro.Sch.Core.Constraints.Dto;

public class ConstraintNetGroup
{
    [System.Xml.Serialization.XmlAttribute("Name")]
    public string Name { get; set; }

    [System.Xml.Serialization.XmlArray("Members")]
    [System.Xml.Serialization.XmlArrayItem("Member")]
    public System.Collections.Generic.List<ConstraintNetGroupMember> Members { get; set; }

    [System.Xml.Serialization.XmlArray("Preserved")]
    [System.Xml.Serialization.XmlArrayItem("ScopePair")]
    public System.Collections.Generic.List<ConstraintNetGroupPreservedScope> PreservedConstraintRules { get; set; }

    [System.Xml.Serialization.XmlArray("Rules")]
    [System.Xml.Serialization.XmlArrayItem("Rule")]
    public System.Collections.Generic.List<ConstraintNetGroupLayerRule> Rules { get; set; }

    /// <summary>
    /// Rules, CreepageRules and ZAxisClearanceRules all use a Rule item element, so the lists are
    /// told apart only by their array element names.
    /// </summary>
    [System.Xml.Serialization.XmlArray("CreepageRules")]
    [System.Xml.Serialization.XmlArrayItem("Rule")]
    public System.Collections.Generic.List<ConstraintNetGroupCreepage> CreepageRules { get; set; }

    [System.Xml.Serialization.XmlArray("ZAxisClearanceRules")]
    [System.Xml.Serialization.XmlArrayItem("Rule")]
    public System.Collections.Generic.List<ConstraintNetGroupZAxisClearance> ZAxisClearanceRules { get; set; }
}
