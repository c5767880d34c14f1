/*
 * Constraint object holding a ConstraintNodes list; XmlInclude registers the ConstraintNet and
 * ConstraintxNet subtypes for polymorphic serialization.
 */
namespace Melnotro.Sch.Core.Constraints.Dto;

[System.Xml.Serialization.XmlInclude(typeof(ConstraintNet))]
[System.Xml.Serialization.XmlInclude(typeof(ConstraintxNet))]
public class ConstraintNodesContainer : ConstraintObject<Constraint>
{
    [System.Xml.Serialization.XmlArray("ConstraintNodes")]
    [System.Xml.Serialization.XmlArrayItem("ConstraintNode")]
    public System.Collections.Generic.List<ConstraintNode> ConstraintNodes { get; set; }
}
