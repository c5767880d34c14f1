using System.Collections.Generic;

namespace ComponentSync.Server.ViewModels.Preview
{
    /// <summary>
    /// One value of a previewed component: the value as the parameter's type shows it, or the raw
    /// text when the type cannot read it (then not valid).
    /// </summary>
    public class ComponentParameterValue
    {
        public ComponentParameterValue(string name, string value, bool isValid)
        {
            Name = name;
            Value = value;
            IsValid = isValid;
        }

        public string Name { get; }

        public string Value { get; }

        public bool IsValid { get; }
    }

    /// <summary>
    /// A row of the components preview: a component of a data source table, its type, folder and
    /// parameter values by field name.
    /// </summary>
    public class ComponentViewModel
    {
        public ComponentViewModel(string componentType, string folderPath)
        {
            ComponentType = componentType;
            FolderPath = folderPath;
        }

        public string ComponentType { get; }

        public string FolderPath { get; }

        public Dictionary<string, ComponentParameterValue> Values { get; } = new Dictionary<string, ComponentParameterValue>();

        /// <summary>
        /// A later value of the same field replaces the earlier one.
        /// </summary>
        public void AddParameterValue(ComponentParameterValue value)
        {
            Values[value.Name] = value;
        }

        /// <summary>
        /// Null for a field the component has no value of.
        /// </summary>
        public string GetValue(string fieldName)
        {
            return Values.TryGetValue(fieldName, out var value) ? value.Value : null;
        }
    }
}
