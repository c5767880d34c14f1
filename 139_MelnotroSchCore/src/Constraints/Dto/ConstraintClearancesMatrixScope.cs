/*
 * XmlInclude registers the from- and to-scope subtypes so XmlSerializer can handle them through
 * this base type.
 */
namespace Melnotro.Sch.Core.Constraints.Dto;

[System.Xml.Serialization.XmlInclude(typeof(ConstraintClearancesMatrixFromScope))]
[System.Xml.Serialization.XmlInclude(typeof(ConstraintClearancesMatrixToScope))]
public class ConstraintClearancesMatrixScope : ConstraintBase
{
    public ConstraintBase ConstraintObject { get; set; }
}
