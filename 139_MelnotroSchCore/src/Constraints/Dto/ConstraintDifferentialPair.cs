/*
 * Differential pair with a name, positive and negative nets held as ConstraintBase references, and
 * a list of observed directive parameter unique ids, on top of its inherited constraint lists.
 */
namespace Melnotro.Sch.Core.Constraints.Dto;

public class ConstraintDifferentialPair : ConstraintObject<Constraint>
{
    [System.Xml.Serialization.XmlAttribute("Name")]
    public string Name { get; set; }

    public ConstraintBase PositiveConstraintNet { get; set; }

    public ConstraintBase NegativeConstraintNet { get; set; }

    [System.Xml.Serialization.XmlArray("ObservedDirectiveParamsUniqueIds")]
    [System.Xml.Serialization.XmlArrayItem("ObservedDirectiveParamUniqueId")]
    public System.Collections.Generic.List<string> ObservedDirectiveParamsUniqueIds { get; set; }
}
