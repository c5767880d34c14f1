/*
 * Reports two hidden pins whose connections do not match, using a fixed error kind; the base class
 * holds both pins as Pin1 and Pin2, and the message quotes their designators in that order.
 */
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Components
{
    using Melnotro.Sch.SignalCreator.Model;

    public class MismatchedHiddenPinConnections : PinInfosViolationBase
    {
        public MismatchedHiddenPinConnections(PinInfo hiddenPin1, PinInfo hiddenPin2) : base(
            TErrorKind.eErrorKind_MismatchedHiddenPinConnections,
            hiddenPin1,
            hiddenPin2)
        {
        }

        public override string Description()
        {
            var pin1 = Pin1.GetDesignator();
            var pin2 = Pin2.GetDesignator();
            return "Mismatched hidden pin connections Pin " + pin1 + " and Pin " + pin2;
        }
    }
}
