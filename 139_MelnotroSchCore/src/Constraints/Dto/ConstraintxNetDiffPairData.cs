/*
 * Differential pair settings for a scope: positive and negative net suffixes, a diff pair prefix
 * and a list of XNet strings.
 */
namespace Melnotro.Sch.Core.Constraints.Dto;

public class ConstraintxNetDiffPairData
{
    /// <summary>
    /// The property is PackedScope but the XML attribute is Scope.
    /// </summary>
    [System.Xml.Serialization.XmlAttribute("Scope")]
    public string PackedScope { get; set; }

    [System.Xml.Serialization.XmlAttribute("PositiveNetSuffix")]
    public string PositiveNetSuffix { get; set; }

    [System.Xml.Serialization.XmlAttribute("NegativeNetSuffix")]
    public string NegativeNetSuffix { get; set; }

    [System.Xml.Serialization.XmlAttribute("DiffPairPrefix")]
    public string DiffPairPrefix { get; set; }

    [System.Xml.Serialization.XmlArray("XNets")]
    [System.Xml.Serialization.XmlArrayItem("XNet")]
    public System.Collections.Generic.List<string> XNets { get; set; }
}
