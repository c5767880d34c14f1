namespace Melnotro.Requirements.UI.Views.Dialogs;

/// <summary>
/// Marks the namespace that the panel's view model imports (an empty namespace does not exist for
/// the compiler); the panel's dialogs are the control library's message boxes.
/// </summary>
internal static class DialogsNamespace
{
}
