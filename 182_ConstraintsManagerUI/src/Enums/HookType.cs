namespace ConstraintsManager.UI.Enums;

/// <summary>
/// The Windows hooks the expression query frame sets.
/// </summary>
public enum HookType
{
    WH_KEYBOARD = 2,
    WH_CBT = 5
}
