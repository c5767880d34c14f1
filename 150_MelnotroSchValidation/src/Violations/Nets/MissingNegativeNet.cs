/*
 * Reports a differential pair that has no negative net, naming the pair and the full name of its
 * positive net.
 */
using Melnotro.Sch.Compilation.Model;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Nets;

public class MissingNegativeNet : DifferentialPairViolationBase
{
    public MissingNegativeNet(TErrorKind errorKind, DifferentialPairInfo differentialPair) : base(errorKind, differentialPair)
    {
    }

    public override string Description()
    {
        // Dereferences the positive signal, so the pair must have one.
        string positiveNetName = DifferentialPair.PositiveSignal.Info.FullNameInfo.FullName;
        return $"Missing Negative Net for differential pair [{DifferentialPair.Name}], positive net [{positiveNetName}]";
    }
}
