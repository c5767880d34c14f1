/*
 * Pairs a changed object with a property name and that property's change info.
 */
namespace Melnotro.Infrastructure.Commands.Messages.Changes
{
    public interface IPropertyChangeInfoHolder
    {
        object Object { get; }
        PropertyChangeInfo ChangeInfo { get; }
        string PropertyName { get; }
    }
}
