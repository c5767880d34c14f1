namespace ConstraintsManager.Contracts.Integration.IPP;

/// <summary>
/// Kinds of change that can be notified.
/// </summary>
public enum NotificationType
{
    SelectionChanged,
    EntityChanged,
    DisplayUnitsChanged,
    ValidationChanged,

    // Values 181's and 182's files read under the names of another version.
    Changed,
    DocumentSwitched,
    PropertiesChanged,
    DislayUnitChanged
}
