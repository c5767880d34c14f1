/*
 * Single constraint node referring to a pin and a component by unique id strings, plus from-to
 * index, role and order id kept as raw ints.
 */
namespace Melnotro.Sch.Core.Constraints.Dto;

public class ConstraintNode : ConstraintBase
{
    [System.Xml.Serialization.XmlAttribute("PinUniqueId")]
    public string PinUniqueId { get; set; }

    [System.Xml.Serialization.XmlAttribute("ComponentUniqueId")]
    public string ComponentUniqueId { get; set; }

    [System.Xml.Serialization.XmlAttribute("FromToIndex")]
    public int FromToIndex { get; set; }

    [System.Xml.Serialization.XmlAttribute("FromToRole")]
    public int FromToRole { get; set; }

    [System.Xml.Serialization.XmlAttribute("FromToOrderId")]
    public int FromToOrderId { get; set; }
}
