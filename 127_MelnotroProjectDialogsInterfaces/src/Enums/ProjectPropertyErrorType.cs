namespace Melnotro.ProjectDialogs.Interfaces.Enums;

/// <summary>
/// Why a property failed server validation.
/// </summary>
public enum ProjectPropertyErrorType
{
    Unknown,
    AlreadyExists,
    IncorrectValue,
}
