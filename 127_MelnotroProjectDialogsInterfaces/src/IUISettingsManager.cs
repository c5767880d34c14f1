/*
 * Persists UI state through paired load and save calls: grid column state by dialog and grid name,
 * named properties of an object, single string properties by dialog, and string or boolean server
 * preferences by section and value name.
 */
using System.Collections.Generic;

namespace Melnotro.ProjectDialogs.Interfaces;

public interface IUISettingsManager
{
    void LoadColumnsState(IEnumerable<IColumnViewModel> columns, string dialogName, string gridName);
    void LoadDialogProperties(object target, string dialogName, params string[] propertyNames);
    string LoadProperty(string dialogName, string propertyName, string defaultValue);
    /// <summary>
    /// Only the string read declares a default for defaultValue, the empty string; the boolean read
    /// needs one from the caller.
    /// </summary>
    string LoadStringFromServerPreferences(string sectionName, string valueName, string defaultValue = "");
    bool LoadBooleanFromServerPreferences(string sectionName, string valueName, bool defaultValue);
    void SaveColumnsState(IEnumerable<IColumnViewModel> columns, string dialogName, string gridName);
    void SaveDialogProperties(object source, string dialogName, params string[] propertyNames);
    void SaveProperty(string dialogName, string propertyName, string propertyValue);
    void SaveStringToServerPreferences(string sectionName, string valueName, string value);
    void SaveBooleanToServerPreferences(string sectionName, string valueName, bool value);
}
