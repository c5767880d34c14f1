/*
 * Reports a differential pair that has no positive net, naming the pair and the full name of its
 * negative net.
 */
using Melnotro.Sch.Compilation.Model;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Nets;

public class MissingPositiveNet : DifferentialPairViolationBase
{
    public MissingPositiveNet(TErrorKind errorKind, DifferentialPairInfo differentialPair) : base(errorKind, differentialPair)
    {
    }

    public override string Description()
    {
        // Dereferences the negative signal, so the pair must have one.
        string negativeNetName = DifferentialPair.NegativeSignal.Info.FullNameInfo.FullName;
        return $"Missing Positive Net for differential pair [{DifferentialPair.Name}], negative net [{negativeNetName}]";
    }
}
