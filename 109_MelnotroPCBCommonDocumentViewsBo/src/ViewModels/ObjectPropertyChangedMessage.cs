/*
 * Messenger payload with the name of a changed object property, which the all-objects row raises
 * again.
 */
namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels
{
    internal class ObjectPropertyChangedMessage
    {
        public string? PropertyName { get; }

        public ObjectPropertyChangedMessage(string? propertyName)
        {
            PropertyName = propertyName;
        }
    }
}
