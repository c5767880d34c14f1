/*
 * Binds the harness-on-net check to wire (eNet) connections, reporting harness items found on a
 * wire under eHarnessOnWire.
 */
namespace Melnotro.Sch.Validation.Checks.Nets
{
    public class HarnessItemOnWireNetCheck : HarnessItemOnNetCheck
    {
        public HarnessItemOnWireNetCheck()
            : base(new[] { RT_Workspace.TErrorKind.eHarnessOnWire }, Core.Design.ConnectionType.eNet)
        {
        }

        protected override Violations.SchViolation CreateViolation(Core.Design.CoreObject obj) =>
            new Violations.Nets.HarnessItemOnWireOrBusNet(RT_Workspace.TErrorKind.eHarnessOnWire, obj, "wire");
    }
}
