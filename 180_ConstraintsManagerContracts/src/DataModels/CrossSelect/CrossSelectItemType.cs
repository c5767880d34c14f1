namespace ConstraintsManager.Contracts.DataModels.CrossSelect;

/// <summary>
/// The kinds of object a cross select passes on.
/// </summary>
public enum CrossSelectItemType
{
    Nets,
    Parts,
    Pins
}
