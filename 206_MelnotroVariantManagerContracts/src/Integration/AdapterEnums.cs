/*
 * ObjectType picks the adapter that ConstructEntityAdapter builds; NotificationType is byte-sized,
 * and its DataChanged equals EntityChanged.
 */
namespace Melnotro.VariantManager.Contracts.Integration
{
    public enum ObjectType : int
    {
        Variant,
        Group
    }

    public enum NotificationType : byte
    {
        SelectionChanged,
        EntityChanged,
        DisplayUnitsChanged,
        ValidationChanged,

        // Another version's name of the same notification.
        DataChanged = EntityChanged
    }
}
