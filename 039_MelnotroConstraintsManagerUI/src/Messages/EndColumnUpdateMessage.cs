/*
 * Column-update end counterpart of BeginColumnUpdateMessage, carrying the same sender and Scoup
 * values.
 */
namespace Melnotro.ConstraintsManager.UI.Messages
{
    public class EndColumnUpdateMessage : ColumnUpdateMessage
    {
        public EndColumnUpdateMessage(object sender, ColumnUpdateScoup scoup)
            : base(sender, scoup)
        {
        }
    }
}
