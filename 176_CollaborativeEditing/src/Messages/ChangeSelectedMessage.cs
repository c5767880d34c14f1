/*
 * A message that carries only its sender; receivers tell it apart by its type.
 */
namespace CollaborativeEditing.Messages
{
    public class ChangeSelectedMessage : MessageBase
    {
        public ChangeSelectedMessage(object sender) : base(sender)
        {
        }
    }
}
