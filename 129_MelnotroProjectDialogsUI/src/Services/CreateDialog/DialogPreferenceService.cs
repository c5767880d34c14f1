/*
 * Persists the new-project dialog's choices through the injected settings manager. Dialog layout
 * properties are loaded and saved under one form name. Each remaining property reads or writes one
 * key in a shared server-preferences section and uses a default when nothing is stored. Every
 * getter and setter goes straight to the settings manager, so this object holds no copy of the
 * values.
 */
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.ProjectDialogs.Interfaces;

namespace Melnotro.ProjectDialogs.UI.Services.CreateDialog;

public class DialogPreferenceService : IPreferenceService
{
    private readonly IUISettingsManager uiSettingsManager;

    public DialogPreferenceService(IUISettingsManager uiSettingsManager)
    {
        this.uiSettingsManager = uiSettingsManager;
    }

    public void LoadDialogProperties(object dialog, params string[] propertyNames)
    {
        // Load and save use the same form name, so the properties saved here are the ones found on
        // the next load.
        uiSettingsManager.LoadDialogProperties(dialog, FormPreferences.Names.Dialog, propertyNames);
    }

    public void SaveDialogProperties(object dialog, params string[] propertyNames)
    {
        uiSettingsManager.SaveDialogProperties(dialog, FormPreferences.Names.Dialog, propertyNames);
    }

    public string Kind
    {
        get => uiSettingsManager.LoadStringFromServerPreferences(ServerPreferences.Names.Section, ServerPreferences.Names.Kind, "");
        set => uiSettingsManager.SaveStringToServerPreferences(ServerPreferences.Names.Section, ServerPreferences.Names.Kind, value);
    }

    public bool MakeSeparatedFolder
    {
        // Defaults to true when no value has been stored, unlike the string settings, which
        // default to an empty string.
        get => uiSettingsManager.LoadBooleanFromServerPreferences(ServerPreferences.Names.Section, ServerPreferences.Names.MakeSeparatedFolder, true);
        set => uiSettingsManager.SaveBooleanToServerPreferences(ServerPreferences.Names.Section, ServerPreferences.Names.MakeSeparatedFolder, value);
    }

    public string Repository
    {
        get => uiSettingsManager.LoadStringFromServerPreferences(ServerPreferences.Names.Section, ServerPreferences.Names.Repository, "");
        set => uiSettingsManager.SaveStringToServerPreferences(ServerPreferences.Names.Section, ServerPreferences.Names.Repository, value);
    }

    public TStorageKind StorageKind
    {
        // The stored name is parsed back into the enum; a missing or unparsable value, such as an
        // empty string, falls back to ServerStorage.
        get => Enum.TryParse(uiSettingsManager.LoadStringFromServerPreferences(ServerPreferences.Names.Section, ServerPreferences.Names.StorageKind, ""), out TStorageKind kind) ? kind : TStorageKind.ServerStorage;
        // Saved by enum member name, so renaming a member makes old stored values parse as
        // ServerStorage.
        set => uiSettingsManager.SaveStringToServerPreferences(ServerPreferences.Names.Section, ServerPreferences.Names.StorageKind, value.ToString());
    }

    public string LocalStorage
    {
        // Stored under the TargetFolder key, not a key named after the property; changing these
        // key strings orphans values already saved.
        get => uiSettingsManager.LoadStringFromServerPreferences(ServerPreferences.Names.Section, ServerPreferences.Names.TargetFolder, "");
        set => uiSettingsManager.SaveStringToServerPreferences(ServerPreferences.Names.Section, ServerPreferences.Names.TargetFolder, value);
    }

    public string Template
    {
        get => uiSettingsManager.LoadStringFromServerPreferences(ServerPreferences.Names.Section, ServerPreferences.Names.Template, "");
        set => uiSettingsManager.SaveStringToServerPreferences(ServerPreferences.Names.Section, ServerPreferences.Names.Template, value);
    }

    internal static class ServerPreferences
    {
        public static class Names
        {
            public const string Section = "New Project Dialog";
            public const string Kind = "Kind";
            public const string MakeSeparatedFolder = "MakeSeparatedFolder";
            public const string Repository = "Repository";
            public const string StorageKind = "StorageKind";
            public const string TargetFolder = "TargetFolder";
            public const string Template = "Template";
        }
    }

    internal static class FormPreferences
    {
        public static class Names
        {
            public const string Dialog = "NewProjectDialog";
        }

        public static class Defaults
        {
            public const int DialogWidth = 990;
            public const int DialogHeight = 590;
            public const int TemplatePaneWidth = 287;
        }
    }
}
