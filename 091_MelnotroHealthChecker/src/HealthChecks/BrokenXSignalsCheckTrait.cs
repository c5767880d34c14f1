/*
 * Describes the broken xSignals check: Create returns a new BrokenXSignalsCheck, and one category
 * string is both the description and the label passed to the xSignal record converter, which also
 * gets the board kept by the pin-pair trait base.
 */
using Melnotro.HealthChecker.Converters;
using Melnotro.HealthChecker.HealthChecks.Common;
using RT_PCB;
using RT_ProductFeatureInterfaces;

namespace Melnotro.HealthChecker.HealthChecks
{
    public class BrokenXSignalsCheckTrait : HealthCheckTraitPinPair
    {
        public BrokenXSignalsCheckTrait(IProductFeatures argProductFeatures, IPCB_Board argBoard): base(argProductFeatures, argBoard) { }

        public override IHealthCheck Create()
        {
            return new BrokenXSignalsCheck();
        }

        public override string GetHealthCheckDescription()
        {
            return Strings.BrokenxSignalsCategory;
        }

        public override IPCB_HealthCheckRecordRepresentation GetHealthCheckRecordRepresentation(IPCB_HealthCheckRecord argHealthCheckRecord)
        {
            return new HealthCheckXSignalRecordConverter(argHealthCheckRecord, Board, Strings.BrokenxSignalsCategory);
        }
    }
}
