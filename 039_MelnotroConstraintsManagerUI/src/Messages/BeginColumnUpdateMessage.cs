/*
 * Column-update start message that adds nothing beyond the sender and Scoup that its base class
 * stores.
 */
namespace Melnotro.ConstraintsManager.UI.Messages
{
    public class BeginColumnUpdateMessage : ColumnUpdateMessage
    {
        public BeginColumnUpdateMessage(object sender, ColumnUpdateScoup scoup)
            : base(sender, scoup)
        {
        }
    }
}
