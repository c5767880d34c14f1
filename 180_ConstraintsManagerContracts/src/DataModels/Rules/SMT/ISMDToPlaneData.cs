/*
 * Rule data holding one SMD-to-plane distance, a length that callers can also set.
 */
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.SMT;

public interface ISMDToPlaneData : IRuleData
{
    LengthValue Distance { get; set; }
}
