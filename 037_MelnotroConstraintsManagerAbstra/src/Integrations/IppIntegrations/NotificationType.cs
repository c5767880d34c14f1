/*
 * Notification kinds stored in a byte, from SelectionChanged at 0 to ValidationChanged at 3.
 */
namespace Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations
{
    public enum NotificationType : byte
    {
        SelectionChanged = 0,
        EntityChanged,
        DisplayUnitsChanged,
        ValidationChanged
    }
}
