/*
 * Net class carrying a Domain code, its member nets as ConstraintBase items under CNets, and
 * observed directive parameter unique ids.
 */
namespace Melnotro.Sch.Core.Constraints.Dto;

public class ConstraintNetClass : ConstraintClass
{
    /// <summary>
    /// Domain is stored as a raw int; its values are not interpreted here.
    /// </summary>
    [System.Xml.Serialization.XmlAttribute("Domain")]
    public int Domain { get; set; }

    [System.Xml.Serialization.XmlArray("CNets")]
    [System.Xml.Serialization.XmlArrayItem("CNet")]
    public System.Collections.Generic.List<ConstraintBase> ConstraintNets { get; set; }

    [System.Xml.Serialization.XmlArray("ObservedDirectiveParamsUniqueIds")]
    [System.Xml.Serialization.XmlArrayItem("ObservedDirectiveParamUniqueId")]
    public System.Collections.Generic.List<string> ObservedDirectiveParamsUniqueIds { get; set; }
}
