/*
 * Constraint class that lists its differential pairs and the unique ids of observed directive
 * parameters.
 */
namespace Melnotro.Sch.Core.Constraints.Dto;

public class ConstraintDifferentialPairClass : ConstraintClass
{
    /// <summary>
    /// Elements are typed as ConstraintBase, so XmlSerializer writes derived instances with an
    /// xsi:type marker.
    /// </summary>
    [System.Xml.Serialization.XmlArray("CDifferentialPairs")]
    [System.Xml.Serialization.XmlArrayItem("CDifferentialPair")]
    public System.Collections.Generic.List<ConstraintBase> ConstraintDifferentialPairs { get; set; }

    [System.Xml.Serialization.XmlArray("ObservedDirectiveParamsUniqueIds")]
    [System.Xml.Serialization.XmlArrayItem("ObservedDirectiveParamUniqueId")]
    public System.Collections.Generic.List<string> ObservedDirectiveParamsUniqueIds { get; set; }
}
