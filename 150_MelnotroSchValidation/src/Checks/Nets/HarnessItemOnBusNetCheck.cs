/*
 * Binds the harness-on-net check to bus connections, reporting harness ports, sheet entries and
 * connector outputs on a bus under eHarnessTypeOnBus.
 */
namespace Melnotro.Sch.Validation.Checks.Nets
{
    public class HarnessItemOnBusNetCheck : HarnessItemOnNetCheck
    {
        public HarnessItemOnBusNetCheck()
            : base(new[] { RT_Workspace.TErrorKind.eHarnessTypeOnBus }, Core.Design.ConnectionType.eBus)
        {
        }

        protected override Violations.SchViolation CreateViolation(Core.Design.CoreObject obj) =>
            new Violations.Nets.HarnessItemOnWireOrBusNet(RT_Workspace.TErrorKind.eHarnessTypeOnBus, obj, "bus");
    }
}
