/*
 * Messenger payload naming a changed property and its new value, which is untyped, so each
 * receiver must cast it.
 */
namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels.Messages;

public class SectionViewChangedMessage
{
    public SectionViewChangedMessage(string propertyName, object propertyValue)
    {
        PropertyName = propertyName;
        PropertyValue = propertyValue;
    }

    public string PropertyName { get; }

    public object PropertyValue { get; }
}
