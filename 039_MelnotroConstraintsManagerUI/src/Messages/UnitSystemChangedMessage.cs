/*
 * Message that may carry a new unit system. The one-argument constructor leaves UnitSystem null,
 * and the two-argument one sets it.
 */
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.UI.Messages
{
    public class UnitSystemChangedMessage : MessageBase
    {
        public UnitSystemChangedMessage(object sender) : base(sender)
        {
        }

        public UnitSystemChangedMessage(object sender, UnitSystem unitSystem) : base(sender)
        {
            UnitSystem = unitSystem;
        }

        public UnitSystem? UnitSystem { get; }
    }
}
