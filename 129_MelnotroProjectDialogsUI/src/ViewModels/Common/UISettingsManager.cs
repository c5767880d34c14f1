/*
 * Saves dialog UI state to the current user's registry and passes server preferences to the
 * options reader and writer that the defaults provider supplies. Registry data lives under the
 * design-explorer path from the defaults provider, in a Forms subkey. That subkey holds a key for
 * each dialog and, for grids, a key for each grid with a Column_<field name> key for each column.
 * Every value is written as a registry string and parsed back by the target type on load, falling
 * back to the caller's default on any failure. Save and load methods return quietly when the base
 * key does not exist.
 */
using Melnotro.ProjectDialogs.Interfaces;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Melnotro.ProjectDialogs.UI.ViewModels.Common
{
    public class UISettingsManager : IUISettingsManager
    {
        /// <summary>
        /// Relative name of the subkey that groups per-dialog settings beneath the design-explorer
        /// key.
        /// </summary>
        private const string FormsRelativeKeyName = "Forms";
        private readonly IDefaultsProvider defaultsProvider;

        public UISettingsManager(IDefaultsProvider defaultsProvider)
        {
            this.defaultsProvider = defaultsProvider;
        }

        public void SaveColumnsState(IEnumerable<IColumnViewModel> columns, string dialogName, string gridName)
        {
            // Opened writable because subkeys are created beneath it; if the design-explorer key
            // is absent, nothing is saved and no key is created for it.
            using (var designExplorerKey = Registry.CurrentUser.OpenSubKey(defaultsProvider.GetDesignExplorerRegistryPath(), true))
            {
                if (designExplorerKey is null)
                    return;

                // Path.Combine joins with a backslash on Windows, which the registry also treats
                // as a key separator, so one CreateSubKey call creates Forms, the dialog key and
                // the grid key as needed.
                var gridsKeyName = Path.Combine(FormsRelativeKeyName, dialogName, gridName);
                using (var gridKey = designExplorerKey.CreateSubKey(gridsKeyName))
                {
                    if (gridKey == null)
                        return;

                    foreach (var column in columns)
                    {
                        SaveColumnStateToGridKey(column, gridKey);
                    }
                }
            }
        }

        /// <summary>
        /// Reads each named property from source by reflection and stores its string form under the
        /// dialog key; each name must match a public property on the runtime type of source.
        /// </summary>
        public void SaveDialogProperties(object source, string dialogName, params string[] propertyNames)
        {
            using (var designExplorerKey = Registry.CurrentUser.OpenSubKey(defaultsProvider.GetDesignExplorerRegistryPath(), true))
            {
                if (designExplorerKey is null)
                    return;

                var dialogKeyName = Path.Combine(FormsRelativeKeyName, dialogName);
                using (var dialogKey = designExplorerKey.CreateSubKey(dialogKeyName))
                {
                    if (dialogKey == null)
                        return;

                    foreach (var propertyName in propertyNames)
                    {
                        var value = source.GetType().GetProperty(propertyName).GetValue(source);
                        SetValue(dialogKey, propertyName, value);
                    }
                }
            }
        }

        /// <summary>
        /// Restores the named properties of target from the dialog key; each name must match a
        /// public property on the runtime type of target.
        /// </summary>
        public void LoadDialogProperties(object target, string dialogName, params string[] propertyNames)
        {
            using (var designExplorerKey = Registry.CurrentUser.OpenSubKey(defaultsProvider.GetDesignExplorerRegistryPath(), true))
            {
                if (designExplorerKey is null)
                    return;

                var dialogKeyName = Path.Combine(FormsRelativeKeyName, dialogName);
                // OpenSubKey only opens, so a dialog with nothing saved yet returns early without
                // creating any keys.
                using (var dialogKey = designExplorerKey.OpenSubKey(dialogKeyName))
                {
                    if (dialogKey == null)
                        return;

                    foreach (var propertyName in propertyNames)
                    {
                        var property = target.GetType().GetProperty(propertyName);
                        // The current value doubles as the fallback, so a missing or unparsable
                        // stored value is written back unchanged and the property keeps its value.
                        var defaultValue = property.GetValue(target);
                        var value = GetValueOrDefault(dialogKey, propertyName, defaultValue, property.PropertyType);
                        property.SetValue(target, value);
                    }
                }
            }
        }

        public void SaveProperty(string dialogName, string propertyName, string propertyValue)
        {
            using (var designExplorerKey = Registry.CurrentUser.OpenSubKey(defaultsProvider.GetDesignExplorerRegistryPath(), true))
            {
                if (designExplorerKey is null)
                    return;

                var dialogKeyName = Path.Combine(FormsRelativeKeyName, dialogName);
                using (var dialogKey = designExplorerKey.CreateSubKey(dialogKeyName))
                {
                    if (dialogKey == null)
                        return;

                    SetValue(dialogKey, propertyName, propertyValue);
                }
            }
        }

        /// <summary>
        /// Returns defaultValue when the design-explorer key or the dialog key is missing, or when
        /// the stored value cannot be read.
        /// </summary>
        public string LoadProperty(string dialogName, string propertyName, string defaultValue)
        {
            using (var designExplorerKey = Registry.CurrentUser.OpenSubKey(defaultsProvider.GetDesignExplorerRegistryPath(), true))
            {
                if (designExplorerKey is null)
                    return defaultValue;

                var dialogKeyName = Path.Combine(FormsRelativeKeyName, dialogName);
                using (var dialogKey = designExplorerKey.OpenSubKey(dialogKeyName))
                {
                    if (dialogKey == null)
                        return defaultValue;

                    var result = GetValueOrDefault(dialogKey, propertyName, defaultValue);
                    return result;
                }
            }
        }

        /// <summary>
        /// Server preferences do not use the registry: each call fetches a fresh reader or writer
        /// from the defaults provider and passes the section and value names straight through.
        /// </summary>
        public string LoadStringFromServerPreferences(string sectionName, string valueName, string defaultValue)
        {
            var optionsReader = defaultsProvider.GetOptionsReader();
            var value = optionsReader.ReadString(sectionName, valueName, defaultValue);
            return value;
        }

        public void SaveStringToServerPreferences(string sectionName, string valueName, string value)
        {
            var optionsWriter = defaultsProvider.GetOptionsWriter();
            optionsWriter.WriteString(sectionName, valueName, value);
        }

        public bool LoadBooleanFromServerPreferences(string sectionName, string valueName, bool defaultValue)
        {
            var optionsReader = defaultsProvider.GetOptionsReader();
            var value = optionsReader.ReadBoolean(sectionName, valueName, defaultValue);
            return value;
        }

        public void SaveBooleanToServerPreferences(string sectionName, string valueName, bool value)
        {
            var optionsWriter = defaultsProvider.GetOptionsWriter();
            optionsWriter.WriteBoolean(sectionName, valueName, value);
        }

        /// <summary>
        /// typeof(T) chooses the parser, so the static type of the default decides how the stored
        /// string is read; a bool default turns a stored "True" into true.
        /// </summary>
        private static T GetValueOrDefault<T>(RegistryKey key, string valueName, T defaultValue)
        {
            return (T)GetValueOrDefault(key, valueName, defaultValue, typeof(T));
        }

        /// <summary>
        /// Registry.GetValue takes the full key name, which begins with the hive name such as
        /// HKEY_CURRENT_USER, and returns the default's string form when the value is absent. Only
        /// bool, int and double are parsed; any other type gets the raw string.
        /// </summary>
        private static object GetValueOrDefault(RegistryKey key, string valueName, object defaultValue, Type valueType)
        {
            if (key == null)
                throw new ArgumentNullException("key");

            try
            {
                string stringDefaultValue = defaultValue?.ToString();
                object valueObj = Registry.GetValue(key.Name, valueName, stringDefaultValue);
                var value = (string)valueObj;
                if (valueType == typeof(bool))
                    return bool.Parse(value);

                if (valueType == typeof(int))
                    return int.Parse(value);

                if (valueType == typeof(double))
                    return double.Parse(value);

                return value;
            }
            catch (Exception e)
            {
                // Any failure returns the original typed default: a stored value of a non-string
                // registry kind failing the cast, or a parse error on a null or malformed string.
                // For an int default of 5, a stored "12" returns 12, while a stored "abc" returns
                // 5.
                return defaultValue;
            }
        }

        /// <summary>
        /// Every value is stored as a registry string, so a bool is written as its ToString form,
        /// True or False, and numbers likewise, which GetValueOrDefault parses back.
        /// </summary>
        private static void SetValue<T>(RegistryKey key, string valueName, T value)
        {
            if (key == null)
                throw new ArgumentNullException("key");

            Registry.SetValue(key.Name, valueName, value, RegistryValueKind.String);
        }

        public void LoadColumnsState(IEnumerable<IColumnViewModel> columns, string dialogName, string gridName)
        {
            // Builds the full path from the current-user hive in a single string rather than
            // opening the design-explorer key first, and opens it read-only; a grid that was never
            // saved returns early.
            var gridsKeyName = Path.Combine(defaultsProvider.GetDesignExplorerRegistryPath(), FormsRelativeKeyName, dialogName, gridName);
            using (var gridKey = Registry.CurrentUser.OpenSubKey(gridsKeyName))
            {
                if (gridKey == null)
                    return;

                foreach (var column in columns)
                {
                    LoadColumnStateFromGridKey(column, gridKey);
                }
            }
        }

        /// <summary>
        /// Each column gets its own Column_&lt;FieldName&gt; subkey holding Visible, VisibleIndex
        /// and Width; columns that share a field name share one key, and the last one saved wins.
        /// </summary>
        private static void SaveColumnStateToGridKey(IColumnViewModel column, RegistryKey gridKey)
        {
            using (var columnKey = gridKey.CreateSubKey("Column_" + column.FieldName))
            {
                if (columnKey == null)
                    return;

                SetValue(columnKey, "Visible", column.Visible);
                SetValue(columnKey, "VisibleIndex", column.VisibleIndex);
                SetValue(columnKey, "Width", column.Width);
            }
        }

        /// <summary>
        /// A missing column key keeps all three current values; a missing or bad single value keeps
        /// only that property, because its current value is passed as the default.
        /// </summary>
        private static void LoadColumnStateFromGridKey(IColumnViewModel column, RegistryKey gridKey)
        {
            using (var columnKey = gridKey.OpenSubKey("Column_" + column.FieldName))
            {
                if (columnKey == null)
                    return;

                column.Visible = GetValueOrDefault(columnKey, "Visible", column.Visible);
                column.VisibleIndex = GetValueOrDefault(columnKey, "VisibleIndex", column.VisibleIndex);
                column.Width = GetValueOrDefault(columnKey, "Width", column.Width);
            }
        }
    }
}
