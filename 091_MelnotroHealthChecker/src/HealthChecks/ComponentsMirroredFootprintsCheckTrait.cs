/*
 * Describes the mirrored-footprint check: Create returns a new ComponentsMirroredFootprintsCheck,
 * the category string from Strings is its description, and records go through the generic
 * primitive converter with the mirrored-footprint message.
 */
using Melnotro.HealthChecker.Converters;
using Melnotro.HealthChecker.HealthChecks.Common;
using RT_ProductFeatureInterfaces;
using RT_PCB;

namespace Melnotro.HealthChecker.HealthChecks
{
    public class ComponentsMirroredFootprintsCheckTrait : HealthCheckTraitPrimitive {
        public ComponentsMirroredFootprintsCheckTrait(IProductFeatures argProductFeatures, IPCB_Board argBoard) : base(
            argProductFeatures, argBoard) { }

        public override IHealthCheck Create()
        {
            return new ComponentsMirroredFootprintsCheck();
        }

        public override string GetHealthCheckDescription()
        {
            return Strings.CompMirroredFootprintsCategory;
        }

        public override IPCB_HealthCheckRecordRepresentation GetHealthCheckRecordRepresentation(
            IPCB_HealthCheckRecord argHealthCheckRecord)
        {
            return new HealthCheckBasePrimitiveRecordConverter(argHealthCheckRecord, Board, Strings.CompMirroredFootprintsMessage,true, true, true);
        }

        /// <summary>
        /// True because the check's context queues mirror operations that DoFix applies to the
        /// flagged components.
        /// </summary>
        public override bool IsFixable()
        {
            return true;
        }
    }
}
