namespace ConstraintsManager.UI.Converters;

/// <summary>
/// The commands of the all-rules context menu whose captions name the rule kind.
/// </summary>
public enum AllRulesAdvancedCommandType
{
    Enable,
    Disable,
    Remove,
    Export,
    Import
}
