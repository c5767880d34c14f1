/*
 * Rule data holding one neck-down amount, expressed as a relative percentage value.
 */
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.SMT;

public interface ISMDNeckDownData : IRuleData
{
    RelativePercentValue NeckDown { get; }
}
