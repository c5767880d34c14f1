/*
 * Describes the unused xSignals check: it creates UnusedxSignalsCheck and shows records with the
 * xSignal converter and its message. It inherits pin-pair navigation, which opens the navigator on
 * the xSignal, and it reports itself fixable.
 */
using RT_PCB;
using RT_ProductFeatureInterfaces;
using Melnotro.HealthChecker.Converters;
using Melnotro.HealthChecker.HealthChecks.Common;

namespace Melnotro.HealthChecker.HealthChecks
{
    public class UnusedxSignalsCheckTrait : HealthCheckTraitPinPair
    {
        public UnusedxSignalsCheckTrait(IProductFeatures argProductFeatures, IPCB_Board argBoard)
            :base(argProductFeatures, argBoard)
        {
        }

        public override IHealthCheck Create()
        {
            return new UnusedxSignalsCheck();
        }

        public override string GetHealthCheckDescription()
        {
            return Strings.UnusedxSignalsCategory;
        }

        public override IPCB_HealthCheckRecordRepresentation GetHealthCheckRecordRepresentation(IPCB_HealthCheckRecord argHealthCheckRecord)
        {
            return new HealthCheckXSignalRecordConverter(argHealthCheckRecord, Board, Strings.UnusedxSignalMessage);
        }

        public override bool IsFixable()
        {
            return true;
        }
    }
}
