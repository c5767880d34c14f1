/*
 * Constraint class listing its members as ConstraintBase items under CXNets with CXNet elements.
 */
namespace Melnotro.Sch.Core.Constraints.Dto;

public class ConstraintxNetClass : ConstraintClass
{
    [System.Xml.Serialization.XmlArray("CXNets")]
    [System.Xml.Serialization.XmlArrayItem("CXNet")]
    public System.Collections.Generic.List<ConstraintBase> ConstraintxNets { get; set; }
}
