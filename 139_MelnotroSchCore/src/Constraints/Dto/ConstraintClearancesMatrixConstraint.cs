/*
 * Constraint subtype serialized with layer type, layer id and override clearance pairs as XML
 * attributes.
 */
namespace Melnotro.Sch.Core.Constraints.Dto;

public class ConstraintClearancesMatrixConstraint : Constraint
{
    [System.Xml.Serialization.XmlAttribute("LayerType")]
    public int LayerType { get; set; }

    [System.Xml.Serialization.XmlAttribute("LayerId")]
    public uint LayerId { get; set; }

    [System.Xml.Serialization.XmlAttribute("OverrideClearancePairs")]
    public string OverrideClearancePairs { get; set; }
}
