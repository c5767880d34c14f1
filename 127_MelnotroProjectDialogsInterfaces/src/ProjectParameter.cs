namespace Melnotro.ProjectDialogs.Interfaces;

/// <summary>
/// Immutable name/value pair; neither part is validated.
/// </summary>
public class ProjectParameter
{
    public ProjectParameter(string name, string value) { Name = name; Value = value; }

    public string Name { get; }
    public string Value { get; }
}

/// <summary>
/// Reports one invalid project property with its error kind and an optional replacement value.
/// </summary>
public class ProjectPropertyResultValidation
{
    /// <summary>
    /// SuggestedValue may be null when no suggestion applies; nothing here enforces it.
    /// </summary>
    public ProjectPropertyResultValidation(Enums.ProjectPropertyName propertyName, Enums.ProjectPropertyErrorType errorType, string suggestedValue)
    {
        PropertyName = propertyName;
        ErrorType = errorType;
        SuggestedValue = suggestedValue;
    }

    public Enums.ProjectPropertyName PropertyName { get; }

    public Enums.ProjectPropertyErrorType ErrorType { get; }

    /// <summary>
    /// Это может быть как предложенное значение свойства проекта при его создании, так и предложанны папки для создания на клиенте (При ошибке так как выбранной папки не существует)
    /// </summary>
    public string SuggestedValue { get; }
}
