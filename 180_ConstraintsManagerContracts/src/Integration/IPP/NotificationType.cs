namespace ConstraintsManager.Contracts.Integration.IPP;

/// <summary>
/// Kinds of change that can be notified.
/// </summary>
public enum NotificationType
{
    SelectionChanged,
    EntityChanged,
    DisplayUnitsChanged,
    ValidationChanged
}
