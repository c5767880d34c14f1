/*
 * Plugs the absent-font check into the health-check framework. It creates the check, supplies the
 * category description, and wraps each record in a converter that also receives the board. Because
 * it reports debug-mode only, this check is limited to debug runs.
 */
namespace Melnotro.HealthChecker.HealthChecks
{
    using Converters;
    using PCB = RT_PCB;
    using Common;

    public class AbsentTTFontCheckTrait : HealthCheckTraitBase
    {
        public AbsentTTFontCheckTrait(RT_ProductFeatureInterfaces.IProductFeatures argProductFeatures,
            PCB.IPCB_Board argBoard) : base(argProductFeatures, argBoard)
        {}

        public override IHealthCheck Create() => new AbsentTTFontCheck();

        public override string GetHealthCheckDescription() => Strings.ReplacedFontCategory;

        public override PCB.IPCB_HealthCheckRecordRepresentation GetHealthCheckRecordRepresentation(PCB.IPCB_HealthCheckRecord argHealthCheckRecord) =>
            new HealthCheckAbsentTTFontRecordConverter(argHealthCheckRecord, Board);

        public override bool IsDebugModeOnly() => true;
    }
}
