/*
 * Reports a differential pair that lacks its positive or negative net. The message names only the
 * pair and reads neither signal.
 */
using Melnotro.Sch.Compilation.Model;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Nets;

public class MissingPositiveOrNegativeNet : DifferentialPairViolationBase
{
    public MissingPositiveOrNegativeNet(TErrorKind errorKind, DifferentialPairInfo differentialPair) : base(errorKind, differentialPair)
    {
    }

    public override string Description() => $"Missing Positive or Negative Net for differential pair [{DifferentialPair.Name}]";
}
