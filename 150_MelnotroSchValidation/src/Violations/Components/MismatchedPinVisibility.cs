/*
 * Reports a pin visible in one sub-part while its counterpart is hidden in another; both pins go
 * to the base class and the message is fixed text.
 */
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Components
{
    using Melnotro.Sch.SignalCreator.Model;

    public class MismatchedPinVisibility : PinInfosViolationBase
    {
        public MismatchedPinVisibility(PinInfo pin, PinInfo hiddenPin) : base(
            TErrorKind.eErrorKind_MismatchedPinVisibility,
            pin,
            hiddenPin)
        {
        }

        public override string Description()
        {
            return "Pin is visible in one sub-part and hidden in another sub-part";
        }
    }
}
