/*
 * Marker message holding only the optional sender from PropertiesMessageBase, so receivers
 * recognise it by its type.
 */
namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties
{
   public class DocumentProjectChangedMessage : PropertiesMessageBase
    {
        public DocumentProjectChangedMessage(){}

        public DocumentProjectChangedMessage(object sender) : base(sender)
        {
        }
    }
}
