/*
 * Net group member identified only by a ScopeData string.
 */
namespace Melnotro.Sch.Core.Constraints.Dto;

public class ConstraintNetGroupMember
{
    [System.Xml.Serialization.XmlAttribute("ScopeData")]
    public string ScopeData { get; set; }
}
