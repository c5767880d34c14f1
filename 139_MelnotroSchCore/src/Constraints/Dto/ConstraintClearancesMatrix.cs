/*
 * XML shape of the clearances matrix: its from-scopes are written inside a CCMFromScopes element,
 * one CCMFromScope per entry.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Melnotro.Sch.Core.Constraints.Dto
{
    public class ConstraintClearancesMatrix
    {
        [XmlArray("CCMFromScopes")]
        [XmlArrayItem("CCMFromScope")]
        public List<ConstraintClearancesMatrixFromScope> ConstraintClearancesMatrixFromScopes { get; set; }
    }
}
