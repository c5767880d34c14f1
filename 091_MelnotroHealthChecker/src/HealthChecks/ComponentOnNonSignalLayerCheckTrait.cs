/*
 * Describes the component-on-non-signal-layer check: Create returns a new
 * ComponentOnNonSignalLayerCheck, and GetHealthCheckDescription gives its category text. Records
 * are shown through the generic primitive converter with the issue message from Strings, not the
 * category text, together with the board held by the base.
 */
using Melnotro.HealthChecker.Converters;
using Melnotro.HealthChecker.HealthChecks.Common;
using RT_PCB;
using RT_ProductFeatureInterfaces;

namespace Melnotro.HealthChecker.HealthChecks
{
    public class ComponentOnNonSignalLayerCheckTrait : HealthCheckTraitPrimitive
    {
        public ComponentOnNonSignalLayerCheckTrait(IProductFeatures argProductFeatures, IPCB_Board argBoard) : base(
            argProductFeatures, argBoard) { }

        public override IHealthCheck Create()
        {
            return new ComponentOnNonSignalLayerCheck();
        }

        public override string GetHealthCheckDescription()
        {
            return Strings.ComponentsNonSignalLayersCategory;
        }

        public override IPCB_HealthCheckRecordRepresentation GetHealthCheckRecordRepresentation(
            IPCB_HealthCheckRecord argHealthCheckRecord)
        {
            return new HealthCheckBasePrimitiveRecordConverter(argHealthCheckRecord, Board, Strings.CompNotOnSignalLayerIssueMessage, true, true, true);
        }
    }
}
