namespace ConstraintsManager.UI.Attributes.Validation;

/// <summary>
/// The kind of value a rule value holds.
/// </summary>
public enum ConstraintValueType
{
    Length,
}
