/*
 * Reports differential pairs that have only one of their two signals. When the positive signal
 * exists but the negative one is null, it adds a MissingNegativeNet violation whatever the
 * positive signal's type. When there is no positive signal, it adds MissingPositiveNet only if the
 * remaining signal is typed eNTNegativeNet. A pair with both signals produces nothing.
 */
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Validation.CheckEngine;

namespace Melnotro.Sch.Validation.Checks.Nets
{
    public class MissingNetCheck : ProjectViolationCheck
    {
        public MissingNetCheck()
            : base(RT_Workspace.TErrorKind.eDIffPairsMissingPosNet, RT_Workspace.TErrorKind.eDIffPairsMissingNegNet)
        {
        }

        public override void Visit(DifferentialPairInfo differentialPair)
        {
            // Both signals present means neither branch below adds anything.
            if (differentialPair.PositiveSignal != null)
            {
                if (differentialPair.NegativeSignal == null)
                {
                    // Both branches add the same MissingNegativeNet violation, so the positive
                    // signal's type does not change the outcome here.
                    if (differentialPair.PositiveSignal.Type == TDiffPairNetType.eNTPositiveNet)
                    {
                        AddViolation(new Violations.Nets.MissingNegativeNet(RT_Workspace.TErrorKind.eDIffPairsMissingNegNet,
                                differentialPair),
                            SuppressionProvider.GetNoErcsCollectiveInfo(differentialPair)
                        );
                    }
                    else
                    {
                        AddViolation(new Violations.Nets.MissingNegativeNet(RT_Workspace.TErrorKind.eDIffPairsMissingNegNet,
                                differentialPair),
                            SuppressionProvider.GetNoErcsCollectiveInfo(differentialPair)
                        );
                    }
                }
            }
            else
            {
                // Reached only with no positive signal. A negative signal of any other type, such
                // as eNTUnknown, produces no violation.
                if (differentialPair.NegativeSignal.Type == TDiffPairNetType.eNTNegativeNet)
                {
                    AddViolation(new Violations.Nets.MissingPositiveNet(RT_Workspace.TErrorKind.eDIffPairsMissingPosNet,
                            differentialPair),
                        SuppressionProvider.GetNoErcsCollectiveInfo(differentialPair)
                    );
                }
            }
        }
    }
}
