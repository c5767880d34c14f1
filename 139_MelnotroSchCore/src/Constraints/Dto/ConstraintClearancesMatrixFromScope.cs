/*
 * Clearance matrix scope that nests a list of to-scopes, serialized as a CCMToScopes array with
 * one CCMToScope element each.
 */
using Melnotro.Sch.Core.Constraints.Dto;

namespace Melnotro.Sch.Core.Constraints.Dto
{
    public class ConstraintClearancesMatrixFromScope : ConstraintClearancesMatrixScope
    {
        [System.Xml.Serialization.XmlArray("CCMToScopes")]
        [System.Xml.Serialization.XmlArrayItem("CCMToScope")]
        public System.Collections.Generic.List<ConstraintClearancesMatrixToScope> ConstraintClearancesMatrixToScopes { get; set; }
    }
}
