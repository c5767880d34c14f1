/*
 * Carries an extra-parameter value. ValueType sits alongside typed slots for a plain string,
 * document references, alternatives, PCNs, part references and parametric name/value pairs.
 */
using System.Collections.Generic;

namespace Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData
{
    public class PartExtraParameterValue
    {
        public PartExtraParameterValueType ValueType { get; set; }
        
        public string StringValue { get; set; }

        public List<DocumentReference> DocumentReferences { get; set; }

        public List<PartAlternative> AlternativesValue { get; set; }

        public List<Pcn> Pcns { get; set; }

        public PartReferences ReferencesValue { get; set; }

        public List<PartExtraDataParametricData> ParametricData { get; set; }
    }
}
