/*
 * Constraint class listing its pin pairs as ConstraintBase items under CPinPairs.
 */
namespace Melnotro.Sch.Core.Constraints.Dto;

public class ConstraintxSignalClass : ConstraintClass
{
    [System.Xml.Serialization.XmlArray("CPinPairs")]
    [System.Xml.Serialization.XmlArrayItem("CPinPair")]
    public System.Collections.Generic.List<ConstraintBase> ConstraintPinPairs { get; set; }
}
