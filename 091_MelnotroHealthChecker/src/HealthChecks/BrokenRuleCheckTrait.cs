/*
 * Describes the broken-rule health check to its host: Create builds a fresh BrokenRuleCheck, and
 * one category string from Strings serves both as the description and as the label passed to the
 * rule-record converter, together with the board held by the base.
 */
using Melnotro.HealthChecker.Converters;
using Melnotro.HealthChecker.HealthChecks.Common;
using RT_PCB;
using RT_ProductFeatureInterfaces;

namespace Melnotro.HealthChecker.HealthChecks
{
    public class BrokenRuleCheckTrait : HealthCheckTraitBase
    {
        public BrokenRuleCheckTrait(IProductFeatures argProductFeatures, IPCB_Board argBoard) : base(argProductFeatures, argBoard) { }

        public override IHealthCheck Create()
        {
            return new BrokenRuleCheck();
        }

        public override string GetHealthCheckDescription()
        {
            return Strings.BrokenRuleCategory;
        }

        public override IPCB_HealthCheckRecordRepresentation GetHealthCheckRecordRepresentation(IPCB_HealthCheckRecord argHealthCheckRecord)
        {
            return new HealthCheckRuleRecordConverter(argHealthCheckRecord, Board, Strings.BrokenRuleCategory);
        }
    }
}
