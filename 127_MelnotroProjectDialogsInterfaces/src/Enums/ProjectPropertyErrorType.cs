namespace Melnotro.ProjectDialogs.Interfaces.Enums;

/// <summary>
/// Why a property failed server validation.
/// </summary>
public enum ProjectPropertyErrorType
{
    Unknown,
    AlreadyExists,
    IncorrectValue,
    // Another version's name of an unknown (no) error.
    None = Unknown,
}
