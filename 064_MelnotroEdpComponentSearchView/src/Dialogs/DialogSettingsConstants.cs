namespace Melnotro.Edp.ComponentSearch.View.Dialogs;

/// <summary>
/// Where the search dialogs keep their window settings: a registry key format under the
/// product's key ({0}), as the change-type dialog's is.
/// </summary>
internal static class DialogSettingsConstants
{
    public const string ReplcaDialogSettingKeyFormat = "HKEY_CURRENT_USER\\{0}\\Forms\\TComponentReplaceForm";
}
