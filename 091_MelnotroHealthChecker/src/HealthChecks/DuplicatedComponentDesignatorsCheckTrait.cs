/*
 * Describes the duplicated-designator check: Create returns a new
 * DuplicatedComponentDesignatorsCheck, and the description is its category string. Records use the
 * generic primitive converter with the duplicated-designator message, and IsFixable answers true
 * because the check's context can run a reannotation of the board.
 */
using Melnotro.HealthChecker.Converters;
using Melnotro.HealthChecker.HealthChecks.Common;
using RT_ProductFeatureInterfaces;
using RT_PCB;

namespace Melnotro.HealthChecker.HealthChecks
{
    public class DuplicatedComponentDesignatorsCheckTrait : HealthCheckTraitPrimitive
    {
        public DuplicatedComponentDesignatorsCheckTrait(IProductFeatures argProductFeatures, IPCB_Board argBoard) : base(argProductFeatures, argBoard) { }

        public override IHealthCheck Create()
        {
            return new DuplicatedComponentDesignatorsCheck();
        }

        public override string GetHealthCheckDescription()
        {
            return Strings.DuplicateComponentDesignatorsCategory;
        }

        public override IPCB_HealthCheckRecordRepresentation GetHealthCheckRecordRepresentation(IPCB_HealthCheckRecord argHealthCheckRecord)
        {
            return new HealthCheckBasePrimitiveRecordConverter(argHealthCheckRecord, Board, Strings.DuplicatedDesignatorsIssueMessage, true, true, true);
        }

        public override bool IsFixable()
        {
            return true;
        }
    }
}
