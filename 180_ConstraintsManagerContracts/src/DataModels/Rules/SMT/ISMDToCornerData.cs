/*
 * Rule data holding one SMD-to-corner distance as a read-only length value.
 */
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.SMT;

public interface ISMDToCornerData : IRuleData
{
    LengthValue Distance { get; }
}
