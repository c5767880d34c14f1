/*
 * Generic base holding two lists of T constraints, Constraints and ConstraintsEx, plus constraint
 * set Guids; XmlInclude registers four subtypes for polymorphic serialization.
 */
namespace Melnotro.Sch.Core.Constraints.Dto;

[System.Xml.Serialization.XmlInclude(typeof(ConstraintNodesContainer))]
[System.Xml.Serialization.XmlInclude(typeof(ConstraintClass))]
[System.Xml.Serialization.XmlInclude(typeof(ConstraintDifferentialPair))]
[System.Xml.Serialization.XmlInclude(typeof(ConstraintPinPair))]
public class ConstraintObject<T> : ConstraintBase
    where T : Constraint
{
    [System.Xml.Serialization.XmlArray("Constraints")]
    [System.Xml.Serialization.XmlArrayItem("Constraint")]
    public System.Collections.Generic.List<T> Constraints { get; set; }

    [System.Xml.Serialization.XmlArray("ConstraintsEx")]
    [System.Xml.Serialization.XmlArrayItem("Constraint")]
    public System.Collections.Generic.List<T> ConstraintsEx { get; set; }

    /// <summary>
    /// No XmlArrayItem is set, so each Guid is written under the serializer's default element name.
    /// </summary>
    [System.Xml.Serialization.XmlArray("ConstraintSets")]
    public System.Collections.Generic.List<System.Guid> ConstraintSets { get; set; }
}
