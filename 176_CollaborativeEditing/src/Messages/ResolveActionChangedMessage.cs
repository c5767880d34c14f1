/*
 * A message that carries only its sender; receivers tell it apart by its type.
 */
namespace CollaborativeEditing.Messages
{
    public class ResolveActionChangedMessage : MessageBase
    {
        public ResolveActionChangedMessage(object sender) : base(sender)
        {
        }
    }
}
