/*
 * One per-layer net group rule: target scope, layer type and id, and an attributes string.
 */
namespace Melnotro.Sch.Core.Constraints.Dto;

public class ConstraintNetGroupLayerRule
{
    [System.Xml.Serialization.XmlAttribute("ToScope")]
    public string ToScope { get; set; }

    /// <summary>
    /// Declared uint here, while ConstraintClearancesMatrixConstraint.LayerType is an int.
    /// </summary>
    [System.Xml.Serialization.XmlAttribute("LayerType")]
    public uint LayerType { get; set; }

    [System.Xml.Serialization.XmlAttribute("LayerId")]
    public uint LayerId { get; set; }

    [System.Xml.Serialization.XmlAttribute("Attributes")]
    public string Attributes { get; set; }
}
